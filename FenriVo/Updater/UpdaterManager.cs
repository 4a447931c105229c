/*
 * Handles the update-side file work. It reads and writes the launcher, proxy and product-version
 * XML files and compares local against remote versions from a network share or a website. It also
 * zips releases, uploads them over FTP, and downloads, unzips and launches the installer. Most
 * file and network operations catch their own exceptions and report them by setting ErrorMessage,
 * which also raises Error. Reading ErrorMessage returns the text and clears both, so callers check
 * Error or a null result right after a call. Proxy settings live in the application settings and
 * are read fresh for each web request, and transfer progress goes through events whose handlers
 * answer with a FileStreamInteruptType through an out parameter.
 */
using FenriVo.Messaging;
using System;
using System.IO;
using System.Reflection;
using Ionic.Zip;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Net;

namespace FenriVo.Updater
{
    public delegate void dUpdateRequest(bool ManualUpdateRequested);

    public class UpdaterManager
    {
        /// <summary>
        /// The file names are public, so a caller can change them before calling the load, save and
        /// version methods, which join them onto a folder path.
        /// </summary>
        public string VersionXMLFilename = Constants.VersionXMLFilename_Default;
        public string LauncherXMLFileName = Constants.LauncherXMLFileName_Default;
        public string ProxyXMLFileName = Constants.ProxyXMLFileName_Default;
        public bool UseProxy;
        public WebProxyDetails webProxyDetails;
        /// <summary>
        /// Rebuilt from the saved proxy settings on each web request that has the proxy enabled.
        /// </summary>
        private WebProxy WebProxyToUse;
        /// <summary>
        /// Raised by the ErrorMessage setter and cleared by its getter; DownloadFileFromWebsite
        /// also clears it on entry.
        /// </summary>
        public bool Error;
        private string _errorMessage;
        public int UploadByteIncSize;
        /// <summary>
        /// Last instruction returned by the upload progress handler; UploadFilesToWebsite checks it
        /// after each file.
        /// </summary>
        public FileStreamInteruptType UploadInteruptInstruction;

        #region Error Handling

        public string ErrorMessage
        {
            get
            {
                // Reading consumes the message: the text is returned once, then the field and
                // Error are reset, so a second read returns an empty string.
                if (_errorMessage == null)
                    _errorMessage = string.Empty;

                string msg = _errorMessage;
                _errorMessage = string.Empty;
                Error = false;
                return msg;
            }
            set
            {
                _errorMessage = value;
                Error = true;
            }
        }


        #endregion Error Handling

        #region Settings

        public void MigrateSettingsToNewVersion()//i.e. Updater App
        {
            // Upgrade copies the values saved by the previous application version into the current
            // settings, and Reload re-reads them.
            try
            {
                Properties.Settings.Default.Upgrade(); //will work if deployed through clickonce
                Properties.Settings.Default.Reload();
            }
            catch
            {
                // Any failure while upgrading or reloading falls back to the default settings
                // values.
                Properties.Settings.Default.Reset();
            }
        }

        public void SaveProxySettings(WebProxyDetails webProxyDetails)
        {
            Properties.Settings.Default.Proxy_UseProxy = webProxyDetails.Enabled;
            // Enabled is saved either way. Without a URI the address parts are cleared, and
            // GetProxySettings then gets a null URI back, because an empty port cannot be
            // converted.
            if (webProxyDetails.uri == null)
            {
                Properties.Settings.Default.Proxy_Scheme = string.Empty;
                Properties.Settings.Default.Proxy_Host = string.Empty;
                Properties.Settings.Default.Proxy_Port = string.Empty;
                Properties.Settings.Default.Save();
            }
            else
            {
                Properties.Settings.Default.Proxy_Scheme = webProxyDetails.uri.Scheme;
                Properties.Settings.Default.Proxy_Host = webProxyDetails.uri.Host;
                // The port is stored as text and converted back to an integer when the URI is
                // rebuilt.
                Properties.Settings.Default.Proxy_Port = webProxyDetails.uri.Port.ToString();
                Properties.Settings.Default.Save();
            }
        }

        public WebProxyDetails GetProxySettings()
        {
            WebProxyDetails webProxyDetails = new WebProxyDetails();
            webProxyDetails.Enabled = Properties.Settings.Default.Proxy_UseProxy;
            // The stored parts are recombined on each call; unparsable parts give a null URI while
            // Enabled keeps its saved value.
            webProxyDetails.uri = webProxyDetails.CombinePartsIntoUri(Properties.Settings.Default.Proxy_Scheme, Properties.Settings.Default.Proxy_Host, Properties.Settings.Default.Proxy_Port);
            return webProxyDetails;
        }

        #endregion Settings

        #region Make New Version XML File & Exe Setup File

        /// <summary>
        /// Compares the version XML on the share named in the launcher XML with the local one in
        /// LocalFolderPath. Any missing or unreadable file gives false, so false means either no
        /// newer version or a failed check. The loaders record the reason in ErrorMessage, but a
        /// missing local version file does not.
        /// </summary>
        public bool NewVersionInUNC(string LocalFolderPath)
        {
            LauncherXML launcherXML = LoadLauncherXMLFile(LocalFolderPath);
            if (launcherXML == null)
                return false;
            ProductVersionInfo remoteProductVersionInfo = GetProductVersionDetailFromUNCXML(launcherXML.UpdateUNC);
            if (remoteProductVersionInfo == null)
                return false;

            string LocalVersionXMLFilePath = LocalFolderPath + @"\" + VersionXMLFilename;

            if (File.Exists(LocalVersionXMLFilePath))
            {
                ProductVersionInfo localProductVersionInfo = GetProductVersionDetailFromLocalInstalledAppXML(LocalFolderPath);
                if (localProductVersionInfo == null)
                    return false;

                CLFileVersionInfo localProductClFileVersionInfo = localProductVersionInfo.ProductVersion;
                CLFileVersionInfo remoteProductClFileVersionInfo = remoteProductVersionInfo.ProductVersion;

                // The local version info performs the test against the remote one; this is the
                // only path that reports an update.
                if (localProductClFileVersionInfo.NewerVersionInHere(remoteProductClFileVersionInfo))
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Same comparison as NewVersionInUNC, except the remote version XML is fetched over HTTP
        /// from the launcher's update URL, through the saved proxy when it is enabled.
        /// </summary>
        public bool NewVersionOnWeb(string LocalFolderPath)
        {
            LauncherXML launcherXML = LoadLauncherXMLFile(LocalFolderPath);
            if (launcherXML == null)
                return false;
            ProductVersionInfo remoteProductVersionInfo = GetProductVersionDetailFromURLXML(launcherXML.UpdateURL);
            if (remoteProductVersionInfo == null)
                return false;

            string LocalVersionXMLFilePath = LocalFolderPath + @"\" + VersionXMLFilename;

            if (File.Exists(LocalVersionXMLFilePath))
            {
                ProductVersionInfo localProductVersionInfo = GetProductVersionDetailFromLocalInstalledAppXML(LocalFolderPath);
                if (localProductVersionInfo == null)
                    return false;

                CLFileVersionInfo localProductClFileVersionInfo = localProductVersionInfo.ProductVersion;
                CLFileVersionInfo remoteProductClFileVersionInfo = remoteProductVersionInfo.ProductVersion;

                if (localProductClFileVersionInfo.NewerVersionInHere(remoteProductClFileVersionInfo))
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Copies only files directly in the release folder that match the filter, overwriting
        /// same-named files in the backup folder; subfolders are not copied. A failure stops the
        /// loop, and files copied before it remain.
        /// </summary>
        public void MakeBackupVersion(string ReleaseDirNameAndPath, string BackupDirNameAndPath)
        {
            try
            {
                Directory.CreateDirectory(BackupDirNameAndPath);
                string[] files = Directory.GetFiles(ReleaseDirNameAndPath, Constants.FilterForFiles_View_Directory, SearchOption.TopDirectoryOnly);

                foreach (string file in files)
                {
                    File.Copy(file, BackupDirNameAndPath + @"\" + Path.GetFileName(file), true);
                }
            }
            catch (Exception Ex)
            {
                Error = true;
                ErrorMessage = Ex.Message;
            }
        }

        public void MakeInstallerZipFile(string DirtoZipFrom, string DirtoZipTo, string ProductName)
        {
            try
            {
                using (ZipFile zip = new ZipFile())
                {
                    Directory.CreateDirectory(DirtoZipTo);
                    // The folder tree is added with an empty archive path, so its contents sit at
                    // the root of the zip instead of under the folder's name.
                    zip.AddDirectory(DirtoZipFrom, string.Empty);
                    // The zip comment records when the archive was made, formatted with the
                    // configured pattern.
                    zip.Comment = Constants.ZipUpdateRoutineCommentStart + DateTime.Now.ToString(Constants.ZipUpdateRoutineDateTimePattern);
                    zip.Save(DirtoZipTo + @"\" + ProductName + Constants.ZipFileNameExtension);
                }
            }
            catch (Exception Ex)
            {
                ErrorMessage = Ex.Message;
            }
        }

        public void MakeDiscreteFileZipFile(string FileToZip, string DirtoZipTo)
        {
            try
            {
                using (ZipFile zip = new ZipFile())
                {
                    Directory.CreateDirectory(DirtoZipTo);
                    zip.AddFile(FileToZip, string.Empty);
                    zip.Comment = Constants.ZipUpdateRoutineCommentStart + DateTime.Now.ToString(Constants.ZipUpdateRoutineDateTimePattern);
                    // File name without extension plus extension rebuilds the full name, so the
                    // zip extension is appended after the original one: a.dll becomes a.dll
                    // followed by the zip extension.
                    zip.Save(DirtoZipTo + @"\" + Path.GetFileNameWithoutExtension(FileToZip) + Path.GetExtension(FileToZip) + Constants.ZipFileNameExtension);
                }
            }
            catch (Exception Ex)
            {
                ErrorMessage = Ex.Message;
            }
        }

        // Operations
        #region Private Methods

        private CLFileVersionInfo GetFileTimeVersionDetails(string PathQualifiedFilename)
        {
            // Builds a version from the file's creation time: year as Major, month as Minor and
            // day as Build.
            CLFileVersionInfo clFileVersionInfo = new CLFileVersionInfo();
            try
            {
                FileInfo fi = new FileInfo(PathQualifiedFilename);
                clFileVersionInfo.FileName = Path.GetFileName(PathQualifiedFilename);
                clFileVersionInfo.Major = fi.CreationTime.Year;
                clFileVersionInfo.Minor = fi.CreationTime.Month;
                clFileVersionInfo.Build = fi.CreationTime.Day;
                int HH = fi.CreationTime.TimeOfDay.Hours;
                int MM = fi.CreationTime.TimeOfDay.Minutes;
                int SS = fi.CreationTime.TimeOfDay.Seconds;
                // Packs the clock time as decimal HHMMSS digits, not a count of seconds: 14:05:09
                // gives 140000 + 500 + 9 = 140509, so later times in a day still compare higher.
                int timeOfDaySinceMidNiteAsSeconds = (HH * 10000) + (MM * 100) + SS; 
                clFileVersionInfo.Revision = timeOfDaySinceMidNiteAsSeconds;

                return clFileVersionInfo;
            }
            catch (Exception e)
            {
                ErrorMessage = Constants.FileDateAsVersionErrorInfo + Environment.NewLine + e.Message;
                return null;
            }
        }

        #endregion Private Methods

        public CLFileVersionInfo ExtractFileVersionDetails(string PathQualifiedFilename)
        {
            CLFileVersionInfo clFileVersionInfo = new CLFileVersionInfo();
            try
            {
                FileInfo fi = new FileInfo(PathQualifiedFilename);
                // The extension is lower-cased before comparison, so case does not matter; only
                // these two extensions are read as assemblies.
                if (fi.Extension.ToLower() == Constants.dll || fi.Extension.ToLower() == Constants.exe )
                {
                    // Reads the assembly version from the file's metadata. A file with these
                    // extensions that is not a .NET assembly throws, which lands in the catch and
                    // gives null.
                    AssemblyName name = AssemblyName.GetAssemblyName(PathQualifiedFilename);
                    clFileVersionInfo.FileName = Path.GetFileName(PathQualifiedFilename);
                    clFileVersionInfo.Major = name.Version.Major;
                    clFileVersionInfo.Minor = name.Version.Minor;
                    clFileVersionInfo.Build = name.Version.Build;
                    clFileVersionInfo.Revision = name.Version.Revision;
                    return clFileVersionInfo;
                }
                else
                    return GetFileTimeVersionDetails(PathQualifiedFilename);
            }
            catch (Exception e)
            {
                ErrorMessage = Constants.FileVersionErrorInfo + Environment.NewLine + e.Message;
                return null;
            }
        }

        /// <summary>
        /// Reads and deserializes the version XML in the given share folder; any failure, including
        /// a missing file, returns null with the exception text in ErrorMessage.
        /// </summary>
        public ProductVersionInfo GetProductVersionDetailFromUNCXML(string ProductVersionDetailUNCXMLPath)
        {
            try
            {
                ProductVersionInfo productVersionInfo;
                using (FileStream fs = new FileStream(ProductVersionDetailUNCXMLPath + @"\" + VersionXMLFilename, FileMode.Open))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(ProductVersionInfo));
                    productVersionInfo = xs.Deserialize(fs) as ProductVersionInfo;
                }
                return productVersionInfo;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Same steps as GetProductVersionDetailFromUNCXML, applied to the local install folder.
        /// </summary>
        public ProductVersionInfo GetProductVersionDetailFromLocalInstalledAppXML(string ProductVersionDetailLocalInstalledAppPath)
        {
            try
            {
                ProductVersionInfo productVersionInfo;
                using (FileStream fs = new FileStream(ProductVersionDetailLocalInstalledAppPath + @"\" + VersionXMLFilename, FileMode.Open))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(ProductVersionInfo));
                    productVersionInfo = xs.Deserialize(fs) as ProductVersionInfo;
                }
                return productVersionInfo;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Joins the URL and file name with a forward slash; a timeout, HTTP error or bad XML
        /// returns null and sets ErrorMessage.
        /// </summary>
        public ProductVersionInfo GetProductVersionDetailFromURLXML(string ProductVersionDetailURLXMLPath)
        {
            try
            {
                ProductVersionInfo productVersionInfo;

                WebRequest webRequest = WebRequest.Create(ProductVersionDetailURLXMLPath + @"/" + VersionXMLFilename);
                webRequest.Timeout = Constants.InternetTimeOutDelay_MilliSec;

                // Proxy settings are re-read for each request, and when enabled the current
                // Windows user's credentials are sent to the proxy.
                WebProxyDetails wpd = GetProxySettings();
                if (wpd.Enabled)
                {
                    WebProxyToUse = new WebProxy(wpd.uri);
                    WebProxyToUse.Credentials = CredentialCache.DefaultCredentials;
                    webRequest.Proxy = WebProxyToUse;
                }

                WebResponse webReponse = webRequest.GetResponse();
                using (StreamReader sr = new StreamReader(webReponse.GetResponseStream()))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(ProductVersionInfo));
                    productVersionInfo = xs.Deserialize(sr) as ProductVersionInfo;
                }
                return productVersionInfo;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Creates the output folder if needed and replaces any existing version file with the
        /// serialized info.
        /// </summary>
        public void MakeProductVersionXMLFile(ProductVersionInfo productVersionInfo, string UNCOutputPath)
        {
            try
            {
                string OutputPathUNCFolder = UNCOutputPath + @"\" + VersionXMLFilename;
                if (!Directory.Exists(UNCOutputPath))
                {
                    Directory.CreateDirectory(UNCOutputPath);
                }
                using (FileStream fs = new FileStream(OutputPathUNCFolder, FileMode.Create))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(ProductVersionInfo));
                    xs.Serialize(fs, productVersionInfo);
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
            }
        }

        #endregion

        #region File Handling

        /// <summary>
        /// Raised before each file is uploaded, with its full path, byte size and the FTP buffer
        /// length.
        /// </summary>
        public delegate void dNewUploadFileDetails(string FileName, int FileByteSize, int FileByteBufferSize);
        public event dNewUploadFileDetails NewUploadFileDetails;

        public delegate void dUploadProgressUpdate(out FileStreamInteruptType UploadInteruptInstruction);
        public event dUploadProgressUpdate UploadProgressUpdate;
        /// <summary>
        /// Forwarded from FTPManagement's progress event. It asks this class's subscriber for an
        /// instruction, stores it in UploadInteruptInstruction and hands it back. With no
        /// subscriber, the last stored value is returned, which starts as Continue.
        /// </summary>
        public void DoUploadProgressUpdate(out FileStreamInteruptType pUploadInteruptInstruction)
        {
            if (UploadProgressUpdate != null)
            {
                UploadProgressUpdate(out UploadInteruptInstruction);
            }
            pUploadInteruptInstruction = UploadInteruptInstruction;
        }
        
        /// <summary>
        /// Uploads every file directly in OutputPath in the order Directory.GetFiles returns them.
        /// A Cancel instruction is checked after each upload returns and stops the remaining files.
        /// </summary>
        public void UploadFilesToWebsite(string OutputPath, string FTPURL, string FTPUsername, string FTPPW)
        {
            string[] FilesList;
            int FileByteSize;
            try
            {
                using (FTPManagement ftpManagement = new FTPManagement(OutputPath, FTPURL, FTPUsername, FTPPW))
                {
                    ftpManagement.InternetTimeOutDelay_MilliSec = Constants.InternetTimeOutDelay_MilliSec;
                    ftpManagement.UploadProgressUpdate += new FTPManagement.dUploadProgressUpdate(DoUploadProgressUpdate);
                    FilesList = Directory.GetFiles(OutputPath);
                    foreach (string file in FilesList)
                    {
                        if (NewUploadFileDetails != null)
                        {
                            // The size comes from reading the whole file into memory, and only
                            // when a listener is attached.
                            FileByteSize = File.ReadAllBytes(file).Length;
                            NewUploadFileDetails(file, FileByteSize, ftpManagement.buffLength);
                        }
                        ftpManagement.FTPUpload(file);
                        if (UploadInteruptInstruction == FileStreamInteruptType.Cancel)
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Copies the zipped installer from the share into a folder named after the product under
        /// the temp path, then unzips it there and starts the install executable. GetTempPath ends
        /// with a separator, so plain concatenation gives a valid folder path.
        /// </summary>
        public void DownloadFullInstallFileFromUNC(string UNC, string ProductName)
        {
            //Auto Unzip after download
            DownloadFileFromUNC(Path.GetTempPath() + ProductName, UNC, ProductName, true);
            UnzipFile(ProductName); 
        }

        /// <summary>
        /// Adds the zip extension to pFileName when IsZippedFile is true, then copies that file
        /// from the share into TargetPath, overwriting an existing copy.
        /// </summary>
        public void DownloadFileFromUNC(string TargetPath, string UNC, string pFileName, bool IsZippedFile)
        {
            try
            {
                string FileToDownload;
                if (IsZippedFile)
                    FileToDownload = pFileName + Constants.ZipFileNameExtension;
                else
                    FileToDownload = pFileName;

                Directory.CreateDirectory(TargetPath);
                string target = TargetPath + @"\" + FileToDownload;
                string source = UNC + @"\" + FileToDownload;
                File.Copy(source, target, true);
            }
            catch (Exception Ex)
            {
                ErrorMessage = Ex.Message;
            }
        }

        /// <summary>
        /// FileByteSize is long because it comes from the HTTP Content-Length, which is -1 when the
        /// server sends none.
        /// </summary>
        public delegate void dNewDownloadFileDetails(string FileName, long FileByteSize, int FileByteBufferSize);
        public event dNewDownloadFileDetails NewDownloadFileDetails;

        public delegate void dDownloadProgressUpdate(out FileStreamInteruptType fileStreamInterupt);
        public event dDownloadProgressUpdate DownloadProgressUpdate;

        /// <summary>
        /// Last instruction from the download progress handler; reset to Continue at the start of
        /// each download and read by DownloadFullInstallFileFromWebsite afterwards.
        /// </summary>
        public FileStreamInteruptType fileStreamInterupt;

        /// <summary>
        /// Downloads the zipped installer into the product's temp folder; the unzip and install
        /// start are skipped when the handler cancelled mid-download.
        /// </summary>
        public void DownloadFullInstallFileFromWebsite(string URL, string ProductName)
        {
            //Auto Unzip after download
            DownloadFileFromWebsite(Path.GetTempPath() + ProductName, URL, ProductName, true);

            if (fileStreamInterupt != FileStreamInteruptType.Cancel)
                UnzipFile(ProductName);
        }

        public void DownloadFileFromWebsite(string TargetPath, string URL, string pFileName, bool IsZippedFile)
        {
            // Clears the error state and any earlier cancel, so this call's outcome is judged on
            // its own.
            Error = false;
            fileStreamInterupt = FileStreamInteruptType.Continue;
            try
            {
                string FileToDownload;
                using (WebClient webClient = new WebClient())
                {
                    if (IsZippedFile)
                        FileToDownload = pFileName + Constants.ZipFileNameExtension;
                    else
                        FileToDownload = pFileName;

                    string target = TargetPath + @"\" + FileToDownload;
                    string source = URL + @"/" + FileToDownload;

                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(source);
                    request.Timeout = Constants.InternetTimeOutDelay_MilliSec;

                    WebProxyDetails wpd = GetProxySettings();
                    if (wpd.Enabled)
                    {
                        WebProxyToUse = new WebProxy(wpd.uri);
                        WebProxyToUse.Credentials = CredentialCache.DefaultCredentials;
                        request.Proxy = WebProxyToUse;
                        webClient.Proxy = WebProxyToUse;
                    }

                    // This first request only reads Content-Length for the progress listener and
                    // is closed at once. The data itself comes from a second request through
                    // WebClient, which gets the same proxy.
                    HttpWebResponse resp = (HttpWebResponse)request.GetResponse();
                    long fileSize = resp.ContentLength;
                    resp.Close();
                    using (Stream input = webClient.OpenRead(source))
                    {
                        //in case folder did not exist
                        Directory.CreateDirectory(TargetPath);
                        // FileMode.Create truncates any earlier file, and FileShare.None keeps
                        // others from opening it while it is written.
                        using (Stream output = new FileStream(target, FileMode.Create, FileAccess.Write, FileShare.None))
                        {
                            int bufLen;
                            byte[] buffer = new byte[Constants.DownloadBufferSize];

                            if (NewDownloadFileDetails != null)
                            {
                                NewDownloadFileDetails(FileToDownload, fileSize, Constants.DownloadBufferSize);
                            }

                            // Reads until the stream ends. After each chunk is written the handler
                            // is asked for an instruction, and only Cancel stops the loop, leaving
                            // the partial file on disk.
                            while ((bufLen = input.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                output.Write(buffer, 0, bufLen);
                                if (DownloadProgressUpdate != null)
                                {
                                    DownloadProgressUpdate(out fileStreamInterupt);
                                }
                                if (fileStreamInterupt == FileStreamInteruptType.Cancel)
                                    break;
                            }
                            output.Close();
                        }
                        input.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
            }
        }
        
        /// <summary>
        /// Shorthand for the full installer: the zip folder and the unzip folder are both the
        /// product's temp folder. The install executable is started afterwards, and the zip is
        /// kept.
        /// </summary>
        public void UnzipFile(string ProductName)
        {
            UnzipFile(Path.GetTempPath() + ProductName,
                      Path.GetTempPath() + ProductName,
                      ProductName,
                      true, Constants.LaunchInstallExe,
                      Constants.LaunchInstallParameters,
                      false);
        }

        /// <summary>
        /// Extracts without starting anything; the caller decides whether the zip is deleted.
        /// </summary>
        public void UnzipFile(string ZipPath, string UnzipPath, string pFileName, bool DeleteAfterUnzipping)
        {
            UnzipFile(ZipPath,
                      UnzipPath,
                      pFileName,
                      false, 
                      string.Empty,
                      string.Empty,
                      DeleteAfterUnzipping);
        }

        /// <summary>
        /// Opens pFileName plus the zip extension from ZipPath and extracts every entry into
        /// UnzipPath, silently overwriting existing files. It then optionally deletes the zip and
        /// starts FileNameToRun from UnzipPath with FileRunParams.
        /// </summary>
        public void UnzipFile(string ZipPath, string UnzipPath, string pFileName, bool RunFileAfterUnzipping, string FileNameToRun, string FileRunParams, bool DeleteAfterUnzipping)
        {
            try
            {
                string FileNameToUnzip = pFileName + Constants.ZipFileNameExtension;
                string target = ZipPath + @"\" + FileNameToUnzip;
                // An entry whose path leads out of the unzip folder is refused, and nothing is run.
                string unzipRoot = Path.GetFullPath(UnzipPath).TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
                using (ZipFile zip = ZipFile.Read(target))
                {
                    foreach (ZipEntry e in zip)
                    {
                        // Each entry is resolved to a full path that must start with the root plus
                        // a trailing separator. With UnzipPath C:\T\P, an entry ..\x.exe resolves
                        // to C:\T\x.exe and is refused, and the separator keeps a sibling such as
                        // C:\T\P2 from matching. Entries extracted before a refused one stay on
                        // disk.
                        if (!Path.GetFullPath(Path.Combine(UnzipPath, e.FileName.Replace('\\', '/'))).StartsWith(unzipRoot))
                            throw new IOException("Zip entry outside the unzip folder: " + e.FileName);
                        e.Extract(UnzipPath, ExtractExistingFileAction.OverwriteSilently);
                    }
                }
                // Reached only after every entry has been extracted, since any exception above
                // goes straight to the catch.
                if (DeleteAfterUnzipping)
                    File.Delete(target);

                if (RunFileAfterUnzipping)
                {
                    ProcessStartInfo RunInstallAppUpdater = new ProcessStartInfo();
                    RunInstallAppUpdater.UseShellExecute = true;
                    RunInstallAppUpdater.Arguments = FileRunParams;
                    RunInstallAppUpdater.FileName = UnzipPath + @"\" + FileNameToRun;
                    Process.Start(RunInstallAppUpdater);
                }
            }
            catch (Exception Ex)
            {
                ErrorMessage = Ex.Message;
            }
        }

        #endregion

        #region XML Files & Options
        /// <summary>
        /// Writes the launcher XML into OutputPath, replacing any existing file; unlike
        /// SaveProxyXMLFile, it does not create the folder.
        /// </summary>
        public void SaveLauncherXMLFile(LauncherXML launcherXML, string OutputPath)
        {
            try
            {
                string OutputPathUNCFolder = OutputPath + @"\" + LauncherXMLFileName;
                using (FileStream fs = new FileStream(OutputPathUNCFolder, FileMode.Create))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(LauncherXML));
                    xs.Serialize(fs, launcherXML);
                }
            }
            catch (Exception e)
            {
               ErrorMessage = Constants.SaveLauncherFileErrorInfo + Environment.NewLine + e.Message;
            }
        }

        /// <summary>
        /// A missing file returns null without setting ErrorMessage; only a file that exists but
        /// cannot be opened or deserialized records an error.
        /// </summary>
        public LauncherXML LoadLauncherXMLFile(string LauncherXMLFilepath)
        {
            string relevantXMLFilePath = LauncherXMLFilepath + '\\' + LauncherXMLFileName;
            if (!File.Exists(relevantXMLFilePath))
            {
                return null;
            }
            else
            {
                try
                {
                    using (FileStream fs = new FileStream(relevantXMLFilePath, FileMode.Open))
                    {
                        XmlSerializer xs = new XmlSerializer(typeof(LauncherXML));
                        LauncherXML launcherXML = xs.Deserialize(fs) as LauncherXML;
                        return launcherXML;
                    }
                }
                catch (Exception e)
                {
                    ErrorMessage = Constants.LoadLauncherFileErrorInfo + Environment.NewLine + e.Message;
                    return null;
                }
            }
        }

        public void SaveProxyXMLFile(ProxyXML proxyXML, string OutputPath)
        {
            try
            {
                string OutputPathUNCFolder = OutputPath + @"\" + ProxyXMLFileName;
                // The folder is created whenever the file does not exist yet; CreateDirectory does
                // nothing if the folder is already there.
                if (!File.Exists(OutputPathUNCFolder))
                {
                    Directory.CreateDirectory(OutputPath);
                }
                using (FileStream fs = new FileStream(OutputPathUNCFolder, FileMode.Create))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(ProxyXML));
                    xs.Serialize(fs, proxyXML);
                }
            }
            catch (Exception e)
            {
               ErrorMessage = Constants.SaveProxyFileErrorInfo + Environment.NewLine + e.Message;
            }
        }

        /// <summary>
        /// Works like LoadLauncherXMLFile: null without an error for a missing file, and null with
        /// ErrorMessage set for a file that fails to load.
        /// </summary>
        public ProxyXML LoadProxyXMLFile(string ProxyXMLFilepath)
        {
            string relevantXMLFilePath = ProxyXMLFilepath + '\\' + ProxyXMLFileName;
            if (!File.Exists(relevantXMLFilePath))
            {
                return null;
            }
            else
            {
                try
                {
                    using (FileStream fs = new FileStream(relevantXMLFilePath, FileMode.Open))
                    {
                        XmlSerializer xs = new XmlSerializer(typeof(ProxyXML));
                        ProxyXML proxyXML = xs.Deserialize(fs) as ProxyXML;
                        return proxyXML;
                    }
                }
                catch (Exception e)
                {
                    ErrorMessage = Constants.LoadProxyFileErrorInfo + Environment.NewLine + e.Message;
                    return null;
                }
            }
        }
        #endregion
    }
}
