/*
 * Tests the main window that App.Form holds: start-up state, moving between views, queued pop-up
 * messages, the tray and close options, the Run entry, a manual line reset, closing while
 * recording, message box styling and the about text. Each test drives the window through Ui
 * helpers on the UI thread, and any setting it changes is set back in finally, because the window
 * and settings persist across tests. UpdateCheckTests places a built launcher and version files
 * beside the program. It checks which messages a check shows and whether the launcher ran, from
 * the arguments that launcher writes to a marker file. Dispose removes everything it placed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using FenriVo.Telnet;
using FenriVo.Updater;
using Microsoft.Win32;
using ModemWatcher.CommonClasses;
using ModemWatcher.Messaging;
using ModemWatcher.ModemUserControls.ModemDial;
using Xunit;

namespace ModemWatcher.Tests
{
    /// <summary>The main window as Program.Main builds it.</summary>
    public class MainFormTests
    {
        readonly MainForm form = App.Form;

        /// <summary>
        /// The view in front: the first control in the window's content area.
        /// </summary>
        Control Showing { get { return Ui.Run(() => App.Content[0]); } }

        T View<T>(string name) { return App.View<T>(name); }

        void Click(string name) { Ui.Run(() => Ui.Click(form, name)); }

        [Fact]
        public void StartsLikeProgramMainWithANewDatabaseAndTheStatsView()
        {
            Assert.True(Ui.Run(() => form.Visible));
            Assert.Same(View<LineStatsForm>("View_LineStats"), App.FirstView);
            Assert.True(File.Exists(App.Database));
            // Both tables must already exist in the new database.
            Assert.True(App.Count("select count(*) from sqlite_master where name in ('LineStats', 'MessageLog')") == 2);
        }

        [Fact]
        public void EachButtonAndTrayItemShowsItsViewAndLeavingTheConsoleResetsIt()
        {
            ModemTelnetPanel console = View<ModemTelnetPanel>("View_Telnet");
            Click("lbl_ModemStatusButton");
            Assert.Same(console, Showing);
            // The console's status button connects over Telnet.
            Ui.Run(() => Ui.Click(console, "btnStatus"));
            Assert.Equal(TelnetStateEnum.Connected, Ui.Field<TelnetStateEnum>(console, "telnetState"));
            // Text placed in the console so that leaving it can be seen to clear it.
            Ui.Run(() => Ui.Field<TextBox>(console, "txtOutbound").Text = "earlier output");

            Click("lbl_PerfStatsButton");
            Assert.Same(View<LineStatsForm>("View_LineStats"), Showing);
            // Leaving the console empties its output and disconnects.
            Assert.Equal("", Ui.Run(() => Ui.Field<TextBox>(console, "txtOutbound").Text));
            Assert.Equal(TelnetStateEnum.Disconnected, Ui.Field<TelnetStateEnum>(console, "telnetState"));

            Click("lbl_EventLogButton");
            Assert.Same(View<LineStatsForm>("View_LineStats"), Showing);
            // The event log button shows the stats view in message log mode rather than a view of
            // its own.
            Assert.Equal(ViewMode.MessageLog, Ui.Field<ViewMode>(View<LineStatsForm>("View_LineStats"), "m_CurrentView"));
            Click("lbl_WebBrowserButton");
            Assert.Same(View<BrowserPanel>("View_WebPage"), Showing);
            Click("toolStripMenuItem1");
            Assert.Same(View<ModemSettingsForm>("View_Settings"), Showing);
            Click("toolStripMenuItem2");
            Assert.Same(View<AboutPanel>("View_About"), Showing);
            Click("visitNewWebsiteToolStripMenuItem");
            Assert.Same(View<BrowserPanel>("View_WebPage"), Showing);
            // Puts the stats view back in chart mode and in front, as the other tests expect.
            Ui.Run(() => Ui.Click(View<LineStatsForm>("View_LineStats"), "miViewChart"));
            Click("lbl_PerfStatsButton");
        }

        [Fact]
        public void PopUpMessagesShowOneAfterAnotherInTheOrderSent()
        {
            // Empties the message queue and stops its timer, so only the three messages below are
            // shown, in order, in lblStatus.
            Ui.Run(() => { Ui.Field<Queue<string>>(form, "_TempMessages").Clear(); Ui.Field<System.Windows.Forms.Timer>(form, "tmrMessages").Enabled = false; });
            Label status = Ui.Field<Label>(form, "lblStatus");
            AppAction.PopUpMessageRequest("first");
            AppAction.LogMessageAndPopUpRequest("second");
            AppAction.LogErrorAndPopUpRequest("third");
            // Each wait runs to its own message, so each must appear in turn.
            Ui.WaitUntil(() => status.Text == "first");
            Ui.WaitUntil(() => status.Text == "second");
            Ui.WaitUntil(() => status.Text == "third");
            // Only the error pop-up logs with type 1.
            Assert.Equal(1, App.Count("select count(*) from MessageLog where LogType = 1 and LogMessage = 'third'"));
        }

        [Fact]
        public void MinimisesToTheTrayAndRestores()
        {
            // The same menu item minimises and restores, flipping its text between Minimise and
            // Restore.
            Click("minimiseToolStripMenuItem");
            Ui.WaitUntil(() => form.WindowState == FormWindowState.Minimized && Ui.Field<ToolStripMenuItem>(form, "minimiseToolStripMenuItem").Text == "Restore");
            Assert.True(Ui.Run(() => form.Visible));
            Click("minimiseToolStripMenuItem");
            Ui.WaitUntil(() => form.WindowState == FormWindowState.Normal && Ui.Field<ToolStripMenuItem>(form, "minimiseToolStripMenuItem").Text == "Minimise");

            // With the first setting on, minimising hides the window into the tray; the finally
            // turns it off again.
            AppAction.UpdateSettings_AppSettings(true, false, false, false);
            try
            {
                Ui.Run(() => form.WindowState = FormWindowState.Minimized);
                Ui.WaitUntil(() => !form.Visible);
                // Calls the tray double-click handler directly to restore the window.
                Ui.Run(() => Ui.Call(form, "trayIcon_DoubleClick", null, EventArgs.Empty));
                Ui.WaitUntil(() => form.Visible && form.WindowState == FormWindowState.Normal);
            }
            finally
            {
                AppAction.UpdateSettings_AppSettings(false, false, false, false);
            }
        }

        [Fact]
        public void MinimiseOnCloseMinimisesButCloseFromTheTrayEnds()
        {
            // Clicking the item toggles MinimiseOnClose on; the click in finally toggles it back
            // off.
            Click("minimiseToolbarOnCloseToolStripMenuItem");
            try
            {
                Assert.True(Properties.Settings.Default.MinimiseOnClose);
                Assert.True(Ui.Run(() => Ui.Field<ToolStripMenuItem>(form, "minimiseToolbarOnCloseToolStripMenuItem").Checked));
                // With the option on, the close button minimises instead of ending the program.
                Assert.False(App.WouldClose(() => Click("lbl_CloseButton")));
                Ui.WaitUntil(() => form.WindowState == FormWindowState.Minimized);
                Ui.Run(() => Ui.Call(form, "trayIcon_DoubleClick", null, EventArgs.Empty));
                Ui.WaitUntil(() => form.WindowState == FormWindowState.Normal);
                // Close from the tray menu ends the program even with the option on.
                Assert.True(App.WouldClose(() => Click("closeToolStripMenuItem")));
            }
            finally
            {
                Click("minimiseToolbarOnCloseToolStripMenuItem");
            }
            Assert.False(Properties.Settings.Default.MinimiseOnClose);
            Assert.True(App.WouldClose(() => Click("lbl_CloseButton")));
        }

        [Fact]
        public void RunAtStartupWritesAndRemovesTheRunEntry()
        {
            // The per-user Run key; the entry is named ModemWatcher and holds the quoted
            // executable path.
            const string runKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
            Click("runOnStartupToolStripMenuItem");
            try
            {
                Assert.True(Properties.Settings.Default.RunAtStartup);
                Assert.True(Ui.Run(() => Ui.Field<ToolStripMenuItem>(form, "runOnStartupToolStripMenuItem").Checked));
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(runKey))
                    Assert.Equal("\"" + Application.ExecutablePath + "\"", key.GetValue("ModemWatcher"));
            }
            finally
            {
                // A second click turns the option off and removes the entry.
                Click("runOnStartupToolStripMenuItem");
            }
            Assert.False(Properties.Settings.Default.RunAtStartup);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(runKey))
                Assert.Null(key.GetValue("ModemWatcher"));
        }

        [Fact]
        public void TheResetLineTrayItemResetsTheLineNow()
        {
            // A down line, so the reset's effect on the modem can be seen.
            Modem.Shared.SetLine(0, 0, 0, false);
            // Earlier tests may have logged manual resets, so the count is taken first.
            int resets = App.Count("select count(*) from MessageLog where LogMessage = 'manually'");
            Click("ResetLinkToolStripMenuItem");
            ADSLReset reset = Ui.Field<ADSLReset>(form, "manualReset");
            // Waits, with a 60 limit, for the reset worker to end and for the ADSL state to go
            // back to NotMonitored.
            Ui.WaitUntil(() => !Ui.Field<System.ComponentModel.BackgroundWorker>(reset, "Bworker").IsBusy && AppState.ADSL.State == AppState.ADSL.StateEnum.NotMonitored, 60);
            Assert.True(Modem.Shared.LineIsUp());
            Assert.Equal(resets + 1, App.Count("select count(*) from MessageLog where LogMessage = 'manually'"));
            // Unlike the countdown reset, a manual reset leaves the recording flag unset.
            Assert.False(AppState.Flags.WasRecordingWhenDisconnectIssued);
        }

        [Fact]
        public void ClosingWhileRecordingStopsRecordingFirst()
        {
            LineStatsForm stats = View<LineStatsForm>("View_LineStats");
            // Picking an interval starts recording, so the view is no longer idle.
            Ui.Run(() => Ui.Click(stats, "miSpeedCheck30S"));
            Assert.False(stats.IsIdle());
            // Closing during recording stops it first, and the close still goes ahead.
            Assert.True(App.WouldClose(() => Ui.Run(() => form.Close())));
            Assert.Equal(AppState.Recording.StateEnum.Stopped, AppState.Recording.State);
            Assert.True(stats.IsIdle());
        }

        [Fact]
        public void TheProgramsMessageBoxAndBusyNoticeShowInItsColours()
        {
            Ui.Answer(DialogResult.Yes);
            // The queued Yes is what the box returns.
            Assert.Equal(DialogResult.Yes, Ui.Run(() => StaticMessages.Messages.Info_YesNo("Sure?")));
            Form box = Ui.LastBox;
            Assert.IsType<FormMessageBox>(box);
            Assert.Equal(Color.DarkGray, Ui.Field<Panel>(box, "panelInfo").BackColor);
            Assert.Equal(FlatStyle.Flat, Ui.Field<Button>(box, "btOK").FlatStyle);
            Assert.Equal(new[] { "Yes", "No" }, new[] { Ui.Field<Button>(box, "btOK").Text, Ui.Field<Button>(box, "btCancel").Text });
            Ui.Run(() => StaticMessages.Messages.Error("Broken"));
            // The error box hides its second button.
            Assert.False(Ui.Field<Button>(Ui.LastBox, "btCancel").Visible);
            Assert.Equal("Broken", Ui.TakeShown().Last());

            Ui.Run(() => StaticMessages.Busy.Show("Busy now"));
            FormBusy busy = Ui.Run(() => Application.OpenForms.OfType<FormBusy>().Single());
            Assert.Equal("Busy now", Ui.Field<Label>(busy, "labelMessage").Text);
            Assert.Equal(Color.WhiteSmoke, Ui.Field<Label>(busy, "labelMessage").ForeColor);
            Assert.Equal(Color.Black, Ui.Field<Panel>(busy, "panelMain1").BackColor);
            // Closing the busy notice leaves no such form open.
            Ui.Run(() => StaticMessages.Busy.Close());
            Assert.Empty(Ui.Run(() => Application.OpenForms.OfType<FormBusy>().ToList()));
        }

        [Fact]
        public void AboutShowsTheVersionLine()
        {
            AboutPanel about = View<AboutPanel>("View_About");
            Assert.Equal("ModemWatcher version 1.0.0.0 - check for updates", Ui.Run(() => Ui.Field<LinkLabel>(about, "linkLabel3").Text));
        }
    }

    /// <summary>
    /// The update check through the main window: the launcher and version files are put beside
    /// the program (the test host's folder, as Application.ExecutablePath gives it) and removed after.
    /// </summary>
    public class UpdateCheckTests : IDisposable
    {
        readonly MainForm form = App.Form;
        /// <summary>
        /// The folder that serves as the update source for each test, deleted in Dispose.
        /// </summary>
        readonly string remote = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "updates-" + Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>
        /// The launcher writes its arguments here; it exists only if the launcher ran.
        /// </summary>
        readonly string marker = Path.Combine(Path.GetTempPath(), "launcher-" + Guid.NewGuid().ToString("N") + ".txt");
        readonly UpdaterManager updater = new UpdaterManager();
        readonly List<string> placed = new List<string>();

        public UpdateCheckTests()
        {
            // placed holds the launcher file, the version file and the launcher executable, in
            // that order; tests use placed[0] and placed[2] by index.
            placed.Add(Path.Combine(App.ProgramFolder, Constants.LauncherXMLFileName_Default));
            placed.Add(Path.Combine(App.ProgramFolder, Constants.VersionXMLFilename_Default));
            placed.Add(Path.Combine(App.ProgramFolder, Constants.UpdaterLauncherExe));
            string source = Path.Combine(remote, "Launcher.cs");
            // The launcher's whole job is to write its arguments, joined by spaces, to the marker
            // file.
            File.WriteAllText(source, "class Launcher { static void Main(string[] a) { System.IO.File.WriteAllText(@\"" + marker + "\", string.Join(\" \", a)); } }");
            // Builds the launcher with mcs and waits, so the executable exists before any test
            // runs.
            Process.Start(new ProcessStartInfo("mcs", "-out:\"" + placed[2] + "\" \"" + source + "\"") { UseShellExecute = false }).WaitForExit();
            // The program's own version is build 1, so only a higher source version counts as
            // newer.
            updater.MakeProductVersionXMLFile(Version(1), App.ProgramFolder);
        }

        public void Dispose()
        {
            foreach (string file in placed)
                File.Delete(file);
            File.Delete(marker);
            Directory.Delete(remote, true);
        }

        /// <summary>
        /// Major is always 1 here and only the build varies, so build 2 is newer than 1.
        /// </summary>
        static ProductVersionInfo Version(int build)
        {
            ProductVersionInfo info = new ProductVersionInfo();
            info.ProductVersion.Major = 1;
            info.ProductVersion.Build = build;
            return info;
        }

        void Launcher(string unc, string url)
        {
            // An empty folder with a web address selects the web source; a folder with an empty
            // address selects the folder.
            updater.SaveLauncherXMLFile(new LauncherXML { ProductName = "ModemWatcher", UpdateUNC = unc, UpdateURL = url }, App.ProgramFolder);
        }

        List<string> Check(bool manual)
        {
            return Check(() => AppAction.CheckForUpdates(manual));
        }

        /// <summary>
        /// Clears earlier messages, runs the start action on the UI thread and waits for
        /// processing_update to fall. On a timeout it throws with the messages shown, and otherwise
        /// it returns them.
        /// </summary>
        List<string> Check(Action start)
        {
            Ui.TakeShown();
            Ui.Run(start);
            try { Ui.WaitUntil(() => !Ui.Field<bool>(form, "processing_update")); }
            catch (Exception) { throw new Exception("shown: " + string.Join(" | ", Ui.TakeShown())); }
            return Ui.TakeShown();
        }

        /// <summary>After a Yes the routine keeps its close flag, as the program closes; a new one replaces it.</summary>
        void NewUpdateRoutine()
        {
            // Puts a fresh UpdateRoutine into the private updater field through reflection.
            typeof(MainForm).GetField("updater", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, new UpdateRoutine());
        }

        string Question
        {
            // The three question parts are joined with blank lines between them.
            get { return Constants.CheckForUpdatesYesNoInfo + Environment.NewLine + Environment.NewLine + Constants.CheckForUpdatesYesNoInfo2 + Environment.NewLine + Environment.NewLine + Constants.CheckForUpdatesYesNoInfo3; }
        }

        [Fact]
        public void ANewerVersionInAFolderAsksFromSettingsOrAboutAndYesStartsTheLauncherAndCloses()
        {
            Launcher(remote, "");
            updater.MakeProductVersionXMLFile(Version(2), remote);
            Ui.Answer(DialogResult.No);
            Assert.Equal(new[] { Question }, Check(() => Ui.Click(App.View<ModemSettingsForm>("View_Settings"), "cmdCheckForUpdates")));
            // Gives a wrongly started launcher time to write its marker before checking it is
            // absent.
            Thread.Sleep(1000);
            Assert.False(File.Exists(marker));

            // Yes with no launcher beside the program: the failure is said and the program stays.
            File.Move(placed[2], placed[2] + ".aside");
            try
            {
                Ui.Answer(DialogResult.Yes);
                List<string> shown = null;
                Assert.False(App.WouldClose(() => shown = Check(true)));
                Assert.Equal(Question, shown[0]);
                // The question comes first, then the error; the program does not close.
                Assert.StartsWith(Constants.CheckForUpdatesErrorInfo, shown[1]);
            }
            finally
            {
                File.Move(placed[2] + ".aside", placed[2]);
            }

            Ui.Answer(DialogResult.Yes);
            try
            {
                // Yes from the about link closes the program and runs the launcher with the folder
                // mode argument.
                Assert.True(App.WouldClose(() => Assert.Equal(new[] { Question }, Check(() => Ui.Click(App.View<AboutPanel>("View_About"), "linkLabel3")))));
                Ui.WaitUntil(() => File.Exists(marker) && File.ReadAllText(marker) != "");
                Assert.Equal(Constants.UpdateModeUNC, File.ReadAllText(marker));
            }
            finally
            {
                NewUpdateRoutine();
            }
        }

        [Fact]
        public void ANewerVersionOnAWebAddressAsksAndYesStartsTheLauncherForTheWeb()
        {
            updater.MakeProductVersionXMLFile(Version(3), remote);
            string url;
            // Serves the source folder over HTTP and gives its address; the server is disposed
            // after the test.
            using (HttpListener server = Servers.Serve(remote, out url))
            {
                // The trailing slash is trimmed from the address.
                Launcher("", url.TrimEnd('/'));
                Ui.Answer(DialogResult.Yes);
                try
                {
                    Assert.True(App.WouldClose(() => Assert.Equal(new[] { Question }, Check(true))));
                    Ui.WaitUntil(() => File.Exists(marker) && File.ReadAllText(marker) != "");
                    Assert.Equal(Constants.UpdateModeWebsite, File.ReadAllText(marker));
                }
                finally
                {
                    NewUpdateRoutine();
                }
            }
        }

        [Fact]
        public void NoNewerVersionIsSaidOnlyWhenAskedAndAMissingLauncherFileIsAnError()
        {
            Launcher(remote, "");
            updater.MakeProductVersionXMLFile(Version(1), remote);
            Assert.Equal(new[] { Constants.CheckForUpdatesNoNewUpdateInfo }, Check(true));
            // With an equal version, an asked-for check says so, while the automatic one shows
            // nothing.
            Assert.Empty(Check(false));
            // An older version, though its later parts are higher, is no update either.
            ProductVersionInfo older = Version(9);
            // Major 0 build 9 against 1.0 build 1: the lower major outweighs the higher build.
            older.ProductVersion.Major = 0;
            updater.MakeProductVersionXMLFile(older, remote);
            Assert.Equal(new[] { Constants.CheckForUpdatesNoNewUpdateInfo }, Check(true));

            File.Delete(placed[0]);
            // A missing launcher file is an error even on the automatic check, and no launcher
            // runs.
            Assert.StartsWith(Constants.CheckForUpdatesErrorInfo, Check(false).Single());
            Assert.False(File.Exists(marker));
        }

        [Fact]
        public void ASecondStartStartsMinimisedAndChecksForUpdatesOnlyWhenFirstShown()
        {
            Launcher(remote, "");
            updater.MakeProductVersionXMLFile(Version(2), remote);
            Properties.Settings settings = Properties.Settings.Default;
            settings.MinimiseOnRun = true;
            settings.MinimiseToTray = true;
            settings.CheckForUpdates = true;
            MainForm second = null;
            try
            {
                Ui.TakeShown();
                // Two No replies are queued; the wait below covers checks in both the new window
                // and the main one.
                Ui.Answer(DialogResult.No);
                Ui.Answer(DialogResult.No);
                second = Ui.Run(() => { MainForm started = new MainForm(); started.Show(); return started; });
                // Hidden into the tray on the fourth refresh tick.
                Ui.WaitUntil(() => !second.Visible);
                Ui.WaitUntil(() => !Ui.Field<bool>(second, "processing_update") && !Ui.Field<bool>(form, "processing_update"));
                // first_update shows the new window has made its one start-up check.
                Assert.True(Ui.Field<bool>(second, "first_update"));
                Assert.Contains(Question, Ui.TakeShown());
                // Raising Shown again starts no second check: no processing and no message.
                Ui.Run(() => Ui.Call(second, "MainForm_Shown", second, EventArgs.Empty));
                Assert.False(Ui.Field<bool>(second, "processing_update"));
                Assert.Empty(Ui.TakeShown());
            }
            finally
            {
                // Reset restores default settings; the port is then set to the shared modem's
                // again.
                settings.Reset();
                settings.Modem_Port = Modem.Shared.Port;
                if (second != null)
                {
                    LineStatsForm stats = Ui.Field<LineStatsForm>(second, "View_LineStats");
                    App.Detach(second, stats, Ui.Field<object>(stats, "_modemObj"), Ui.Field<object>(stats, "_ADSLResetDriver"),
                               Ui.Field<object>(Ui.Field<ModemTelnetPanel>(second, "View_Telnet"), "telnet"));
                    // Removes one subscription of each log handler, matching the one the second
                    // window added.
                    AppAction.LogMessageRequested -= MessageLog.LogEvent;
                    AppAction.LogErrorRequested -= MessageLog.LogError;
                    // The tray icon is hidden before the window is disposed, so no stray icon
                    // remains.
                    Ui.Run(() => { Ui.Field<NotifyIcon>(second, "trayIcon").Visible = false; second.Dispose(); });
                }
            }
        }
    }
}
