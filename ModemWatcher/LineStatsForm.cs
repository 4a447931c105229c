/*
 * Builds the line statistics control. It creates the modem connection and the reset driver from
 * saved settings and subscribes the handlers to application-wide and modem events. It then places
 * the chart, line statistics and message log panels over one shared dataset, loads the latest rows
 * and shows the chart. Recording itself is driven by the handlers once an interval is chosen.
 */
using System;
using System.Windows.Forms;
using FenriVo.Telnet;
using ModemWatcher.Data;
using ModemWatcher.CommonClasses;
using ModemWatcher.Messaging;

public sealed partial class LineStatsForm : BaseUserControl
{
    #region Constructor and privately declared member variables

    /// <summary>
    /// Auto-reset delay in minutes, converted to milliseconds when a countdown starts.
    /// </summary>
    private int m_ADSLStatus_Delay_min;
    private bool m_AutoResetEnabled;
    private Telnet_Zyxel_P_660HW_T _modemObj;
    private ADSLReset _ADSLResetDriver;
    /// <summary>
    /// Null until an interval is chosen; replayed when recording is requested again.
    /// </summary>
    private PendingAction m_LastRecordingAction;
    /// <summary>
    /// Written by the background read and read by its completion, which runs only after the read
    /// finishes.
    /// </summary>
    private DownStreamLineData m_DataStats;
    private int m_CurrSpeed;
    private LineStatsPanel _lineStatsPanel;
    private ChartPanel _chartPanel;
    private MessageLogPanel _messageLogPanel;
    /// <summary>
    /// Current view; the export button and the load menus consult it.
    /// </summary>
    private ViewMode m_CurrentView;
    private string m_StrRecordingIsOn;
    private string m_StrRecordingIsOff;

    public LineStatsForm()
    {
        _modemObj = new Telnet_Zyxel_P_660HW_T(ModemWatcher.Properties.Settings.Default.Modem_TCPIP, ModemWatcher.Properties.Settings.Default.Modem_Port, ModemWatcher.Properties.Settings.Default.Modem_PW);
        // Uses the same settings as the modem connection; both receive login changes through the
        // UpdateSettings subscriptions below.
        _ADSLResetDriver = new ADSLReset(ADSLReset.ResetOriginEnum.Auto, ModemWatcher.Properties.Settings.Default.Modem_TCPIP, ModemWatcher.Properties.Settings.Default.Modem_Port, ModemWatcher.Properties.Settings.Default.Modem_PW);
        m_StrRecordingIsOn = "Recording is on, press pause to suspend read operation to the modem after next read";
        m_StrRecordingIsOff = "Recording is off, press record to start read operation";
        // this call is required by the designer
        InitializeComponent();
        // The reading thread shows these hidden controls; their windows are made here, on the
        // form's thread, as Mono's InvokeRequired is false for a control with no window yet.
        IntPtr window = panelResetStatus.Handle;
        window = txtErrorMessage.Handle;
        // These are application-wide events, so a handler runs on whichever thread raises the
        // event.
        AppState.Recording.Started += new AppState.dAppState_VoidVoid(OnRecordingStarted);
        AppState.Recording.Stopping += new AppState.dAppState_VoidVoid(OnRecordingStopping);
        AppState.Recording.Stopped += new AppState.dAppState_VoidVoid(OnRecordingStopped);
        AppAction.StopRecordingRequested += new dAppAction(OnStopRecordingRequested);
        AppAction.StartRecordingRequested += new dAppAction(RepeatLastRecordingAction);
        AppAction.DataReadingsPosted += new dDataReadings(ShowReadings);
        AppAction.ADSLResetIntervalChanged += new dAppAction(UpdateAutoResetInterval);
        AppAction.DisconnectRecordingObjectRequested += new dActions(DisconnectRecordingObject);
        AppAction.UpdateSettings_LoginDetailsChanged += new dUpdateSettings_LoginDetailsChanged(_modemObj.Update_ConnectionProperties);
        AppAction.UpdateSettings_LoginDetailsChanged += new dUpdateSettings_LoginDetailsChanged(_ADSLResetDriver.Update_ConnectionProperties);
        AppAction.UpdateSettings_ADSLAutoRestartChanged += new dUpdateSettings_ADSLAutoRestartChanged(UpdateAutoResetSettings);
        _modemObj.ErrorRaised += new dResponseMessage(PrintToDisplayLabel);
        _modemObj.ErrorRaised += new dResponseMessage(ShowErrorMessage);
        _modemObj.ErrorRaised += new dResponseMessage(MessageLog.LogError);
        _modemObj.Data_Requesting += new dResponseMessage(ShowResetStatus);
        _modemObj.Data_Received += new dResponseMessage(HideResetStatus);
        _modemObj.Connected += new dResponseMessage(Modem_Connected);
        _modemObj.Disconnected += new dResponseMessage(Modem_Disconnected);
        UpdateAutoResetSettings(ModemWatcher.Properties.Settings.Default.UseADSLAutoRestart, ModemWatcher.Properties.Settings.Default.ADSLAutoRestartPeriod_Min);
        // The panels are created after InitializeComponent because they take RecordDataObj, which
        // it constructs. LoadRecordDataTable must follow them, because its chart refresh uses
        // _chartPanel.
        _chartPanel = new ChartPanel(RecordDataObj);
        panelMainPanel.Controls.Add(_chartPanel);
        _lineStatsPanel = new LineStatsPanel(RecordDataObj);
        panelMainPanel.Controls.Add(_lineStatsPanel);
        _messageLogPanel = new MessageLogPanel();
        panelMainPanel.Controls.Add(_messageLogPanel);
        LoadRecordDataTable();
        SetCurrentView(ViewMode.Chart);
    }
    #endregion
}
