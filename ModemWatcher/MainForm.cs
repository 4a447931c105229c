/*
 * Hosts the main window. The constructor builds the designer controls, routes message logging
 * through MessageLog's event handlers and subscribes the form to five static AppAction events. It
 * then applies four saved user settings through startup, and only after that creates the five
 * child views, so code run from startup, or from any handler it triggers, still finds their fields
 * null. After startup, the minimised flag decides whether the window opens minimised. The form
 * also declares the user32 SendMessage and ReleaseCapture entry points for direct window-message
 * calls.
 */
using System;
using System.Windows.Forms;
using ModemWatcher.CommonClasses;
using FenriVo.Messaging;
using FenriVo.Updater;
using ModemWatcher.Data;
using ModemWatcher.Messaging;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ModemWatcher.Properties;
using ModemWatcher.ModemUserControls.ModemDial;

/// <summary>
/// Modem Watcher application main form.
/// </summary>
public sealed partial class MainForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Sends Msg to the window hWnd and waits for it to be handled; the int return is the window
    /// procedure's result.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
    /// <summary>
    /// Releases mouse capture from whichever window of the calling thread holds it; returns false
    /// on failure.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern bool ReleaseCapture();

    private System.ComponentModel.IContainer components;

    
    #region main UI
    private System.Windows.Forms.Panel panel_TitleBar;
    private System.Windows.Forms.Panel panel_Content;

    #region Title panel

    private System.Windows.Forms.Panel panel_FormMenu;
    private System.Windows.Forms.Panel panel_BlockStatus;
    private System.Windows.Forms.Panel panel_ToolMenu;

    private System.Windows.Forms.Label lblStatus;

    private System.Windows.Forms.Panel panel_StatusPadLeft;
    private System.Windows.Forms.Panel panel_StatusPadRight;

    // Togglebuttons for child forms
    private System.Windows.Forms.Panel panel_ModemStatusButton;
    private System.Windows.Forms.Label lbl_ModemStatusButton;
    private System.Windows.Forms.Panel panel_PerfStatsButton;
    private System.Windows.Forms.Label lbl_PerfStatsButton;
    private System.Windows.Forms.Panel panel_EventLogButton;
    private System.Windows.Forms.Label lbl_EventLogButton;
    private System.Windows.Forms.Panel panel_WebBrowserButton;
    private System.Windows.Forms.Label lbl_WebBrowserButton;

    private System.Windows.Forms.Panel panel_CloseButton;
    private System.Windows.Forms.Label lbl_CloseButton;
    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.PictureBox pictureBox1;

    private Burkovsky.Controls.ActionListProviderBasic actionListProviderBasic1;

    #endregion TitlePanel
    #endregion Main UI

    // Child views
    private LineStatsForm View_LineStats;
    private ModemSettingsForm View_Settings;
    private ModemTelnetPanel View_Telnet;
    private BrowserPanel View_WebPage;
    private AboutPanel View_About;


    /// <summary>
    /// First-in, first-out store of message strings, created with the form before the constructor
    /// body runs.
    /// </summary>
    Queue<string> _TempMessages = new Queue<string>();

    /// <summary>
    /// Created at field initialisation, before the constructor body and its event subscriptions.
    /// </summary>
    UpdateRoutine updater = new UpdateRoutine();

    /// <summary>
    /// Like last_minimised, run, minimised and exiting, this flag has no initialiser and starts
    /// false.
    /// </summary>
    bool first_update; 

    bool processing_update = false; // readability

    // Persistant tray icon
    private NotifyIcon trayIcon;

    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem minimiseToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;

    private Burkovsky.Controls.Action action2;
    private Burkovsky.Controls.Action action1;

    bool last_minimised;

    bool run;
    bool minimised;
    bool exiting;

    private Burkovsky.Controls.Action action3;
    private Burkovsky.Controls.Action action4;

    private ToolStripMenuItem ResetLinkToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator2;

    private Timer tmrMessages;
    private ToolStripSeparator toolStripSeparator1;

    private Burkovsky.Controls.Action action5;
    private ToolStripMenuItem visitNewWebsiteToolStripMenuItem;
    private Timer tmrStatusColour;
    private Burkovsky.Controls.Action action6;

    private ToolStripMenuItem runOnStartupToolStripMenuItem;

    private ToolStripSeparator toolStripSeparator3;
    private Burkovsky.Controls.Action action7;
    private ToolStripMenuItem onMonitoringIssuesToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator4;

    private System.Windows.Forms.Timer communicationTimer;
    private System.Windows.Forms.Timer refreshTimer;
    private ToolStripMenuItem minimiseToolbarOnCloseToolStripMenuItem;

    private Burkovsky.Controls.Action action8;



    public MainForm()
    {
        // Initungiomponnet control labels etc
        InitializeComponent();

        // delegate message logging to event (serialisation)
        MessageLog.BindEventHandlers();

        // Static events keep a reference to this form for as long as these handlers stay
        // subscribed.
        AppAction.CloseApplicationRequested += new dAppAction(MainForm_CloseApplicationRequested);
        // startup serves both as this settings-changed handler and as the first call below, so a
        // settings change reruns it with the new values.
        AppAction.UpdateSettings_AppSettingsChanged += new dUpdateSettings_AppSettingsChanged(startup);
        AppAction.CheckForUpdatesRequested += new FenriVo.Updater.dUpdateRequest(AppAction_CheckForUpdatesRequested);
        AppAction.PopUpMessageRequested += new dStdOneMessReturnedEvent(AppAction_PopUpMessageRequested);
        AppAction.DataReadingsPosted += new dDataReadings(AppAction_DataReadingsPosted);

        // Go on to perfoorm start up and pick up where we left off
        bool _minimisesToTray = ModemWatcher.Properties.Settings.Default.MinimiseToTray;
        bool _minOnClose = ModemWatcher.Properties.Settings.Default.MinimiseOnClose;                
        bool _minOnRun = ModemWatcher.Properties.Settings.Default.MinimiseOnRun;                
        bool _minAtStart = ModemWatcher.Properties.Settings.Default.RunAtStartup;                

        // Order matters: MinimiseToTray, MinimiseOnClose, MinimiseOnRun, then RunAtStartup,
        // matching startup's four bool parameters.
        startup(_minimisesToTray, _minOnClose, _minOnRun, _minAtStart);

        // minimised starts false, so at this point only code reached from startup can have set it.
        if (minimised) this.WindowState = FormWindowState.Minimized;


        // Views are created after startup has returned, so startup runs while these five fields
        // are still null.
        View_LineStats = new LineStatsForm();
        View_Telnet = new ModemTelnetPanel();
        View_Settings = new ModemSettingsForm();
        View_WebPage = new BrowserPanel();
        View_About = new AboutPanel();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // components is null when no designer-managed component was registered; child controls are
        // disposed by the base class regardless.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
