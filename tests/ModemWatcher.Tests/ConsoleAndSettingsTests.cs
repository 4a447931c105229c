using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using FenriVo.Telnet;
using FenriVo.Updater;
using ModemWatcher.CommonClasses;
using ModemWatcher.ModemUserControls.ModemDial;
using Xunit;

namespace ModemWatcher.Tests
{
    /// <summary>The Telnet console as the main window holds it, against the modem stand-in.</summary>
    public class ConsoleTests
    {
        /// <summary>
        /// The view comes from the running main window, so connection, recording and settings state
        /// carry over between tests; each test leaves the panel disconnected for the next one.
        /// </summary>
        readonly ModemTelnetPanel console = App.View<ModemTelnetPanel>("View_Telnet");
        readonly Modem modem = Modem.Shared;

        string Output { get { return Ui.Run(() => Ui.Field<TextBox>(console, "txtOutbound").Text); } }
        string Status { get { return Ui.Run(() => Ui.Field<Button>(console, "btnStatus").Text); } }
        TelnetStateEnum PanelState { get { return Ui.Field<TelnetStateEnum>(console, "telnetState"); } }

        void Press(string button)
        {
            Ui.Run(() => Ui.Click(console, button));
        }

        void Disconnect()
        {
            // The status button toggles the connection, so it is pressed only when connected.
            // Pressing it while disconnected would connect instead.
            if (PanelState == TelnetStateEnum.Connected)
                Press("btnStatus");
            Assert.Equal(TelnetStateEnum.Disconnected, PanelState);
        }

        [Fact]
        public void StatusButtonConnectsAndDisconnectsAndLogsBoth()
        {
            Disconnect();
            // The MessageLog table keeps rows from earlier tests, so each count is taken before
            // the press and compared after it. An absolute count would depend on test order.
            int connected = App.Count("select count(*) from MessageLog where LogMessage = '...Telnet socket connected!'");
            Press("btnStatus");
            Assert.Equal(TelnetStateEnum.Connected, PanelState);
            Assert.Equal("-239318924", Status);
            Assert.Equal(connected + 1, App.Count("select count(*) from MessageLog where LogMessage = '...Telnet socket connected!'"));
            int closed = App.Count("select count(*) from MessageLog where LogMessage = '...Telnet socket closed!'");
            Press("btnStatus");
            Assert.Equal(TelnetStateEnum.Disconnected, PanelState);
            Assert.Equal("-239318974", Status);
            Assert.Equal(closed + 1, App.Count("select count(*) from MessageLog where LogMessage = '...Telnet socket closed!'"));
        }

        [Fact]
        public void PresetButtonsSendTheirQueries()
        {
            // The arguments are speed, noise margin, attenuation and whether the line is up, so
            // the line starts down here.
            modem.SetLine(6000, 11, 33, false);
            Press("btnGetChannelData");
            Assert.Contains("Channel Line Rate Downstream:   6000 kbps", Output);
            Press("btnGetLineData");
            Assert.Contains("noise margin downstream: 11 db", Output);
            Press("btnStatusLoginResponse");
            Assert.Contains("ADSL line is down", Output);
            Press("btnResetADSL");
            Assert.Contains("ADSL line reset", Output);
            Assert.True(modem.LineIsUp());
            Disconnect();
            // Restores the 8128 kbps, 12 dB, 30 dB line that other tests also return to. Left
            // down, later readings would report the line down.
            modem.SetLine(8128, 12, 30, true);
        }

        [Fact]
        public void TypedCommandsOfThreeCharactersOrMoreAreSent()
        {
            Ui.Run(() => Ui.Field<TextBox>(console, "txtCommandLine").Text = "adsl defaultinit");
            Press("btnCommandExecute");
            Assert.Contains("ADSL line is up", Output);
            // A two-character command still clears the output box but sends nothing, so the box
            // stays empty. Three spaces are not sent either.
            Ui.Run(() => Ui.Field<TextBox>(console, "txtCommandLine").Text = "ad");
            Press("btnCommandExecute");
            Assert.Equal("", Output);
            Ui.Run(() => Ui.Field<TextBox>(console, "txtCommandLine").Text = "   ");
            Press("btnCommandExecute");
            Assert.Equal("", Output);
            Disconnect();
        }

        [Fact]
        public void WhileRecordingRunsConnectingAsksToStopItFirst()
        {
            Disconnect();
            LineStatsForm stats = App.View<LineStatsForm>("View_LineStats");
            Ui.Run(() => Ui.Click(stats, "miSpeedCheck30S"));
            Assert.Equal(AppState.Recording.StateEnum.Started, AppState.Recording.State);
            Ui.TakeShown();

            // The answer is queued for the next message box. With No, the console neither connects
            // nor stops the recording.
            Ui.Answer(DialogResult.No);
            // The output is emptied so that an empty box afterwards proves no query was sent.
            Ui.Run(() => Ui.Field<TextBox>(console, "txtOutbound").Clear());
            Press("btnGetChannelData");
            Assert.Equal(new[] { "-239318788" }, Ui.TakeShown());
            Assert.Equal("", Output);
            Assert.Equal(TelnetStateEnum.Disconnected, PanelState);
            Assert.Equal(AppState.Recording.StateEnum.Started, AppState.Recording.State);

            // Yes stops the recording first and then sends the query.
            Ui.Answer(DialogResult.Yes);
            Press("btnGetChannelData");
            Assert.Equal(AppState.Recording.StateEnum.Stopped, AppState.Recording.State);
            Assert.Contains("Channel Line Rate Downstream", Output);
            Disconnect();
        }

        [Fact]
        public void AnAbsentModemShowsTheErrorAndStaysDisconnected()
        {
            Disconnect();
            // Port 1 aims the console at a port with no modem behind it. The finally restores the
            // real port even if an assert fails, since the settings are shared with later tests.
            AppAction.UpdateSettings_LoginDetails("127.0.0.1", 1, Modem.Password);
            try
            {
                // Earlier messages are taken first, so the NotEmpty check sees only this
                // connection's error.
                Ui.TakeShown();
                Press("btnStatus");
                Assert.NotEmpty(Ui.TakeShown());
                Assert.Equal("-239318974", Status);
                Assert.Equal(TelnetStateEnum.Disconnected, PanelState);
            }
            finally
            {
                AppAction.UpdateSettings_LoginDetails("127.0.0.1", modem.Port, Modem.Password);
            }
        }
    }

    /// <summary>The settings view as the main window's tray item shows it.</summary>
    public class SettingsTests
    {
        readonly ModemSettingsForm settingsView = App.View<ModemSettingsForm>("View_Settings");
        readonly Modem modem = Modem.Shared;

        T Control<T>(string name) { return Ui.Field<T>(settingsView, name); }

        void Set(string box, string text) { Ui.Run(() => Control<Control>(box).Text = text); }

        /// <summary>
        /// Setting Text does not raise Validating, which WinForms fires when focus leaves a
        /// control, so the handler is called directly with a fresh CancelEventArgs.
        /// </summary>
        void Validate(string box, string handler) { Ui.Run(() => Ui.Call(settingsView, handler, Control<Control>(box), new CancelEventArgs())); }

        /// <summary>
        /// Errors are set on the group box, not on the field. One group shows one message at a
        /// time, the last check's, as the proxy fields below show.
        /// </summary>
        string ErrorOn(string group) { return Ui.Run(() => Control<ErrorProvider>("errorProvider1").GetError(Control<Control>(group))); }

        void Show()
        {
            // The view is opened through the tray menu item and is expected to be the first
            // content control.
            Ui.Run(() => Ui.Click(App.Form, "toolStripMenuItem1"));
            Assert.Same(settingsView, Ui.Run(() => App.Content[0]));
        }

        [Fact]
        public void LoadSettingsFillsTheFormFromTheSavedSettings()
        {
            // Properties.Settings.Default is shared by the whole process. The finally returns it
            // to the period of 5 and the false flags that other tests expect.
            Properties.Settings saved = Properties.Settings.Default;
            saved.UseADSLAutoRestart = true;
            saved.ADSLAutoRestartPeriod_Min = 7;
            saved.CheckForUpdates = true;
            WebProxyDetails proxy = new WebProxyDetails { Enabled = true };
            // The form is expected to split this URI back into its three boxes.
            proxy.uri = proxy.CombinePartsIntoUri("http", "proxy.local", "3128");
            new UpdaterManager().SaveProxySettings(proxy);
            try
            {
                Show();
                Assert.Equal(new[] { "127.0.0.1", modem.Port.ToString(), Modem.Password, "7", "http", "proxy.local", "3128" },
                             Ui.Run(() => new[] { "txtTCPAddress", "txtPort", "txtPassword", "txtADSLPeriod", "txtProxyType", "txtAddress", "txtProxyPort" }.Select(n => Control<Control>(n).Text).ToArray()));
                Assert.True(Ui.Run(() => Control<CheckBox>("chkADSL").Checked && Control<CheckBox>("chkCheckUpdates").Checked && Control<CheckBox>("chkProxy").Checked));
                Assert.False(Ui.Run(() => Control<CheckBox>("chkTray").Checked || Control<CheckBox>("chkStartup").Checked));
            }
            finally
            {
                saved.UseADSLAutoRestart = false;
                saved.ADSLAutoRestartPeriod_Min = 5;
                saved.CheckForUpdates = false;
                new UpdaterManager().SaveProxySettings(new WebProxyDetails());
            }
        }

        [Fact]
        public void FailedChecksMarkTheirGroupAndOkSavesNothing()
        {
            Show();
            Set("txtPort", "0");
            Validate("txtPort", "txtPort_Validating");
            Assert.Equal("Must be between 1 to 65535", ErrorOn("grpModem"));
            // The password is changed while the port is invalid. OK must refuse, and the saved
            // password must stay as it was.
            Set("txtPassword", "not saved");
            Ui.TakeShown();
            Ui.Run(() => Ui.Click(settingsView, "cmdOK"));
            Assert.Equal(new[] { "Options are not correctly set" }, Ui.TakeShown());
            // A valid field of another group checked later does not let the invalid port through.
            Validate("txtADSLPeriod", "txtADSLPeriod_Validating");
            Ui.Run(() => Ui.Click(settingsView, "cmdOK"));
            Assert.Equal(new[] { "Options are not correctly set" }, Ui.TakeShown());
            Assert.Equal(Modem.Password, Properties.Settings.Default.Modem_PW);
            Set("txtPort", modem.Port.ToString());
            Validate("txtPort", "txtPort_Validating");
            Assert.Equal("", ErrorOn("grpModem"));

            Set("txtADSLPeriod", "4");
            Validate("txtADSLPeriod", "txtADSLPeriod_Validating");
            // The period range is 5 to 999 with both ends included: 4 fails and 999 passes.
            Assert.Equal("Must be between 5 to 999", ErrorOn("grpADSL"));
            Set("txtADSLPeriod", "999");
            Validate("txtADSLPeriod", "txtADSLPeriod_Validating");
            Assert.Equal("", ErrorOn("grpADSL"));

            // Proxy fields are only required while chkProxy is checked.
            Set("txtProxyType", "");
            Validate("txtProxyType", "txtProxyType_Validating");
            Assert.Equal("", ErrorOn("grpProxy"));
            Ui.Run(() => Control<CheckBox>("chkProxy").Checked = true);
            Validate("txtProxyType", "txtProxyType_Validating");
            Assert.Equal("Required", ErrorOn("grpProxy"));
            // A single space counts as empty.
            Set("txtAddress", " ");
            Validate("txtAddress", "txtAddress_Validating");
            Assert.Equal("Required", ErrorOn("grpProxy"));
            Set("txtProxyPort", "x");
            Validate("txtProxyPort", "txtProxyPort_Validating");
            Assert.Equal("Must be between 1 to 65535", ErrorOn("grpProxy"));
            // The click handler is called after unchecking and clears the proxy group's message.
            // With every group valid again, _Ok ends true.
            Ui.Run(() => { Control<CheckBox>("chkProxy").Checked = false; Ui.Call(settingsView, "chkProxy_Click", null, EventArgs.Empty); });
            Assert.Equal("", ErrorOn("grpProxy"));
            Assert.True(Ui.Field<bool>(settingsView, "_Ok"));
        }

        [Fact]
        public void OkSavesEverySettingAndPushesItToTheRunningProgram()
        {
            string launcher = Path.Combine(App.ProgramFolder, Constants.LauncherXMLFileName_Default);
            try
            {
                Show();
                // With no launcher file beside the program, only the proxy file is skipped.
                Ui.Run(() => Ui.Click(settingsView, "cmdOK"));
                // The launcher file is copied only after the first OK, so that press runs without
                // it. The finally deletes it.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Launcher.xml"), launcher, true);
                Set("txtADSLPeriod", "6");
                Set("txtProxyType", "http");
                Set("txtAddress", "proxy.local");
                Set("txtProxyPort", "8080");
                Ui.Run(() =>
                {
                    Control<CheckBox>("chkADSL").Checked = true;
                    Control<CheckBox>("chkTray").Checked = true;
                    Control<CheckBox>("chkClose").Checked = true;
                    Control<CheckBox>("chkProxy").Checked = true;
                    Ui.Click(settingsView, "cmdOK");
                });
                Properties.Settings saved = Properties.Settings.Default;
                // Reload reads the settings back from the store, showing they were saved and not
                // only held in memory.
                saved.Reload();
                Assert.True(saved.UseADSLAutoRestart && saved.MinimiseToTray && saved.MinimiseOnClose);
                Assert.Equal(6, saved.ADSLAutoRestartPeriod_Min);
                Assert.Equal(new Uri("http://proxy.local:8080"), new UpdaterManager().GetProxySettings().uri);
                string proxyFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ModemWatcher", Constants.ProxyXMLFileName_Default);
                Assert.Equal("proxy.local", new UpdaterManager().LoadProxyXMLFile(Path.GetDirectoryName(proxyFile)).ProxyDetails.Host);

                LineStatsForm stats = App.View<LineStatsForm>("View_LineStats");
                Assert.Equal(6, Ui.Field<int>(stats, "m_ADSLStatus_Delay_min"));
                Assert.True(Ui.Field<bool>(stats, "m_AutoResetEnabled"));
                Assert.Equal(modem.Port, Ui.Field<Telnet_Zyxel_P_660HW_T>(stats, "_modemObj").Port);
                Assert.True(Ui.Field<bool>(App.Form, "minimiseToTray") && Ui.Field<bool>(App.Form, "minimiseOnClose"));
                Assert.True(Ui.Run(() => Ui.Field<ToolStripMenuItem>(App.Form, "minimiseToolbarOnCloseToolStripMenuItem").Checked));
            }
            finally
            {
                File.Delete(launcher);
                // Reset would also return the port to its default, so the listener's port is
                // written back; other tests log in through it.
                Properties.Settings.Default.Reset();
                Properties.Settings.Default.Modem_Port = modem.Port;
                // Reset changes only the stored settings, and the running objects got their values
                // when OK was pressed. They are set back here on their own.
                AppAction.UpdateSettings_AppSettings(false, false, false, false);
                AppAction.UpdateSettings_ADSLAutoRestart(false, 5);
                new UpdaterManager().SaveProxySettings(new WebProxyDetails());
            }
        }

        [Fact]
        public void TestConnectionLogsInAndReports()
        {
            Show();
            Ui.TakeShown();
            Set("txtPassword", Modem.Password);
            Ui.Run(() => Ui.Click(settingsView, "cmdTestConnection"));
            // The test runs in the background. The wait lasts until the button is enabled again
            // and a message has been shown.
            Ui.WaitUntil(() => Control<Button>("cmdTestConnection").Enabled && Ui.Shown.Count > 0);
            Assert.Equal(new[] { "" }, Ui.TakeShown());
            Assert.False(Ui.Run(() => Control<ProgressBar>("prgTestConnection").Visible));

            // A port that is no number fails the work itself: that is said too.
            Set("txtPort", "x");
            Ui.Run(() => Ui.Click(settingsView, "cmdTestConnection"));
            Ui.WaitUntil(() => Control<Button>("cmdTestConnection").Enabled && Ui.Shown.Count > 0);
            // A non-numeric port ends the work with a non-empty message.
            Assert.NotEqual("", Ui.TakeShown().Single());
            Assert.False(Ui.Run(() => Control<ProgressBar>("prgTestConnection").Visible));
            Set("txtPort", modem.Port.ToString());
        }

        [Fact]
        public void ProxyTestFillsTheSystemProxyOrSaysNoneWasFound()
        {
            Show();
            // DefaultWebProxy is process-wide and is restored in the finally.
            IWebProxy system = WebRequest.DefaultWebProxy;
            try
            {
                // A proxy without an address counts as no proxy found.
                WebRequest.DefaultWebProxy = new WebProxy();
                Ui.TakeShown();
                Ui.Run(() => Ui.Click(settingsView, "cmdTest"));
                Assert.Equal(new[] { "No Proxy Settings Found" }, Ui.TakeShown());

                WebRequest.DefaultWebProxy = new WebProxy("http://proxy.local:3128");
                Ui.Run(() => Ui.Click(settingsView, "cmdTest"));
                Assert.Equal(new[] { "http", "proxy.local", "3128" }, Ui.Run(() => new[] { "txtProxyType", "txtAddress", "txtProxyPort" }.Select(n => Control<Control>(n).Text).ToArray()));
            }
            finally
            {
                WebRequest.DefaultWebProxy = system;
            }
        }
    }
}
