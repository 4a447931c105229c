/*
 * Records modem line readings on a repeating schedule and drives the control's menus, views and
 * status bar. Picking an interval stores it as the action to repeat, sets the recording timer and
 * starts a first read at once. Each timer tick disables the timer and runs one read on the
 * background worker; its completion stores the reading, checks for an automatic line reset and
 * re-enables the timer, so the interval runs from the end of one read to the start of the next.
 * Stopping, disconnecting and the worker coordinate through the shared AppState.Recording state
 * (Started, Stopping, Stopped). Handlers that other threads may call move onto the control's
 * thread with Invoke. The load menu chooses which stored rows fill the shared LineStats table that
 * the chart and panels display.
 */
using System;
using System.Windows.Forms;
using FenriVo.Telnet;
using System.ComponentModel;
using ModemWatcher.Data;
using ModemWatcher.Data.DatabaseDataSetTableAdapters;
using System.Data.SqlServerCe;
using ModemWatcher.CommonClasses;
using ModemWatcher.Messaging;
using static ModemWatcher.Messaging.StaticMessages;

public sealed partial class LineStatsForm : BaseUserControl
{
    #region Private delegates

    /// <summary>
    /// Parameterless callback kept in m_LastRecordingAction so an interval choice can be replayed
    /// later.
    /// </summary>
    private delegate void PendingAction();
    /// <summary>
    /// Matches RecordData_DelayTimerRestart so that method can re-invoke itself on the chart
    /// panel's thread.
    /// </summary>
    private delegate void IntervalStartAction(int newInterval, string LogEntry);

    #endregion

    #region String information

    /// <summary>
    /// Prefix and suffix placed around the auto-reset delay in the popup raised by
    /// PotentialAutoResetMessageOrAction.
    /// </summary>
    string m_Message_StartAutoReset = "Starting auto-reset in ";
    string m_Message_Minutes = " minutes";

    #endregion

    #region View selection

    internal ViewMode GetCurrentView()
    {
        return m_CurrentView;
    }
    /// <summary>
    /// The view is stored first, so GetCurrentView and the export button follow it. The chosen
    /// panel is then brought to the front of panelMainPanel. The message log is reloaded each time
    /// it is shown, so it includes entries logged since it was last shown. A value outside the
    /// three cases only updates the stored view.
    /// </summary>
    internal void SetCurrentView(ViewMode view)
    {
        m_CurrentView = view;
        switch (view)
        {
            case ViewMode.Chart:
                _chartPanel.BringToFront();
                break;
            case ViewMode.LineStats:
                _lineStatsPanel.BringToFront();
                break;
            case ViewMode.MessageLog:
                _messageLogPanel.BringToFront();
                _messageLogPanel.LoadMessages();
                break;
        }
    }

    #endregion

    #region Application and modem event handlers

    /// <summary>
    /// Settings callback. A new delay applies the next time an ADSL-down reading starts a reset
    /// countdown, not to a countdown already running.
    /// </summary>
    private void UpdateAutoResetSettings(bool enabled, int delayMinutes)
    {
        m_ADSLStatus_Delay_min = delayMinutes;
        m_AutoResetEnabled = enabled;
    }
    private void Modem_Connected(string s)
    {
        MessageLog.LogEvent(s);
    }
    private void Modem_Disconnected(string s)
    {
        MessageLog.LogEvent(s);
    }
    /// <summary>
    /// Converts the setting from minutes to milliseconds; for example, 5 minutes gives 5 * 1000 *
    /// 60 = 300000, the designer's default interval.
    /// </summary>
    private void UpdateAutoResetInterval()
    {
        timerAutoResetCounter.Interval = ModemWatcher.Properties.Settings.Default.ADSLAutoRestartPeriod_Min * 1000 * 60;
    }
    /// <summary>
    /// Raised by StartRecordingRequested. Replays the last interval chosen, so recording resumes
    /// with the same period; it does nothing if no interval has been picked yet.
    /// </summary>
    private void RepeatLastRecordingAction()
    {
        if (m_LastRecordingAction != null)
        {
            m_LastRecordingAction.Invoke();
        }
    }
    /// <summary>
    /// Cancels any pending automatic-reset countdown, then toggles. When recording is Started this
    /// stops it; when Stopped it shows the interval menu instead.
    /// </summary>
    private void OnStopRecordingRequested()
    {
        timerAutoResetCounter.Enabled = false;
        ToggleRecording();
    }
    /// <summary>
    /// Brings recording to a halt before dropping the modem connection.
    /// WasRecordingWhenDisconnectIssued records whether recording was Started at that moment.
    /// </summary>
    private void DisconnectRecordingObject()
    {
        timerAutoResetCounter.Enabled = false;
        // A Started recording is stopped here and then waited on; one already Stopping is only
        // waited on and counted as not recording.
        if (AppState.Recording.State == AppState.Recording.StateEnum.Started || AppState.Recording.State == AppState.Recording.StateEnum.Stopping)
        {
            if (AppState.Recording.State == AppState.Recording.StateEnum.Started)
            {
                AppAction.LogMessageAndPopUpRequest(m_StrRecordingIsOn);
                AppState.Flags.WasRecordingWhenDisconnectIssued = true;
                AppAction.StopRecording();
            }
            else if (AppState.Recording.State == AppState.Recording.StateEnum.Stopping)
            {
                AppAction.LogMessageAndPopUpRequest(m_StrRecordingIsOff);
                AppState.Flags.WasRecordingWhenDisconnectIssued = false;
            }
            // Blocks the calling thread, polling every pause, until the worker finishes and the
            // state leaves Stopping, so the modem is not disconnected mid-read.
            while (AppState.Recording.State == AppState.Recording.StateEnum.Stopping)
            {
                FenriVo.CommonClasses.DateMethods.Pause(1);
            }
        }
        else
        {
            AppState.Flags.WasRecordingWhenDisconnectIssued = false;
        }
        // Reached only after any running read has finished, because the wait loop exits only once
        // the state leaves Stopping.
        _modemObj.Disconnect();
    }
    /// <summary>
    /// Handlers for AppState.Recording events, which may fire off the UI thread. Each re-invokes
    /// itself on btnRecording's thread before touching the button.
    /// </summary>
    private void OnRecordingStarted()
    {
        if (btnRecording.InvokeRequired)
        {
            btnRecording.Invoke(new MethodInvoker(OnRecordingStarted));
            return;
        }
        btnRecording.Text = StringTable.GetString(-239314229);
        btnRecording.Image = null;
        btnRecording.Enabled = true;
    }
    /// <summary>
    /// While stopping, the button is disabled so a second click cannot toggle again before the
    /// worker completes. The record timer is also halted so no new read is scheduled.
    /// </summary>
    private void OnRecordingStopping()
    {
        if (btnRecording.InvokeRequired)
        {
            btnRecording.Invoke(new MethodInvoker(OnRecordingStopping));
            return;
        }
        btnRecording.Text = StringTable.GetString(-239314212);
        btnRecording.Enabled = false;
        btnRecording.Image = null;
        timerRecordData.Enabled = false;
    }
    /// <summary>
    /// Restores the idle button with its image and keeps the record timer off.
    /// </summary>
    private void OnRecordingStopped()
    {
        if (btnRecording.InvokeRequired)
        {
            btnRecording.Invoke(new MethodInvoker(OnRecordingStopped));
            return;
        }
        btnRecording.Text = "Recording";
        btnRecording.Image = ImageResources.GetBitmap05();
        btnRecording.Enabled = true;
        timerRecordData.Enabled = false;
    }
    /// <summary>
    /// True when no read is running on the worker.
    /// </summary>
    public bool IsIdle()
    {
        return !bwRecording.IsBusy;
    }
    /// <summary>
    /// Raised by the modem's ErrorRaised, possibly from the reading thread. The hidden error panel
    /// is shown with the latest error text, which replaces any earlier message.
    /// </summary>
    private void ShowErrorMessage(string s)
    {
        if (txtErrorMessage.InvokeRequired)
        {
            txtErrorMessage.Invoke(new dActions(delegate { ShowErrorMessage(s); }));
            return;
        }
        txtErrorMessage.Text = s;
        panelErrorInfo.Visible = true;
    }
    /// <summary>
    /// The string argument is unused; it exists only to match the modem's dResponseMessage events.
    /// The panel is shown when data is requested and hidden when data is received or an error
    /// occurs, so the marquee appears only during a request.
    /// </summary>
    private void ShowResetStatus(string s)
    {
        if (panelResetStatus.InvokeRequired)
        {
            panelResetStatus.Invoke(new dResponseMessage(ShowResetStatus), new object[] { s });
            return;
        }
        panelResetStatus.Visible = true;
    }
    private void HideResetStatus(string s)
    {
        if (panelResetStatus.InvokeRequired)
        {
            panelResetStatus.Invoke(new dResponseMessage(HideResetStatus), new object[] { s });
            return;
        }
        panelResetStatus.Visible = false;
    }
    /// <summary>
    /// Fills the status bar from DataReadingsPosted, which ReadingsToDataBaseAndDataSet raises
    /// after each stored reading.
    /// </summary>
    private void ShowReadings(int speed, DownStreamLineData stats)
    {
        txtSpeed.Text = speed.ToString();
        txtNoise.Text = stats.Noise.ToString();
        txtAttenuation.Text = stats.Attenuation.ToString();
    }

    #endregion

    #region Miscellanious Internal Methods

    /// <summary>
    /// Timer tick. The timer is stopped before the read so it cannot tick again mid-read; the
    /// worker's completion re-enables it.
    /// </summary>
    private void RecordData_Delay(object sender, EventArgs e)
    {
        timerRecordData.Enabled = false;
        StartBackgroundWorker();
    }
    /// <summary>
    /// Entry point for starting recording at an interval. The first read starts immediately rather
    /// than after one interval has passed.
    /// </summary>
    private void RecordData_DelayTimerRestart(int newInterval, string LogEntry)
    {
        // Waits until the modem reconnects before restarting the timer. On the UI thread Pause
        // keeps handling window messages, so the window stays live and the reset can complete.
        while(AppState.ADSL.State == AppState.ADSL.StateEnum.BeingReset)
        {
            FenriVo.CommonClasses.DateMethods.Pause(1);
        }
        if (_chartPanel.InvokeRequired)
        {
            _chartPanel.Invoke(new IntervalStartAction(RecordData_DelayTimerRestart), new object[] { newInterval, LogEntry });
        }
        else
        {
            // The timer is armed while the first read runs. If it ticks before that read
            // completes, StartBackgroundWorker skips the busy worker and the completion rearms the
            // timer.
            timerRecordData.Interval = newInterval;
            timerRecordData.Enabled = true;
            // Recording state is set to Started before the first read starts, so a completed read finds
            // recording Started and reschedules.
            AppState.Recording.State = AppState.Recording.StateEnum.Started;
            StartBackgroundWorker();
        }
    }
    /// <summary>
    /// Removes the check image from every interval item, so only the item that StartRecordingAt
    /// marks afterwards carries one.
    /// </summary>
    private void ClearRecording_MenuClick()
    {
        miSpeedCheck30S.Image = null;
        miSpeedCheck1M.Image = null;
        miSpeedCheck5M.Image = null;
        miSpeedCheck1H.Image = null;
        miSpeedCheck6H.Image = null;
        miSpeedCheck12H.Image = null;
        miSpeedCheck24H.Image = null;
    }
    /// <summary>
    /// Stores the action for RepeatLastRecordingAction, marks the chosen menu item, then arms the
    /// timer and starts the first read.
    /// </summary>
    private void StartRecordingAt(PendingAction action, ToolStripMenuItem item, int interval, string logEntry)
    {
        m_LastRecordingAction = action;
        ClearRecording_MenuClick();
        item.Image = ImageResources.GetBitmap14();
        RecordData_DelayTimerRestart(interval, logEntry);
    }
    /// <summary>
    /// Intervals are in milliseconds: 30 s gives 30000, 1 h gives 3600000, and 24 h gives 24 * 3600
    /// * 1000 = 86400000, all within the timer's int Interval. Each method passes itself as the
    /// action, so a replay repeats the same interval.
    /// </summary>
    private void SpeedCheck30S()
    {
        StartRecordingAt(SpeedCheck30S, miSpeedCheck30S, 30000, StringTable.GetString(-239314412));
    }
    private void SpeedCheck1M()
    {
        StartRecordingAt(SpeedCheck1M, miSpeedCheck1M, 60000, StringTable.GetString(-239314393));
    }
    private void SpeedCheck5M()
    {
        StartRecordingAt(SpeedCheck5M, miSpeedCheck5M, 300000, StringTable.GetString(-239314380));
    }
    private void SpeedCheck1H()
    {
        StartRecordingAt(SpeedCheck1H, miSpeedCheck1H, 3600000, StringTable.GetString(-239313980));
    }
    private void SpeedCheck6H()
    {
        StartRecordingAt(SpeedCheck6H, miSpeedCheck6H, 21600000, StringTable.GetString(-239313957));
    }
    private void SpeedCheck12H()
    {
        StartRecordingAt(SpeedCheck12H, miSpeedCheck12H, 43200000, StringTable.GetString(-239313943));
    }
    private void SpeedCheck24H()
    {
        StartRecordingAt(SpeedCheck24H, miSpeedCheck24H, 86400000, StringTable.GetString(-239313922));
    }

    #endregion

    #region Menu handlers

    /// <summary>
    /// The Recording button stops recording when it is Started and otherwise shows the interval
    /// menu (see ToggleRecording).
    /// </summary>
    private void RecordStatus_MenuClick(object sender, EventArgs e)
    {
        ToggleRecording();
    }
    private void miSpeedCheck30S_Click(object sender, EventArgs e)
    {
        SpeedCheck30S();
    }
    private void miSpeedCheck1M_Click(object sender, EventArgs e)
    {
        SpeedCheck1M();
    }
    private void miSpeedCheck5M_Click(object sender, EventArgs e)
    {
        SpeedCheck5M();
    }
    private void miSpeedCheck1H_Click(object sender, EventArgs e)
    {
        SpeedCheck1H();
    }
    private void miSpeedCheck6H_Click(object sender, EventArgs e)
    {
        SpeedCheck6H();
    }
    private void miSpeedCheck12H_Click(object sender, EventArgs e)
    {
        SpeedCheck12H();
    }
    private void miSpeedCheck24H_Click(object sender, EventArgs e)
    {
        SpeedCheck24H();
    }
    /// <summary>
    /// Opens the load-and-clear menu just below the Options button.
    /// </summary>
    private void OptionStatus_MenuClick(object sender, EventArgs e)
    {
        contextMenuStrip3.Show(btnOptions, 0, btnOptions.Height);
    }
    private void ClearLoad_MenuImages()
    {
        miLoadAll.Image = null;
        miLoadLast100.Image = null;
        miLoadNone.Image = null;
    }
    /// <summary>
    /// Fill replaces the table with every stored row, because the adapter clears before filling. If
    /// the message log is showing, the view switches to the chart so the loaded data is visible.
    /// </summary>
    private void miLoadAll_Click(object sender, EventArgs e)
    {
        ClearLoad_MenuImages();
        miLoadAll.Image = ImageResources.GetBitmap14();
        LineStatsTableAdapter.Fill(RecordDataObj.LineStats);
        RefreshChart();
        if (GetCurrentView() == ViewMode.MessageLog)
        {
            miViewChart_Click(sender, e);
        }
    }
    /// <summary>
    /// Loads the latest 100 rows through LoadRecordDataTable, which closes the application if the
    /// database read fails.
    /// </summary>
    private void miLoadLast100_Click(object sender, EventArgs e)
    {
        ClearLoad_MenuImages();
        miLoadLast100.Image = ImageResources.GetBitmap14();
        LoadRecordDataTable();
        if (GetCurrentView() == ViewMode.MessageLog)
        {
            miViewChart_Click(sender, e);
        }
    }
    /// <summary>
    /// Drops the loaded rows and shows only the placeholder row; the stored rows stay in the
    /// database.
    /// </summary>
    private void miLoadNone_Click(object sender, EventArgs e)
    {
        ClearLoad_MenuImages();
        miLoadNone.Image = ImageResources.GetBitmap14();
        DefaultTableLoad();
        if (GetCurrentView() == ViewMode.MessageLog)
        {
            miViewChart_Click(sender, e);
        }
    }
    private void ClearView_MenuImages()
    {
        miViewChart.Image = null;
        miViewLineStats.Image = null;
        miViewMessageLog.Image = null;
    }
    /// <summary>
    /// Opens the view menu just below the Chart button.
    /// </summary>
    private void SeeData_MenuClick(object sender, EventArgs e)
    {
        menuStrip2.Show(btnSeeData, 0, btnSeeData.Height);
    }
    private void miViewChart_Click(object sender, EventArgs e)
    {
        ClearView_MenuImages();
        miViewChart.Image = ImageResources.GetBitmap14();
        SetCurrentView(ViewMode.Chart);
    }
    private void miViewLineStats_Click(object sender, EventArgs e)
    {
        ClearView_MenuImages();
        miViewLineStats.Image = ImageResources.GetBitmap14();
        SetCurrentView(ViewMode.LineStats);
    }
    private void miViewMessageLog_Click(object sender, EventArgs e)
    {
        ClearView_MenuImages();
        miViewMessageLog.Image = ImageResources.GetBitmap14();
        SetCurrentView(ViewMode.MessageLog);
    }
    /// <summary>
    /// The Log button exports whichever view is current, not only the message log.
    /// </summary>
    private void Viewer_MenuClick(object sender, EventArgs e)
    {
        switch (GetCurrentView())
        {
            case ViewMode.Chart:
                _chartPanel.ExportChart();
                break;
            case ViewMode.LineStats:
                _lineStatsPanel.ExportLineStats();
                break;
            case ViewMode.MessageLog:
                _messageLogPanel.ExportMessages();
                break;
        }
    }
    /// <summary>
    /// After confirmation, deletes every stored row, empties the table and refreshes; the refresh
    /// adds back the placeholder row. If the delete throws, an error is shown and the loaded rows
    /// are left as they were.
    /// </summary>
    private void miClearLog_Click(object sender, EventArgs e)
    {
        if (Messages.Info_YesNo(StringTable.GetString(-239319919)) == DialogResult.Yes)
        {
            try
            {
                queriesTableAdaptor.LineStats_DeleteAll();
                RecordDataObj.LineStats.Clear();
                RefreshChart();
            }
            catch (Exception ex)
            {
                Messages.Error(StringTable.GetString(-239319874), ex.Message);
            }
        }
    }
    /// <summary>
    /// Deletes older rows in the database, then reloads the latest 100 through the load handler,
    /// which also marks that menu choice.
    /// </summary>
    private void miClearAllButLastNPoints_Click(object sender, EventArgs e)
    {
        if (Messages.Info_YesNo(StringTable.GetString(-239320000)) == DialogResult.Yes)
        {
            try
            {
                queriesTableAdaptor.LineStats_DeleteToLast100();
                miLoadLast100_Click(sender, e);
                RefreshChart();
            }
            catch (Exception ex)
            {
                Messages.Error(StringTable.GetString(-239319874), ex.Message);
            }
        }
    }
    /// <summary>
    /// One-shot countdown: disabling the timer first means the reset runs once per countdown. If a
    /// later reading still finds the line down, PotentialAutoResetMessageOrAction starts a new
    /// countdown.
    /// </summary>
    private void timerAutoResetCounter_Tick(object sender, EventArgs e)
    {
        timerAutoResetCounter.Enabled = false;
        AppAction.LogErrorAndPopUpRequest(StringTable.GetString(-239319947));
        _ADSLResetDriver.Reset();
    }

    #endregion
    
    #region Component Initializations and View Data functions

    /// <summary>
    /// Used at construction and by the load-100 menu. Any SqlCe error ends by closing the
    /// application; if the message contains the corruption text, a repair runs first.
    /// </summary>
    private void LoadRecordDataTable()
    {
        try
        {
            LineStatsTableAdapter.FillBy100(RecordDataObj.LineStats);
            RefreshChart();
        }
        catch (SqlCeException ex)
        {
            if (ex.Message.ToLower().Contains("file may have been corrupted"))
            {
                new ModemWatcher.Data.Utils().RepairDB();
                Messages.Info_OK("File may have been corrupted, repaired or recreated. " +
                    "This will repair the issue, changed options may have been reset. Application will restart automatically.");
            }
            else
            {
                Messages.Error("Error occured starting view", ex.Message);
            }
            AppAction.CloseApplication();
        }
    }
    /// <summary>
    /// Makes sure the table has at least one row before the chart redraws.
    /// </summary>
    private void RefreshChart()
    {
        FillRecordDataTable();
        _chartPanel.RefreshChart();
    }
    /// <summary>
    /// Re-entry through DefaultTableLoad is bounded. Once the placeholder row exists the count is
    /// 1, so the nested call goes straight to the chart refresh.
    /// </summary>
    private void FillRecordDataTable()
    {
        if (RecordDataObj.LineStats.Count == 0)
        { 
            DefaultTableLoad();
            RefreshChart();
        }
    }
    /// <summary>
    /// Clear, then add: afterwards the table holds exactly one StartData row dated now, with zero
    /// speed, noise and attenuation.
    /// </summary>
    private void DefaultTableLoad()
    {
        RecordDataObj.LineStats.Clear();
        // StartData marks the placeholder row with zero readings; a real reading replaces it in
        // ReadingsToDataBaseAndDataSet.
        RecordDataObj.LineStats.AddLineStatsRow(DateTime.Now, 0, 0, 0, Guid.NewGuid(), (int)LineData_DataTypeEnum.StartData);
        RefreshChart();
    }

    #endregion
    
    #region Long running recording process

    /// <summary>
    /// Only the Started and Stopped states act here.
    /// </summary>
    public void ToggleRecording()
    {
        if (AppState.Recording.State == AppState.Recording.StateEnum.Started)
        {
            // With no read running, the stop takes effect immediately.
            timerRecordData.Enabled = false;
            if (bwRecording.IsBusy)
            {
                // A running read is only asked to cancel; the state stays Stopping until
                // the worker completes and sets it to Stopped.
                bwRecording.CancelAsync();
                AppState.Recording.State = AppState.Recording.StateEnum.Stopping;
            }
            else AppState.Recording.State = AppState.Recording.StateEnum.Stopped;
        }
        else if (AppState.Recording.State == AppState.Recording.StateEnum.Stopped)
        {
            // Recording starts from a menu choice of interval; the Stopping state falls
            // through and does nothing.
            ShowRecordingMenu();
        }
    }
    /// <summary>
    /// Invoke moves the call onto the menu's thread when ToggleRecording is reached from another
    /// thread.
    /// </summary>
    private void ShowRecordingMenu()
    {
        if (menuStrip1.InvokeRequired)
        {
            menuStrip1.Invoke(new MethodInvoker(ShowRecordingMenu));
            return;
        }
        menuStrip1.Show(btnRecording, 0, btnRecording.Height);
    }
    /// <summary>
    /// The IsBusy check makes a second start during a running read do nothing. RecordingThread is
    /// set to Busy before the start and reset to NotBusy by the completion, or here if the start
    /// throws.
    /// </summary>
    private void StartBackgroundWorker()
    {
        try
        {
            if (!bwRecording.IsBusy)
            {
                AppState.RecordingThread.State = AppState.RecordingThread.StateEnum.Busy;
                bwRecording.RunWorkerAsync();
            }
        }
        catch (Exception e)
        {
            AppState.RecordingThread.State = AppState.RecordingThread.StateEnum.NotBusy;
            txtErrorMessage.Text = "Error Encountered Inside Recording Loop:\n" + e.Message + "\nStopping Recording at Read.";
            MessageLog.LogError("Error Encountered Inside Recording Loop:\n" + e.Message + "\nStopping Recording at Read.");
        }
    }
    /// <summary>
    /// On a modem error whose text reports the port down with auto reset while recording is
    /// Started, recording is stopped. The reset status is hidden for every error so the marquee
    /// does not stay visible.
    /// </summary>
    private void PrintToDisplayLabel(string s)
    {
        if (s.ToLower().Contains("adsl port down, auto reset") && AppState.Recording.State == AppState.Recording.StateEnum.Started) { AppAction.StopRecording(); }
        HideResetStatus(s);
    }

    #endregion
    
    #region Background worker functions

    /// <summary>
    /// Runs on a pool thread. The speed and line data go into fields that the completion reads, and
    /// a reachability probe decides whether ADSL is marked Up or Down.
    /// </summary>
    private void bwRecording_DoWork(object sender, DoWorkEventArgs e)
    {
        try
        {
            if (!bwRecording.CancellationPending)
            {
                m_CurrSpeed = _modemObj.GetSyncSpeed();
                m_DataStats = _modemObj.GetDownStreamLineData();
                AppState.ADSL.State = _modemObj.IPExists("1.1.1.1") ? AppState.ADSL.StateEnum.Up : AppState.ADSL.StateEnum.Down;
            }
            else
                e.Cancel = true;
        }
        catch (Exception ex)
        {
            // A failed read is handed to the completion, which reports it and stores no reading.
            e.Result = ex;
        }
        finally
        {
            // A cancel requested during the read still marks the result cancelled, so completion
            // sets recording to Stopped instead of storing the reading.
            if (bwRecording.CancellationPending)
                e.Cancel = true;
        }
    }
    /// <summary>
    /// Runs after every read. Cancelled is checked first because reading Result on a cancelled run
    /// throws. A pending application close takes priority over storing the reading. A read
    /// exception is rethrown into the catch, which reports it. On that path, and if storing fails,
    /// the timer is not rearmed, so no further read follows.
    /// </summary>
    private void bwRecording_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        try
        {
            AppState.RecordingThread.State = AppState.RecordingThread.StateEnum.NotBusy;
            if (e.Cancelled){ AppState.Recording.State = AppState.Recording.StateEnum.Stopped; }
            else if (AppState.App.State == AppState.App.StateEnum.TryingToClose){ AppAction.CloseApplication(); }
            else if (e.Result is Exception) { throw (Exception)e.Result; }
            else
            {
                ReadingsToDataBaseAndDataSet();
                PotentialAutoResetMessageOrAction();
                timerRecordData.Enabled = true;
            }
        }
        catch (Exception ex)
        {
            txtErrorMessage.Text = "Error Encountered Inside Recording Loop:\n" + ex.Message + "\nStopping Recording at Read.";
            MessageLog.LogError("Error Encountered Inside Recording Loop:\n" + ex.Message + "\nStopping Recording at Read.");
        }
    }

    /// <summary>
    /// Acts only when auto-reset is enabled. Down with no countdown starts one; for example, a
    /// 10-minute delay sets 10 * 1000 * 60 = 600000 ms. Down during a countdown only notifies. Up
    /// during a countdown cancels it. Up with no countdown does nothing.
    /// </summary>
    private void PotentialAutoResetMessageOrAction()
    {
        if (m_AutoResetEnabled)
        {
            if (AppState.ADSL.State == AppState.ADSL.StateEnum.Down && !timerAutoResetCounter.Enabled)
            {
                timerAutoResetCounter.Interval = m_ADSLStatus_Delay_min * 1000 * 60;
                timerAutoResetCounter.Enabled = true;
                AppAction.LogErrorAndPopUpRequest(m_Message_StartAutoReset + ModemWatcher.Properties.Settings.Default.ADSLAutoRestartPeriod_Min + m_Message_Minutes);
            }
            else if (AppState.ADSL.State == AppState.ADSL.StateEnum.Down && timerAutoResetCounter.Enabled)
            {
                AppAction.LogErrorAndPopUpRequest("Already waiting to perform initial ADSL Line Reset");
            }
            else if (AppState.ADSL.State == AppState.ADSL.StateEnum.Up && timerAutoResetCounter.Enabled)
            {
                AppAction.LogMessageAndPopUpRequest("Modem returned on-line, timer is being canceled");
                timerAutoResetCounter.Enabled = false;
            }
        }
    }
    /// <summary>
    /// The reading is written to the database first, then to the in-memory table. If row 0 is the
    /// placeholder, the table is emptied so the chart shows only real data. RefreshChart keeps the
    /// table non-empty, so row 0 exists here.
    /// </summary>
    private void ReadingsToDataBaseAndDataSet()
    {
        LineStatsTableAdapter.Insert(DateTime.Now, m_CurrSpeed, m_DataStats.Noise, m_DataStats.Attenuation, Guid.NewGuid(), (int)LineData_DataTypeEnum.RealData);
        if (RecordDataObj.LineStats[0].DataType == (int)LineData_DataTypeEnum.StartData) { RecordDataObj.LineStats.Clear(); }
        RecordDataObj.LineStats.AddLineStatsRow(DateTime.Now, m_CurrSpeed, m_DataStats.Noise, m_DataStats.Attenuation, Guid.NewGuid(), (int)LineData_DataTypeEnum.RealData);
        RefreshChart();
        AppAction.PostDataReadings(m_CurrSpeed, m_DataStats);
    }

    #endregion
}
