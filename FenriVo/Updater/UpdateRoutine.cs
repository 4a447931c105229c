/*
 * Runs the update check on a BackgroundWorker and reports back through a callback the caller
 * supplies. CheckForUpdates stores the callback and the manual flag, then starts the worker.
 * DoWork reads the launcher XML next to the executable, picks the network-share or website source,
 * and asks UpdaterManager whether a newer version exists. If one exists and the user agrees, it
 * starts the updater launcher executable. RunWorkerCompleted then shows any error or the no-update
 * notice and always calls the callback, passing whether the app should close for the update.
 */
using FenriVo.Messaging;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace FenriVo.Updater
{
    public class UpdateRoutine
    {
        /// <summary>
        /// One worker is reused for every check, and starting it again while a check runs throws,
        /// so callers can test UpdateBusy first.
        /// </summary>
        BackgroundWorker UpdateBackgroundWorker = new BackgroundWorker();

        /// <summary>
        /// Copied from CheckForUpdates; when false, the no-update notice is not shown, so automatic
        /// checks stay silent.
        /// </summary>
        bool _ManualUpdateRequested;
        /// <summary>
        /// Set in DoWork once the updater process has been started, then read on completion and
        /// passed to the callback; nothing in this class sets it back to false.
        /// </summary>
        bool CloseFormForupdate;

        public delegate void dUpdateComplete(bool ForceCloseForUpdate);
        /// <summary>
        /// Callback for the current check; the completion handler calls it unconditionally, so it
        /// must be non-null.
        /// </summary>
        dUpdateComplete _UpdateComplete;

        public UpdateRoutine()
        {
            // The handlers are attached once here, so each RunWorkerAsync call runs DoWork and
            // then RunWorkerCompleted.
            UpdateBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(UpdateBackgroundWorker_RunWorkerCompleted);
            UpdateBackgroundWorker.DoWork += new DoWorkEventHandler(UpdateBackgroundWorker_DoWork);
        }

        public bool UpdateBusy()
        {
            return UpdateBackgroundWorker.IsBusy;
        }

        /// <summary>
        /// Both fields are overwritten before the worker starts and are read by the completion
        /// handler, so a second call during a busy check would replace them before RunWorkerAsync
        /// throws.
        /// </summary>
        public void CheckForUpdates(dUpdateComplete CheckComplete, bool ManualUpdateRequested)
        {
            _UpdateComplete = CheckComplete;
            _ManualUpdateRequested = ManualUpdateRequested;
            UpdateBackgroundWorker.RunWorkerAsync();
        }

        void UpdateBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            bool NewVersionInFileshare = false;
            string UpdateMode;

            UpdaterManager updaterMgr = new UpdaterManager();
            // The folder of the running executable serves both as the launcher XML location and as
            // the local install folder for the version comparison.
            string RootMenuFolderUNC = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            LauncherXML launcherXMLCheck = updaterMgr.LoadLauncherXMLFile(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath));
            // A null launcher XML means the file is missing or failed to load; the check ends with
            // Result left null, so nothing more is shown on completion.
            if (launcherXMLCheck != null)
            {
                // A non-empty share path selects the network-share source; otherwise the website
                // URL from the same XML is used, and UpdateMode becomes the launcher's only
                // argument.
                if (launcherXMLCheck.UpdateUNC != string.Empty)
                {
                    NewVersionInFileshare = updaterMgr.NewVersionInUNC(RootMenuFolderUNC);
                    UpdateMode = Constants.UpdateModeUNC;
                }
                else
                {
                    NewVersionInFileshare = updaterMgr.NewVersionOnWeb(RootMenuFolderUNC);
                    UpdateMode = Constants.UpdateModeWebsite;
                }
            }
            else
            {
                StaticMessages.Messages.Error(Constants.CheckForUpdatesErrorInfo, updaterMgr.ErrorMessage);
                return;
            }

            // The user is asked only when a newer version was found; answering No leaves Result
            // null, and only the no-new-version branch sets a Result for the completion handler to
            // show.
            if (NewVersionInFileshare)
            {
                if (StaticMessages.Messages.Info_YesNo(Constants.CheckForUpdatesYesNoInfo + Environment.NewLine + Environment.NewLine + Constants.CheckForUpdatesYesNoInfo2 + Environment.NewLine + Environment.NewLine +  Constants.CheckForUpdatesYesNoInfo3) == DialogResult.Yes)
                {
                    ProcessStartInfo RunInstallAppUpdater = new ProcessStartInfo();
                    RunInstallAppUpdater.UseShellExecute = true;
                    RunInstallAppUpdater.FileName = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\" + Constants.UpdaterLauncherExe;
                    RunInstallAppUpdater.Arguments = UpdateMode;
                    // The launcher is started with shell execute from the executable's folder and
                    // is not waited on; CloseFormForupdate then tells the caller to shut down.
                    Process.Start(RunInstallAppUpdater);
                    CloseFormForupdate = true;
                }
                else
                    e.Result = null;
            }
            else
                e.Result = Constants.CheckForUpdatesNoNewUpdateInfo;
        }

        void UpdateBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown in DoWork arrives here as e.Error instead of being raised, so it
            // is shown as an error message.
            if (e.Error != null)
                StaticMessages.Messages.Error(Constants.CheckForUpdatesErrorInfo, e.Error.Message);
            else if (!CloseFormForupdate)
            {
                // Result is non-null only in the no-new-version case, so this shows the no-update
                // notice, and only for manual checks.
                if (e.Result != null)
                {
                    if (_ManualUpdateRequested)
                        StaticMessages.Messages.OK_OK((string)e.Result);
                }
            }

            // Runs after any message, errors included, so the caller always learns that the check
            // has finished.
            _UpdateComplete(CloseFormForupdate);
        }
    }
}
