/*
 * Exercises the line statistics view that the shared main window holds. It covers recording from
 * the shared Modem, switching views, loading, clearing and exporting readings, chart filtering,
 * the auto-reset countdown, a refused login, repair of a broken database and the message log.
 * Tests act through Ui helpers, which run actions on the UI thread and read private fields by
 * name. They then check both what the form shows and row counts taken from the database through
 * App.Count. The form, modem and database live across tests, so tests that change the line or
 * settings set them back before they end.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FenriVo.Telnet;
using ModemWatcher.CommonClasses;
using ModemWatcher.Data;
using ModemWatcher.Data.DatabaseDataSetTableAdapters;
using ModemWatcher.Messaging;
using Xunit;
using static ModemWatcher.CommonClasses.AppState;

namespace ModemWatcher.Tests
{
    /// <summary>
    /// The line statistics view as the main window holds it, reading from the modem stand-in.
    /// </summary>
    public class LineStatsTests
    {
        /// <summary>
        /// The view is taken from the main window by its field name, so every test acts on the very
        /// instance the program shows.
        /// </summary>
        readonly LineStatsForm stats = App.View<LineStatsForm>("View_LineStats");
        readonly Modem modem = Modem.Shared;

        /// <summary>
        /// Reads a private member of the stats view by its field name; the string must match the
        /// form's field exactly or the lookup fails.
        /// </summary>
        T Field<T>(string name) { return Ui.Field<T>(stats, name); }

        /// <summary>
        /// The rows the view has loaded into its dataset, which can differ from the database;
        /// App.Count queries the database itself.
        /// </summary>
        DatabaseDataSet.LineStatsDataTable Table { get { return Field<DatabaseDataSet>("RecordDataObj").LineStats; } }

        ViewMode CurrentView { get { return Field<ViewMode>("m_CurrentView"); } }

        /// <summary>
        /// The recording button opens an interval menu rather than starting at once; picking the
        /// 30-second item is what starts recording, so the state must read Started straight after.
        /// </summary>
        void StartRecording()
        {
            Ui.Run(() => Ui.Click(stats, "btnRecording"));
            Assert.True(Ui.Run(() => Field<ContextMenuStrip>("menuStrip1").Visible));
            Ui.Run(() => Ui.Click(stats, "miSpeedCheck30S"));
            Assert.Equal(Recording.StateEnum.Started, Recording.State);
        }

        /// <summary>
        /// A stop passes through Stopping while any read in progress ends, so this waits for
        /// Stopped before callers check timers or buttons.
        /// </summary>
        void StopRecording()
        {
            Ui.Run(() => Ui.Click(stats, "btnRecording"));
            Ui.WaitUntil(() => Recording.State == Recording.StateEnum.Stopped);
        }

        /// <summary>
        /// Counts stored readings first and then waits, with a 60 limit, for one more, then for the
        /// view to go idle so its text boxes hold the new values; with 5 rows before it returns 6.
        /// </summary>
        int WaitForReading()
        {
            int before = App.Count("select count(*) from LineStats");
            Ui.WaitUntil(() => App.Count("select count(*) from LineStats") > before, 60);
            Ui.WaitUntil(() => stats.IsIdle());
            return before + 1;
        }

        /// <summary>
        /// Row i gets speed 1000 + i, noise 10, attenuation 30 and data type 1, one minute apart;
        /// with a count of 120 the newest has 1119, which the clear test looks for.
        /// </summary>
        void AddReadings(int count)
        {
            LineStatsTableAdapter adapter = new LineStatsTableAdapter();
            for (int i = 0; i < count; i++)
                adapter.Insert(new DateTime(2026, 1, 1).AddMinutes(i), 1000 + i, 10, 30, Guid.NewGuid(), 1);
        }

        [Fact]
        public void RecordingReadsTheModemAtTheChosenIntervalAndStops()
        {
            // Sets speed, noise and attenuation and an up line; the speed comes back in the
            // table's Latency column.
            modem.SetLine(7000, 10, 35, true);
            Telnet_Zyxel_P_660HW_T modemObj = Field<Telnet_Zyxel_P_660HW_T>("_modemObj");
            bool reading = false;
            // Flags the moment the form's modem object raises Data_Requesting; it is unhooked
            // before the press so that later reads do not touch it.
            dResponseMessage requesting = s => reading = true;
            modemObj.Data_Requesting += requesting;
            StartRecording();
            // Pressed again while the first read runs: that read is cancelled. The reading thread
            // may not have begun yet, so the press waits until the read asks the modem.
            Ui.WaitUntil(() => reading);
            modemObj.Data_Requesting -= requesting;
            Ui.Run(() => Ui.Click(stats, "btnRecording"));
            // The stop press during a read leaves the state at Stopping with the button disabled
            // until the cancelled read winds down.
            Assert.Equal(Recording.StateEnum.Stopping, Recording.State);
            Assert.False(Ui.Run(() => Field<Button>("btnRecording").Enabled));
            Ui.WaitUntil(() => Recording.State == Recording.StateEnum.Stopped);
            Assert.Equal("Recording", Ui.Run(() => Field<Button>("btnRecording").Text));

            StartRecording();
            WaitForReading();
            Assert.Equal(new[] { "7000", "10", "35" }, Ui.Run(() => new[] { "txtSpeed", "txtNoise", "txtAttenuation" }.Select(n => Field<TextBox>(n).Text).ToArray()));
            DataRow last = Table.Rows[Table.Count - 1];
            Assert.Equal(new object[] { 7000, 10, 35, 1 }, new[] { last["Latency"], last["SNR"], last["Attenuation"], last["DataType"] });
            // Once a real reading arrives, the table keeps no data type 2 row.
            Assert.DoesNotContain(Table.Rows.Cast<DataRow>(), r => (int)r["DataType"] == 2);
            // Exactly one stored 7000 row shows the cancelled first read saved nothing; only the
            // second run's reading is in the database.
            Assert.Equal(1, App.Count("select count(*) from LineStats where Latency = 7000"));
            // 30000 ms, the 30 seconds picked from the menu.
            Assert.Equal(30000, Field<Timer>("timerRecordData").Interval);
            Assert.True(Ui.Run(() => Field<Timer>("timerRecordData").Enabled));
            // The reading also reaches the main form's tray icon text.
            Assert.Equal("7000 kbps, noise 10 dB, attenuation 35 dB", Ui.Field<NotifyIcon>(App.Form, "trayIcon").Text);

            StopRecording();
            Assert.False(Ui.Run(() => Field<Timer>("timerRecordData").Enabled));
            // Puts the line back to the values the other tests expect.
            modem.SetLine(8128, 12, 30, true);
        }

        [Fact]
        public void ViewMenuShowsEachViewAndReloadsTheLog()
        {
            Ui.Run(() => Ui.Click(stats, "miViewLineStats"));
            Assert.Equal(ViewMode.LineStats, CurrentView);
            // Choosing the grid view brings its panel to child index 0 of the main panel.
            Assert.Equal(0, Ui.Run(() => Field<Panel>("panelMainPanel").Controls.GetChildIndex(Field<LineStatsPanel>("_lineStatsPanel"))));

            // Logged before the log view opens, so finding it proves that opening the view reloads
            // the log.
            MessageLog.LogEvent("shown when the log is opened");
            Ui.Run(() => Ui.Click(stats, "miViewMessageLog"));
            Assert.Equal(ViewMode.MessageLog, CurrentView);
            MessageLogPanel log = Field<MessageLogPanel>("_messageLogPanel");
            Assert.Contains(Ui.Field<DatabaseDataSet>(log, "dataSet").MessageLog.Rows.Cast<DataRow>(), r => (string)r["LogMessage"] == "shown when the log is opened");

            Ui.Run(() => Ui.Click(stats, "miViewChart"));
            Assert.Equal(ViewMode.Chart, CurrentView);
        }

        [Fact]
        public void LoadMenuLoadsAllTheLatest100OrNone()
        {
            // More than 100 readings, so loading all and loading the latest 100 give different
            // counts.
            AddReadings(120);
            int all = App.Count("select count(*) from LineStats");
            Ui.Run(() => Ui.Click(stats, "miViewMessageLog"));
            Ui.Run(() => Ui.Click(stats, "miLoadAll"));
            Assert.Equal(all, Table.Count);
            // The load was made from the message log view, yet it switches the view to the chart.
            Assert.Equal(ViewMode.Chart, CurrentView);

            Ui.Run(() => Ui.Click(stats, "miLoadLast100"));
            Assert.Equal(100, Table.Count);
            // The 100 rows are in ascending date order, first to last.
            Assert.True((DateTime)Table.Rows[0]["StatsDate"] <= (DateTime)Table.Rows[99]["StatsDate"]);

            Ui.Run(() => Ui.Click(stats, "miLoadNone"));
            // Loading none still leaves one row in the table, of data type 2.
            Assert.Equal(1, Table.Count);
            Assert.Equal(2, Table[0].DataType);
        }

        [Fact]
        public void ClearMenuDeletesOnlyAfterYes()
        {
            AddReadings(120);
            // Ui.Answer queues the reply for the next confirmation box; No must leave every row in
            // place.
            Ui.Answer(DialogResult.No);
            Ui.Run(() => Ui.Click(stats, "miClearLog"));
            Assert.True(App.Count("select count(*) from LineStats") >= 120);

            Ui.Answer(DialogResult.Yes);
            Ui.Run(() => Ui.Click(stats, "miClearLastNPoints"));
            // Keeps the latest 100 in both the database and the table, and the newest added
            // reading (1119) is among them.
            Assert.Equal(100, App.Count("select count(*) from LineStats"));
            Assert.Equal(100, Table.Count);
            Assert.Equal(1, App.Count("select count(*) from LineStats where Latency = 1119"));

            Ui.Answer(DialogResult.Yes);
            Ui.Run(() => Ui.Click(stats, "miClearLog"));
            Assert.Equal(0, App.Count("select count(*) from LineStats"));
            // After a full clear the database is empty, but the view holds the same single data
            // type 2 row as after loading none.
            Assert.Equal(1, Table.Count);
            Assert.Equal(2, Table[0].DataType);
        }

        [Fact]
        public void LogButtonExportsTheViewShown()
        {
            // A fresh folder under the temp path for each run, removed with its files in finally.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                AddReadings(3);
                Ui.Run(() => Ui.Click(stats, "miLoadAll"));

                // Sets the file name that the chart panel's own save dialog will return, so no
                // dialog waits for a user.
                Ui.AnswerSaveFile(Ui.Field<SaveFileDialog>(Field<ChartPanel>("_chartPanel"), "saveFileDialog1"), Path.Combine(folder, "chart.png"));
                Ui.Run(() => Ui.Click(stats, "btnViewer"));
                // In the chart view the button writes an image; the first four bytes are those of
                // the PNG signature.
                Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(Path.Combine(folder, "chart.png")).Take(4));

                Ui.Run(() => Ui.Click(stats, "miViewLineStats"));
                LineStatsPanel grid = Field<LineStatsPanel>("_lineStatsPanel");
                Ui.AnswerSaveFile(Ui.Field<SaveFileDialog>(grid, "saveFileDialog1"), Path.Combine(folder, "readings.txt"));
                Ui.Run(() => Ui.Click(stats, "btnViewer"));
                string[] lines = File.ReadAllLines(Path.Combine(folder, "readings.txt"));
                // One line per loaded row, fields joined by semicolons and padded; 1002 is the
                // third of the readings added above.
                Assert.Equal(Table.Count, lines.Length);
                Assert.Contains(lines, l => l.EndsWith(";   1002;   10;   30"));

                Ui.Run(() => Ui.Click(stats, "miViewChart"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ChartDaysAndWeeksLimitThePlottedReadings()
        {
            ChartPanel chart = Field<ChartPanel>("_chartPanel");
            BindingSource plotted = Ui.Field<BindingSource>(chart, "bindingData");
            // The speeds of the rows bound to the chart, which are the points it plots.
            Func<int[]> speeds = () => Ui.Run(() => plotted.Cast<DataRowView>().Select(r => (int)r["Latency"]).ToArray());
            AddReadings(2);
            // One reading three days old and one an hour old, beside the AddReadings rows; only
            // these two have speeds of 2000 or more.
            new LineStatsTableAdapter().Insert(DateTime.Now.AddDays(-3), 2000, 10, 30, Guid.NewGuid(), 1);
            new LineStatsTableAdapter().Insert(DateTime.Now.AddHours(-1), 3000, 10, 30, Guid.NewGuid(), 1);
            Ui.Run(() => Ui.Click(stats, "miLoadAll"));
            Assert.Equal(Table.Count, speeds().Length);
            // Weeks keeps both recent readings and drops the AddReadings rows (speed 1000).
            Ui.Run(() => Ui.Field<CheckBox>(chart, "radioWeeks").Checked = true);
            Assert.Equal(new[] { 2000, 3000 }, speeds().Where(y => y >= 2000));
            Assert.DoesNotContain(1000, speeds());
            Ui.Run(() => Ui.Field<CheckBox>(chart, "radioDays").Checked = true);
            // Checking days clears weeks, so only one limit holds at a time.
            Assert.False(Ui.Field<CheckBox>(chart, "radioWeeks").Checked);
            // Days keeps only the reading from an hour ago.
            Assert.Equal(new[] { 3000 }, speeds().Where(y => y >= 2000));
            Ui.Run(() => Ui.Field<CheckBox>(chart, "radioDays").Checked = false);
            // With neither box checked, every loaded row is plotted again.
            Assert.Equal(Table.Count, speeds().Length);
        }

        [Fact]
        public void LineDownStartsTheAutoResetCountdownLineUpCancelsIt()
        {
            // A one-minute auto-reset period, so the countdown below runs at 60000 ms.
            ModemWatcher.Properties.Settings.Default.ADSLAutoRestartPeriod_Min = 1;
            AppAction.UpdateSettings_ADSLAutoRestart(true, 1);
            Timer countdown = Field<Timer>("timerAutoResetCounter");
            // A down line makes the next reading set ADSL state Down, start the countdown and log
            // one error entry.
            modem.SetLine(0, 0, 0, false);
            StartRecording();
            WaitForReading();
            Assert.Equal(ADSL.StateEnum.Down, ADSL.State);
            Assert.True(Ui.Run(() => countdown.Enabled));
            Assert.Equal(60000, countdown.Interval);
            Assert.Equal(1, App.Count("select count(*) from MessageLog where LogType = 1 and LogMessage = 'Starting auto-reset in 1 minutes'"));

            // An up line on the next reading stops the countdown and logs its cancellation once.
            modem.SetLine(8128, 12, 30, true);
            WaitForReading();
            Assert.False(Ui.Run(() => countdown.Enabled));
            Assert.Equal(1, App.Count("select count(*) from MessageLog where LogMessage = 'Modem returned on-line, timer is being canceled'"));

            // The countdown running out: the reset stops recording, resets the line over Telnet,
            // and sets recording to start again five minutes later, pausing until then.
            modem.SetLine(0, 0, 0, false);
            WaitForReading();
            Assert.True(Ui.Run(() => countdown.Enabled));
            // Calls the tick handler directly instead of waiting out the minute.
            Ui.Run(() => Ui.Call(stats, "timerAutoResetCounter_Tick", countdown, EventArgs.Empty));
            Assert.False(countdown.Enabled);
            Assert.Equal(Recording.StateEnum.Stopped, Recording.State);
            ADSLReset reset = Field<ADSLReset>("_ADSLResetDriver");
            // Waits, with a 60 limit, for the reset worker to finish and for the pause state; the
            // reset brings the shared modem's line up again.
            Ui.WaitUntil(() => ADSL.State == ADSL.StateEnum.BeenResetAndPausingFor5MinBeforeRestartingRec && !Ui.Field<System.ComponentModel.BackgroundWorker>(reset, "Bworker").IsBusy, 60);
            Assert.True(modem.LineIsUp());
            // The flag records that recording was running, so the restart timer resumes it.
            Assert.True(Flags.WasRecordingWhenDisconnectIssued);
            System.Timers.Timer restart = Ui.Field<System.Timers.Timer>(reset, "timer_Restart");
            Assert.True(restart.Enabled);
            // 300000 ms is the five-minute pause.
            Assert.Equal(300000, restart.Interval);

            // Fires the restart handler directly; recording resumes and the timer is stopped.
            Ui.Run(() => Ui.Call(reset, "timer_Restart_Elapsed", restart, null));
            Assert.Equal(Recording.StateEnum.Started, Recording.State);
            Assert.False(restart.Enabled);
            StopRecording();
            // Turns auto-restart off again and restores the five-minute period the other tests
            // expect.
            AppAction.UpdateSettings_ADSLAutoRestart(false, 5);
            ModemWatcher.Properties.Settings.Default.ADSLAutoRestartPeriod_Min = 5;
        }

        [Fact]
        public void ARefusedPasswordShowsInTheErrorBoxAndTheLogWhileRecordingGoesOn()
        {
            // A wrong password for the shared modem; the finally restores the right one even if an
            // assertion fails.
            AppAction.UpdateSettings_LoginDetails("127.0.0.1", modem.Port, "wrong");
            try
            {
                // Drops the current recording connection first.
                Ui.Run(() => AppAction.DisconnectRecordingObjectRequest());
                StartRecording();
                WaitForReading();
                Assert.True(Ui.Run(() => Field<Panel>("panelErrorInfo").Visible));
                Assert.NotEmpty(Ui.Run(() => Field<TextBox>("txtErrorMessage").Text));
                Assert.True(App.Count("select count(*) from MessageLog where LogType = 1 and LogMessage = 'Login Error: the modem refused the password'") > 0);
                // The refused login is shown and logged as an error, yet recording stays Started.
                Assert.Equal(Recording.StateEnum.Started, Recording.State);
                StopRecording();
            }
            finally
            {
                AppAction.UpdateSettings_LoginDetails("127.0.0.1", modem.Port, Modem.Password);
            }
        }

        [Fact]
        public void ADatabaseThatIsNoDatabaseIsRepairedAtStart()
        {
            MainForm form = App.Form;
            // The real database is copied aside and copied back in finally.
            string backup = App.Database + ".bak";
            File.Copy(App.Database, backup, true);
            // Clears pooled SQLite connections so the file can be overwritten and is then opened
            // afresh.
            Mono.Data.Sqlite.SqliteConnection.ClearAllPools();
            File.WriteAllText(App.Database, "this is no database at all, just some text that is long enough to be read");
            // Drains earlier shown messages, so only this test's message is taken below.
            Ui.TakeShown();
            try
            {
                LineStatsForm started = null;
                // WouldClose reports whether the action ends the program; building the view on the
                // broken file must do so.
                Assert.True(App.WouldClose(() => started = Ui.Run(() => new LineStatsForm())));
                App.Detach(started, Ui.Field<object>(started, "_modemObj"), Ui.Field<object>(started, "_ADSLResetDriver"));
                Assert.StartsWith("File may have been corrupted", Ui.TakeShown().Single());

                // The next start, as Program.Main makes it, works on a new database.
                Program.CreateDatabaseIfMissing();
                LineStatsForm next = Ui.Run(() => new LineStatsForm());
                App.Detach(next, Ui.Field<object>(next, "_modemObj"), Ui.Field<object>(next, "_ADSLResetDriver"));
                Assert.Empty(Ui.TakeShown());
                // The new database holds no readings, while the view's table holds one row.
                Assert.Equal(1, Ui.Field<DatabaseDataSet>(next, "RecordDataObj").LineStats.Count);
                Assert.Equal(0, App.Count("select count(*) from LineStats"));
            }
            finally
            {
                Mono.Data.Sqlite.SqliteConnection.ClearAllPools();
                File.Copy(backup, App.Database, true);
                File.Delete(backup);
                File.Delete(App.Database + ".corrupt");
            }
        }

        [Fact]
        public void EventsReachTheMessageLogAndTheEventLogViewActsOnIt()
        {
            // The pop-up variant logs with type 0 and the error request with type 1.
            AppAction.LogMessageAndPopUpRequest("an event");
            AppAction.LogErrorRequest("an error");
            Assert.Equal(1, App.Count("select count(*) from MessageLog where LogType = 0 and LogMessage = 'an event'"));
            Assert.Equal(1, App.Count("select count(*) from MessageLog where LogType = 1 and LogMessage = 'an error'"));

            MessageLogPanel log = Field<MessageLogPanel>("_messageLogPanel");
            DatabaseDataSet.MessageLogDataTable shown = Ui.Field<DatabaseDataSet>(log, "dataSet").MessageLog;
            // The first link reloads the log; the error, logged last, comes first in the rows.
            Ui.Run(() => Ui.Click(log, "linkLabel1"));
            Assert.Equal(App.Count("select count(*) from MessageLog"), shown.Rows.Count);
            Assert.Equal("an error", shown.Rows[0]["LogMessage"]);

            // The second link clears the log, but only after a Yes; No leaves at least the two
            // entries above.
            Ui.Answer(DialogResult.No);
            Ui.Run(() => Ui.Click(log, "linkLabel2"));
            Assert.True(App.Count("select count(*) from MessageLog") >= 2);
            Ui.Answer(DialogResult.Yes);
            Ui.Run(() => Ui.Click(log, "linkLabel2"));
            Assert.Equal(0, App.Count("select count(*) from MessageLog"));
            // The view's table is emptied along with the database.
            Assert.Equal(0, shown.Rows.Count);
        }
    }
}
