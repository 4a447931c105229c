/*
 * Holds the file names, update modes, limits, zip comment text and message texts that the update
 * routines share, with no logic of its own. Because these are const, their values are copied into
 * each calling assembly when it is compiled. A change therefore takes effect only in assemblies
 * rebuilt against it.
 */
namespace FenriVo.Updater
{
    /// <summary>
    /// File names, messages and limits shared by the update routines.
    /// </summary>
    public static class Constants
    {
        #region File names
        public const string VersionXMLFilename_Default = "Version.xml";
        public const string LauncherXMLFileName_Default = "Launcher.xml";
        public const string ProxyXMLFileName_Default = "Proxy.xml";
        public const string UpdaterLauncherExe = "UpdaterLauncher.exe";
        public const string LaunchInstallExe = "Setup.exe";
        public const string LaunchInstallParameters = "";
        public const string ZipFileNameExtension = ".zip";
        /// <summary>
        /// "*.*" is the wildcard that matches every file name when listing a directory.
        /// </summary>
        public const string FilterForFiles_View_Directory = "*.*";
        public const string dll = ".dll";
        public const string exe = ".exe";
        #endregion File names

        #region Update modes (the launcher's argument)
        public const string UpdateModeUNC = "UNC";
        public const string UpdateModeWebsite = "WEB";
        #endregion Update modes (the launcher's argument)

        #region Limits
        /// <summary>
        /// 10000 ms is 10 seconds. FTPManagement copies this as the default Timeout of each upload
        /// request.
        /// </summary>
        public const int InternetTimeOutDelay_MilliSec = 10000;
        public const int DownloadBufferSize = 4096;
        #endregion Limits

        #region Zip comments
        /// <summary>
        /// A zip comment is this text followed by the time written with the next pattern. The
        /// four-digit year and 24-hour clock make such comments sort in time order.
        /// </summary>
        public const string ZipUpdateRoutineCommentStart = "Made by the update routine on ";
        public const string ZipUpdateRoutineDateTimePattern = "yyyy-MM-dd HH:mm:ss";
        #endregion Zip comments

        #region Messages
        /// <summary>
        /// Each text ending in a colon heads a detail. Passed to Messages.Error(Message, Detail),
        /// the detail follows after a blank line.
        /// </summary>
        public const string CheckForUpdatesErrorInfo = "Unable to check for updates:";
        /// <summary>
        /// These three lines together form the yes/no question asked before an update starts.
        /// </summary>
        public const string CheckForUpdatesYesNoInfo = "A new version is available.";
        public const string CheckForUpdatesYesNoInfo2 = "The program will close while the update is installed.";
        public const string CheckForUpdatesYesNoInfo3 = "Do you want to update now?";
        public const string CheckForUpdatesNoNewUpdateInfo = "You have the latest version.";
        public const string FileDateAsVersionErrorInfo = "Unable to read the file's date as its version:";
        public const string FileVersionErrorInfo = "Unable to read the file's version:";
        public const string SaveLauncherFileErrorInfo = "Unable to save the launcher file:";
        public const string LoadLauncherFileErrorInfo = "Unable to load the launcher file:";
        public const string SaveProxyFileErrorInfo = "Unable to save the proxy file:";
        public const string LoadProxyFileErrorInfo = "Unable to load the proxy file:";
        #endregion Messages
    }
}
