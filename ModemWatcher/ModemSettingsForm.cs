/*
 * Loads modem login, ADSL auto-restart, window behaviour, update and proxy options from
 * application settings into this panel's controls, and stores them again when OK is pressed.
 * LoadSettings fills the controls. SaveSettings writes them back, pushes each group to the running
 * application through AppAction, and routes the proxy through the updater. Validating handlers put
 * errors on each group box in errorProvider1 and set the shared _Ok flag, and cmdOK_Click saves
 * only when that flag and every group's error are clear. The modem connection test logs in over
 * telnet on a background worker and reports back through ShowWorkerMessage, which marshals to the
 * UI thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Net;
using FenriVo.Telnet;
using FenriVo.Updater;
using Extensions;
using ModemWatcher.CommonClasses;
using ModemWatcher.Messaging;
using Properties = ModemWatcher.Properties;
using static ModemWatcher.Messaging.StaticMessages;

/// <summary>
/// Hosted as a user control inside a larger window; the panel itself offers only OK, so edits stay
/// in the controls until LoadSettings is called again.
/// </summary>
public sealed class ModemSettingsForm : BaseUserControl
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox grpModem;
    private System.Windows.Forms.Label lblTCPAddress;
    private System.Windows.Forms.TextBox txtPassword;
    private System.Windows.Forms.Label lblPassword;
    private System.Windows.Forms.TextBox txtTCPAddress;
    private System.Windows.Forms.GroupBox grpADSL;
    private System.Windows.Forms.Label lblMinutes;
    private System.Windows.Forms.GroupBox grpProxy;
    private System.Windows.Forms.Label lblProxyType;
    private System.Windows.Forms.TextBox txtProxyType;
    private System.Windows.Forms.Button cmdTest;
    private System.Windows.Forms.Label lblProxyPort;
    private System.Windows.Forms.TextBox txtProxyPort;
    private System.Windows.Forms.Label lblAddress;
    private System.Windows.Forms.TextBox txtAddress;
    private System.Windows.Forms.CheckBox chkProxy;
    private System.Windows.Forms.GroupBox grpApplication;
    private System.Windows.Forms.CheckBox chkStartup;
    private System.Windows.Forms.Label lblStartup;
    private System.Windows.Forms.CheckBox chkCheckUpdates;
    private System.Windows.Forms.Label lblMinimise;
    private System.Windows.Forms.CheckBox chkTray;
    private System.Windows.Forms.CheckBox chkClose;
    private System.Windows.Forms.CheckBox chkMin;
    private System.Windows.Forms.Button cmdOK;
    private System.Windows.Forms.Button cmdTestConnection;
    private System.Windows.Forms.Label lblPort;
    private System.ComponentModel.BackgroundWorker bgwTestConnection;
    private System.Windows.Forms.ProgressBar prgTestConnection;
    private System.Windows.Forms.CheckBox chkADSL;
    private System.Windows.Forms.MaskedTextBox txtADSLPeriod;
    private System.Windows.Forms.MaskedTextBox txtPort;
    private System.Windows.Forms.ErrorProvider errorProvider1;
    private System.Windows.Forms.Button cmdCheckForUpdates;
    private System.Windows.Forms.TextBox txtModemType;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Label lblModemType;
    private System.Windows.Forms.GroupBox grpModemModel;
    private System.Windows.Forms.ComboBox cboType;

    /// <summary>
    /// Replaced by a new client on every connection test and used only on the worker thread inside
    /// bgwTestConnection_DoWork.
    /// </summary>
    Telnet_Zyxel_P_660HW_T _telnet;
    /// <summary>
    /// Supplies the stored proxy, saves it and loads the launcher XML; its Error and ErrorMessage
    /// are read after each call in SaveSettings.
    /// </summary>
    UpdaterManager _updater = new UpdaterManager();
    /// <summary>
    /// Shared validity flag written by every Validating handler and by chkProxy_Click; the handler
    /// that ran last decides its value, which is why cmdOK_Click also checks each group's error
    /// text.
    /// </summary>
    bool _Ok = true;

    public ModemSettingsForm()
    {
        InitializeComponent();

        // Items are added in InitializeComponent, so selecting index 0 must come after it.
        cboType.SelectedIndex = 0;
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// 
    protected override void Dispose(bool disposing)
    {
        // The error provider and tooltip are owned by components and are released with it.
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls, group boxes and event wiring; layout stays suspended while children are
    /// added and is resumed at the end. Every control name, caption and font name comes from
    /// StringTable.GetString. The progress bar and the test button share one location and size, so
    /// showing the bar during a test fills the button's spot.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.bgwTestConnection = new System.ComponentModel.BackgroundWorker();
        this.cmdOK = new System.Windows.Forms.Button();
        this.grpApplication = new System.Windows.Forms.GroupBox();
        this.chkStartup = new System.Windows.Forms.CheckBox();
        this.lblStartup = new System.Windows.Forms.Label();
        this.lblMinimise = new System.Windows.Forms.Label();
        this.chkTray = new System.Windows.Forms.CheckBox();
        this.chkClose = new System.Windows.Forms.CheckBox();
        this.chkMin = new System.Windows.Forms.CheckBox();
        this.grpProxy = new System.Windows.Forms.GroupBox();
        this.cmdCheckForUpdates = new System.Windows.Forms.Button();
        this.lblProxyType = new System.Windows.Forms.Label();
        this.txtProxyType = new System.Windows.Forms.TextBox();
        this.cmdTest = new System.Windows.Forms.Button();
        this.lblProxyPort = new System.Windows.Forms.Label();
        this.chkCheckUpdates = new System.Windows.Forms.CheckBox();
        this.txtProxyPort = new System.Windows.Forms.TextBox();
        this.lblAddress = new System.Windows.Forms.Label();
        this.txtAddress = new System.Windows.Forms.TextBox();
        this.chkProxy = new System.Windows.Forms.CheckBox();
        this.grpADSL = new System.Windows.Forms.GroupBox();
        this.txtADSLPeriod = new System.Windows.Forms.MaskedTextBox();
        this.chkADSL = new System.Windows.Forms.CheckBox();
        this.lblMinutes = new System.Windows.Forms.Label();
        this.grpModem = new System.Windows.Forms.GroupBox();
        this.txtModemType = new System.Windows.Forms.TextBox();
        this.lblModemType = new System.Windows.Forms.Label();
        this.txtPort = new System.Windows.Forms.MaskedTextBox();
        this.prgTestConnection = new System.Windows.Forms.ProgressBar();
        this.lblPort = new System.Windows.Forms.Label();
        this.cmdTestConnection = new System.Windows.Forms.Button();
        this.txtPassword = new System.Windows.Forms.TextBox();
        this.lblPassword = new System.Windows.Forms.Label();
        this.txtTCPAddress = new System.Windows.Forms.TextBox();
        this.lblTCPAddress = new System.Windows.Forms.Label();
        this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.grpModemModel = new System.Windows.Forms.GroupBox();
        this.cboType = new System.Windows.Forms.ComboBox();
        this.grpApplication.SuspendLayout();
        this.grpProxy.SuspendLayout();
        this.grpADSL.SuspendLayout();
        this.grpModem.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
        this.grpModemModel.SuspendLayout();
        this.SuspendLayout();
        // 
        // bgwTestConnection
        // 
        this.bgwTestConnection.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwTestConnection_DoWork);
        this.bgwTestConnection.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwTestConnection_RunWorkerCompleted);
        // 
        // cmdOK
        // 
        this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.cmdOK.Location = new System.Drawing.Point(462, 526);
        this.cmdOK.Name = StringTable.GetString(-239320996);
        this.cmdOK.Size = new System.Drawing.Size(75, 23);
        this.cmdOK.TabIndex = 4;
        this.cmdOK.Text = StringTable.GetString(-239319602);
        this.cmdOK.UseVisualStyleBackColor = true;
        this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
        // 
        // grpApplication
        // 
        this.grpApplication.Controls.Add(this.chkStartup);
        this.grpApplication.Controls.Add(this.lblStartup);
        this.grpApplication.Controls.Add(this.lblMinimise);
        this.grpApplication.Controls.Add(this.chkTray);
        this.grpApplication.Controls.Add(this.chkClose);
        this.grpApplication.Controls.Add(this.chkMin);
        this.grpApplication.Location = new System.Drawing.Point(0, 234);
        this.grpApplication.Name = StringTable.GetString(-239320981);
        this.grpApplication.Size = new System.Drawing.Size(537, 118);
        this.grpApplication.TabIndex = 2;
        this.grpApplication.TabStop = false;
        this.grpApplication.Text = StringTable.GetString(-239321075);
        // 
        // chkStartup
        // 
        this.chkStartup.AutoSize = true;
        this.chkStartup.Location = new System.Drawing.Point(186, 40);
        this.chkStartup.Name = StringTable.GetString(-239321066);
        this.chkStartup.Size = new System.Drawing.Size(95, 17);
        this.chkStartup.TabIndex = 3;
        this.chkStartup.Text = StringTable.GetString(-239321027);
        this.chkStartup.UseVisualStyleBackColor = true;
        // 
        // lblStartup
        // 
        this.lblStartup.BackColor = System.Drawing.Color.Transparent;
        this.lblStartup.Font = new System.Drawing.Font(StringTable.GetString(-239315748), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblStartup.ForeColor = System.Drawing.Color.Black;
        this.lblStartup.Location = new System.Drawing.Point(172, 16);
        this.lblStartup.Name = StringTable.GetString(-239320632);
        this.lblStartup.Size = new System.Drawing.Size(137, 21);
        this.lblStartup.TabIndex = 0;
        this.lblStartup.Text = StringTable.GetString(-239320609);
        this.lblStartup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblMinimise
        // 
        this.lblMinimise.BackColor = System.Drawing.Color.Transparent;
        this.lblMinimise.Font = new System.Drawing.Font(StringTable.GetString(-239315748), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblMinimise.ForeColor = System.Drawing.Color.Black;
        this.lblMinimise.Location = new System.Drawing.Point(11, 16);
        this.lblMinimise.Name = StringTable.GetString(-239320598);
        this.lblMinimise.Size = new System.Drawing.Size(85, 21);
        this.lblMinimise.TabIndex = 0;
        this.lblMinimise.Text = StringTable.GetString(-239320583);
        this.lblMinimise.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // chkTray
        // 
        this.chkTray.AutoSize = true;
        this.chkTray.Location = new System.Drawing.Point(28, 40);
        this.chkTray.Name = StringTable.GetString(-239320693);
        this.chkTray.Size = new System.Drawing.Size(102, 17);
        this.chkTray.TabIndex = 0;
        this.chkTray.Text = StringTable.GetString(-239320688);
        this.chkTray.UseVisualStyleBackColor = true;
        // 
        // chkClose
        // 
        this.chkClose.AutoSize = true;
        this.chkClose.Location = new System.Drawing.Point(28, 63);
        this.chkClose.Name = StringTable.GetString(-239320647);
        this.chkClose.Size = new System.Drawing.Size(110, 17);
        this.chkClose.TabIndex = 1;
        this.chkClose.Text = StringTable.GetString(-239320767);
        this.chkClose.UseVisualStyleBackColor = true;
        // 
        // chkMin
        // 
        this.chkMin.AutoSize = true;
        this.chkMin.Location = new System.Drawing.Point(28, 86);
        this.chkMin.Name = StringTable.GetString(-239320727);
        this.chkMin.Size = new System.Drawing.Size(104, 17);
        this.chkMin.TabIndex = 2;
        this.chkMin.Text = StringTable.GetString(-239320713);
        this.chkMin.UseVisualStyleBackColor = true;
        // 
        // grpProxy
        // 
        this.grpProxy.Controls.Add(this.cmdCheckForUpdates);
        this.grpProxy.Controls.Add(this.lblProxyType);
        this.grpProxy.Controls.Add(this.txtProxyType);
        this.grpProxy.Controls.Add(this.cmdTest);
        this.grpProxy.Controls.Add(this.lblProxyPort);
        this.grpProxy.Controls.Add(this.chkCheckUpdates);
        this.grpProxy.Controls.Add(this.txtProxyPort);
        this.grpProxy.Controls.Add(this.lblAddress);
        this.grpProxy.Controls.Add(this.txtAddress);
        this.grpProxy.Controls.Add(this.chkProxy);
        this.grpProxy.Location = new System.Drawing.Point(0, 358);
        this.grpProxy.Name = StringTable.GetString(-239320803);
        this.grpProxy.Size = new System.Drawing.Size(537, 155);
        this.grpProxy.TabIndex = 3;
        this.grpProxy.TabStop = false;
        this.grpProxy.Text = StringTable.GetString(-239320789);
        // 
        // cmdCheckForUpdates
        // 
        this.cmdCheckForUpdates.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.cmdCheckForUpdates.Location = new System.Drawing.Point(203, 21);
        this.cmdCheckForUpdates.Name = StringTable.GetString(-239320369);
        this.cmdCheckForUpdates.Size = new System.Drawing.Size(75, 23);
        this.cmdCheckForUpdates.TabIndex = 39;
        this.cmdCheckForUpdates.Text = StringTable.GetString(-239320361);
        this.cmdCheckForUpdates.UseVisualStyleBackColor = true;
        this.cmdCheckForUpdates.Click += new System.EventHandler(this.cmdCheckForUpdates_Click);
        // 
        // lblProxyType
        // 
        this.lblProxyType.AutoSize = true;
        this.lblProxyType.Location = new System.Drawing.Point(11, 97);
        this.lblProxyType.Name = StringTable.GetString(-239320345);
        this.lblProxyType.Size = new System.Drawing.Size(31, 13);
        this.lblProxyType.TabIndex = 35;
        this.lblProxyType.Text = StringTable.GetString(-239320326);
        // 
        // txtProxyType
        // 
        this.txtProxyType.BackColor = System.Drawing.Color.LightGray;
        this.txtProxyType.Font = new System.Drawing.Font(StringTable.GetString(-239315748), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtProxyType.ForeColor = System.Drawing.Color.Black;
        this.txtProxyType.Location = new System.Drawing.Point(14, 113);
        this.txtProxyType.Name = StringTable.GetString(-239320433);
        this.txtProxyType.Size = new System.Drawing.Size(56, 22);
        this.txtProxyType.TabIndex = 3;
        this.txtProxyType.Validating += new System.ComponentModel.CancelEventHandler(this.txtProxyType_Validating);
        // 
        // cmdTest
        // 
        this.cmdTest.Location = new System.Drawing.Point(14, 71);
        this.cmdTest.Name = StringTable.GetString(-239320421);
        this.cmdTest.Size = new System.Drawing.Size(264, 23);
        this.cmdTest.TabIndex = 2;
        this.cmdTest.Text = StringTable.GetString(-239320386);
        this.cmdTest.UseVisualStyleBackColor = true;
        this.cmdTest.Click += new System.EventHandler(this.cmdTest_Click);
        // 
        // lblProxyPort
        // 
        this.lblProxyPort.AutoSize = true;
        this.lblProxyPort.Location = new System.Drawing.Point(224, 97);
        this.lblProxyPort.Name = StringTable.GetString(-239319413);
        this.lblProxyPort.Size = new System.Drawing.Size(26, 13);
        this.lblProxyPort.TabIndex = 38;
        this.lblProxyPort.Text = StringTable.GetString(-239320485);
        // 
        // chkCheckUpdates
        // 
        this.chkCheckUpdates.AutoSize = true;
        this.chkCheckUpdates.Location = new System.Drawing.Point(14, 25);
        this.chkCheckUpdates.Name = StringTable.GetString(-239320468);
        this.chkCheckUpdates.Size = new System.Drawing.Size(167, 17);
        this.chkCheckUpdates.TabIndex = 0;
        this.chkCheckUpdates.Text = StringTable.GetString(-239320460);
        this.chkCheckUpdates.UseVisualStyleBackColor = true;
        // 
        // txtProxyPort
        // 
        this.txtProxyPort.BackColor = System.Drawing.Color.LightGray;
        this.txtProxyPort.Font = new System.Drawing.Font(StringTable.GetString(-239315748), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtProxyPort.ForeColor = System.Drawing.Color.Black;
        this.txtProxyPort.Location = new System.Drawing.Point(227, 113);
        this.txtProxyPort.Name = StringTable.GetString(-239320559);
        this.txtProxyPort.Size = new System.Drawing.Size(51, 22);
        this.txtProxyPort.TabIndex = 5;
        this.txtProxyPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtProxyPort_Validating);
        // 
        // lblAddress
        // 
        this.lblAddress.AutoSize = true;
        this.lblAddress.Location = new System.Drawing.Point(73, 97);
        this.lblAddress.Name = StringTable.GetString(-239320541);
        this.lblAddress.Size = new System.Drawing.Size(45, 13);
        this.lblAddress.TabIndex = 36;
        this.lblAddress.Text = StringTable.GetString(-239320522);
        // 
        // txtAddress
        // 
        this.txtAddress.BackColor = System.Drawing.Color.LightGray;
        this.txtAddress.Font = new System.Drawing.Font(StringTable.GetString(-239315748), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtAddress.ForeColor = System.Drawing.Color.Black;
        this.txtAddress.Location = new System.Drawing.Point(76, 113);
        this.txtAddress.Name = StringTable.GetString(-239320124);
        this.txtAddress.Size = new System.Drawing.Size(145, 22);
        this.txtAddress.TabIndex = 4;
        this.txtAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtAddress_Validating);
        // 
        // chkProxy
        // 
        this.chkProxy.AutoSize = true;
        this.chkProxy.Location = new System.Drawing.Point(14, 48);
        this.chkProxy.Name = StringTable.GetString(-239320106);
        this.chkProxy.Size = new System.Drawing.Size(74, 17);
        this.chkProxy.TabIndex = 1;
        this.chkProxy.Text = StringTable.GetString(-239320095);
        this.chkProxy.UseVisualStyleBackColor = true;
        this.chkProxy.Click += new System.EventHandler(this.chkProxy_Click);
        // 
        // grpADSL
        // 
        this.grpADSL.Controls.Add(this.txtADSLPeriod);
        this.grpADSL.Controls.Add(this.chkADSL);
        this.grpADSL.Controls.Add(this.lblMinutes);
        this.grpADSL.Location = new System.Drawing.Point(0, 175);
        this.grpADSL.Name = StringTable.GetString(-239320079);
        this.grpADSL.Size = new System.Drawing.Size(537, 53);
        this.grpADSL.TabIndex = 1;
        this.grpADSL.TabStop = false;
        this.grpADSL.Text = StringTable.GetString(-239320165);
        // 
        // txtADSLPeriod
        // 
        this.txtADSLPeriod.BackColor = System.Drawing.Color.LightGray;
        this.txtADSLPeriod.Font = new System.Drawing.Font(StringTable.GetString(-239315748), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtADSLPeriod.ForeColor = System.Drawing.Color.Black;
        this.txtADSLPeriod.HidePromptOnLeave = true;
        this.txtADSLPeriod.Location = new System.Drawing.Point(353, 22);
        this.txtADSLPeriod.Name = StringTable.GetString(-239320139);
        this.txtADSLPeriod.PromptChar = '-';
        this.txtADSLPeriod.Size = new System.Drawing.Size(33, 22);
        this.txtADSLPeriod.TabIndex = 20;
        this.txtADSLPeriod.Validating += new System.ComponentModel.CancelEventHandler(this.txtADSLPeriod_Validating);
        // 
        // chkADSL
        // 
        this.chkADSL.AutoSize = true;
        this.chkADSL.Location = new System.Drawing.Point(28, 26);
        this.chkADSL.Name = StringTable.GetString(-239320228);
        this.chkADSL.Size = new System.Drawing.Size(332, 17);
        this.chkADSL.TabIndex = 19;
        this.chkADSL.Text = StringTable.GetString(-239320220);
        this.chkADSL.UseVisualStyleBackColor = true;
        // 
        // lblMinutes
        // 
        this.lblMinutes.AutoSize = true;
        this.lblMinutes.Location = new System.Drawing.Point(392, 26);
        this.lblMinutes.Name = StringTable.GetString(-239319471);
        this.lblMinutes.Size = new System.Drawing.Size(46, 13);
        this.lblMinutes.TabIndex = 18;
        this.lblMinutes.Text = StringTable.GetString(-239320258);
        // 
        // grpModem
        // 
        this.grpModem.Controls.Add(this.txtModemType);
        this.grpModem.Controls.Add(this.lblModemType);
        this.grpModem.Controls.Add(this.txtPort);
        this.grpModem.Controls.Add(this.prgTestConnection);
        this.grpModem.Controls.Add(this.lblPort);
        this.grpModem.Controls.Add(this.cmdTestConnection);
        this.grpModem.Controls.Add(this.txtPassword);
        this.grpModem.Controls.Add(this.lblPassword);
        this.grpModem.Controls.Add(this.txtTCPAddress);
        this.grpModem.Controls.Add(this.lblTCPAddress);
        this.grpModem.Location = new System.Drawing.Point(0, 89);
        this.grpModem.Name = StringTable.GetString(-239317809);
        this.grpModem.Size = new System.Drawing.Size(537, 80);
        this.grpModem.TabIndex = 0;
        this.grpModem.TabStop = false;
        this.grpModem.Text = StringTable.GetString(-239317808);
        // 
        // txtModemType
        // 
        this.txtModemType.BackColor = System.Drawing.Color.Gray;
        this.txtModemType.Font = new System.Drawing.Font(StringTable.GetString(-239315748), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtModemType.ForeColor = System.Drawing.Color.Black;
        this.txtModemType.Location = new System.Drawing.Point(98, 47);
        this.txtModemType.MaxLength = 30;
        this.txtModemType.Name = StringTable.GetString(-239317764);
        this.txtModemType.ReadOnly = true;
        this.txtModemType.Size = new System.Drawing.Size(109, 22);
        this.txtModemType.TabIndex = 1;
        this.toolTip1.SetToolTip(this.txtModemType, StringTable.GetString(-239317875));
        // 
        // lblModemType
        // 
        this.lblModemType.AutoSize = true;
        this.lblModemType.Location = new System.Drawing.Point(11, 52);
        this.lblModemType.Name = StringTable.GetString(-239317845);
        this.lblModemType.Size = new System.Drawing.Size(58, 13);
        this.lblModemType.TabIndex = 18;
        this.lblModemType.Text = StringTable.GetString(-239317833);
        // 
        // txtPort
        // 
        this.txtPort.BackColor = System.Drawing.Color.LightGray;
        this.txtPort.Font = new System.Drawing.Font(StringTable.GetString(-239315748), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtPort.ForeColor = System.Drawing.Color.Black;
        this.txtPort.HidePromptOnLeave = true;
        this.txtPort.Location = new System.Drawing.Point(277, 19);
        this.txtPort.Name = StringTable.GetString(-239317926);
        this.txtPort.PromptChar = '-';
        this.txtPort.Size = new System.Drawing.Size(50, 22);
        this.txtPort.TabIndex = 2;
        this.txtPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtPort_Validating);
        // 
        // prgTestConnection
        // 
        this.prgTestConnection.Location = new System.Drawing.Point(395, 48);
        this.prgTestConnection.MarqueeAnimationSpeed = 25;
        this.prgTestConnection.Name = StringTable.GetString(-239319374);
        this.prgTestConnection.Size = new System.Drawing.Size(96, 23);
        this.prgTestConnection.Step = 1;
        this.prgTestConnection.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
        this.prgTestConnection.TabIndex = 5;
        this.prgTestConnection.Visible = false;
        // 
        // lblPort
        // 
        this.lblPort.AutoSize = true;
        this.lblPort.Location = new System.Drawing.Point(242, 24);
        this.lblPort.Name = StringTable.GetString(-239317918);
        this.lblPort.Size = new System.Drawing.Size(29, 13);
        this.lblPort.TabIndex = 3;
        this.lblPort.Text = StringTable.GetString(-239317902);
        // 
        // cmdTestConnection
        // 
        this.cmdTestConnection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.cmdTestConnection.Location = new System.Drawing.Point(395, 48);
        this.cmdTestConnection.Name = StringTable.GetString(-239318010);
        this.cmdTestConnection.Size = new System.Drawing.Size(96, 23);
        this.cmdTestConnection.TabIndex = 4;
        this.cmdTestConnection.Text = StringTable.GetString(-239317995);
        this.cmdTestConnection.UseVisualStyleBackColor = true;
        this.cmdTestConnection.Click += new System.EventHandler(this.cmdTestConnection_Click);
        // 
        // txtPassword
        // 
        this.txtPassword.BackColor = System.Drawing.Color.LightGray;
        this.txtPassword.Font = new System.Drawing.Font(StringTable.GetString(-239315748), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtPassword.ForeColor = System.Drawing.Color.Black;
        this.txtPassword.Location = new System.Drawing.Point(277, 48);
        this.txtPassword.MaxLength = 30;
        this.txtPassword.Name = StringTable.GetString(-239317970);
        this.txtPassword.PasswordChar = '*';
        this.txtPassword.Size = new System.Drawing.Size(109, 22);
        this.txtPassword.TabIndex = 3;
        this.txtPassword.Text = StringTable.GetString(-239317964);
        // 
        // lblPassword
        // 
        this.lblPassword.AutoSize = true;
        this.lblPassword.Location = new System.Drawing.Point(215, 53);
        this.lblPassword.Name = StringTable.GetString(-239319715);
        this.lblPassword.Size = new System.Drawing.Size(56, 13);
        this.lblPassword.TabIndex = 17;
        this.lblPassword.Text = StringTable.GetString(-239317562);
        // 
        // txtTCPAddress
        // 
        this.txtTCPAddress.BackColor = System.Drawing.Color.LightGray;
        this.txtTCPAddress.Font = new System.Drawing.Font(StringTable.GetString(-239315748), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtTCPAddress.ForeColor = System.Drawing.Color.Black;
        this.txtTCPAddress.Location = new System.Drawing.Point(98, 19);
        this.txtTCPAddress.MaxLength = 30;
        this.txtTCPAddress.Name = StringTable.GetString(-239317546);
        this.txtTCPAddress.Size = new System.Drawing.Size(109, 22);
        this.txtTCPAddress.TabIndex = 0;
        this.txtTCPAddress.Text = StringTable.GetString(-239317964);
        // 
        // lblTCPAddress
        // 
        this.lblTCPAddress.AutoSize = true;
        this.lblTCPAddress.Location = new System.Drawing.Point(11, 24);
        this.lblTCPAddress.Name = StringTable.GetString(-239319780);
        this.lblTCPAddress.Size = new System.Drawing.Size(84, 13);
        this.lblTCPAddress.TabIndex = 0;
        this.lblTCPAddress.Text = StringTable.GetString(-239317511);
        // 
        // errorProvider1
        // 
        this.errorProvider1.ContainerControl = this;
        // 
        // grpModemModel
        // 
        this.grpModemModel.Controls.Add(this.cboType);
        this.grpModemModel.Location = new System.Drawing.Point(0, 3);
        this.grpModemModel.Name = StringTable.GetString(-239317627);
        this.grpModemModel.Size = new System.Drawing.Size(537, 80);
        this.grpModemModel.TabIndex = 5;
        this.grpModemModel.TabStop = false;
        this.grpModemModel.Text = StringTable.GetString(-239317588);
        // 
        // cboType
        // 
        this.cboType.BackColor = System.Drawing.Color.LightGray;
        this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboType.FormattingEnabled = true;
        this.cboType.Items.AddRange(new object[] {
            StringTable.GetString(-239317570)});
        this.cboType.Location = new System.Drawing.Point(134, 33);
        this.cboType.Name = StringTable.GetString(-239317695);
        this.cboType.Size = new System.Drawing.Size(252, 21);
        this.cboType.TabIndex = 0;
        // 
        // ModemSettingsForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.Controls.Add(this.grpModemModel);
        this.Controls.Add(this.cmdOK);
        this.Controls.Add(this.grpApplication);
        this.Controls.Add(this.grpProxy);
        this.Controls.Add(this.grpADSL);
        this.Controls.Add(this.grpModem);
        this.Name = StringTable.GetString(-239317656);
        this.Size = new System.Drawing.Size(1130, 572);
        this.grpApplication.ResumeLayout(false);
        this.grpApplication.PerformLayout();
        this.grpProxy.ResumeLayout(false);
        this.grpProxy.PerformLayout();
        this.grpADSL.ResumeLayout(false);
        this.grpADSL.PerformLayout();
        this.grpModem.ResumeLayout(false);
        this.grpModem.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
        this.grpModemModel.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #region " Public Methods"

    public void LoadSettings()
    {

        txtTCPAddress.Text = Properties.Settings.Default.Modem_TCPIP;
        txtPort.Text = Properties.Settings.Default.Modem_Port.ToString();
        txtPassword.Text = Properties.Settings.Default.Modem_PW;
        chkADSL.Checked = Properties.Settings.Default.UseADSLAutoRestart;
        txtADSLPeriod.Text = Properties.Settings.Default.ADSLAutoRestartPeriod_Min.ToString();
        chkTray.Checked = Properties.Settings.Default.MinimiseToTray;
        chkClose.Checked = Properties.Settings.Default.MinimiseOnClose;
        chkMin.Checked = Properties.Settings.Default.MinimiseOnRun;
        chkStartup.Checked = Properties.Settings.Default.RunAtStartup;
        chkCheckUpdates.Checked = Properties.Settings.Default.CheckForUpdates;

        WebProxyDetails pd = _updater.GetProxySettings();

        // The tick box follows Enabled whether or not a URI is stored.
        chkProxy.Checked = pd.Enabled;

        // With no stored proxy URI the three proxy fields are cleared, so values left from an
        // earlier load are not shown.
        if(pd.uri !=null)
        {
        txtProxyType.Text = pd.uri.Scheme;
        txtAddress.Text = pd.uri.Host;
        // For a URI without an explicit port, Uri.Port gives the scheme's default, e.g. 80 for
        // http.
        txtProxyPort.Text = pd.uri.Port.ToString();
        }
        else
        {
        txtProxyType.Text = string.Empty;
        txtAddress.Text =string.Empty;
         txtProxyPort.Text = string.Empty;
        }
    }

    /// <summary>
    /// Called from cmdOK_Click once validation passes. Each group is saved in order: login, ADSL
    /// restart, window behaviour, the update check, then the proxy. Settings.Save runs last.
    /// </summary>
    public void SaveSettings()
    {
        Properties.Settings.Default.Modem_TCPIP = txtTCPAddress.Text;
        // Convert.ToInt32 throws on empty or non-numeric text, so this relies on the port having
        // passed txtPort_Validating.
        Properties.Settings.Default.Modem_Port = Convert.ToInt32(txtPort.Text);
        Properties.Settings.Default.Modem_PW = txtPassword.Text;
        // Each group is written to settings first and then pushed to the running application, so
        // changes take effect without a restart.
        AppAction.UpdateSettings_LoginDetails(Properties.Settings.Default.Modem_TCPIP,
                                             Properties.Settings.Default.Modem_Port, Properties.Settings.Default.Modem_PW);

        Properties.Settings.Default.UseADSLAutoRestart = chkADSL.Checked;
        // Same reliance on txtADSLPeriod_Validating for the restart period; an empty masked box
        // would throw here.
        Properties.Settings.Default.ADSLAutoRestartPeriod_Min = Convert.ToInt32(txtADSLPeriod.Text);
        AppAction.UpdateSettings_ADSLAutoRestart(Properties.Settings.Default.UseADSLAutoRestart,
                                                 Properties.Settings.Default.ADSLAutoRestartPeriod_Min);

        Properties.Settings.Default.MinimiseToTray = chkTray.Checked;
        Properties.Settings.Default.MinimiseOnClose = chkClose.Checked;
        Properties.Settings.Default.MinimiseOnRun = chkMin.Checked;
        Properties.Settings.Default.RunAtStartup = chkStartup.Checked;

        AppAction.UpdateSettings_AppSettings(Properties.Settings.Default.MinimiseToTray, Properties.Settings.Default.MinimiseOnClose,
                                             Properties.Settings.Default.MinimiseOnRun, Properties.Settings.Default.RunAtStartup);

        // Unlike the groups above, no AppAction call follows this value.
        Properties.Settings.Default.CheckForUpdates = chkCheckUpdates.Checked;

        // The proxy is written to two places: the updater's own settings and a proxy XML file
        // beside the launcher's product data.
        WebProxyDetails pd = new WebProxyDetails();

        pd.Enabled = chkProxy.Checked;
        // Built from the same three fields that LoadSettings fills by splitting a stored URI.
        pd.uri = pd.CombinePartsIntoUri(txtProxyType.Text, txtAddress.Text, txtProxyPort.Text);

        _updater.SaveProxySettings(pd);

        // The launcher XML supplies the product name that forms the folder of the proxy file, so
        // that file is skipped if it is missing or loading it fails.
        var xml = _updater.LoadLauncherXMLFile(Path.GetDirectoryName(Application.ExecutablePath));

        if (_updater.Error == true)
        {
            // This message has an "Updater: " prefix; the error after saving the XML file has
            // none.
            Messages.Error("Updater: ", _updater.ErrorMessage);
        }
        else if (xml != null)
        {

            // The XML copy keeps the port as text, exactly as typed, while the updater gets the
            // combined URI.
            var px = new ProxyXML();
            px.ProxyDetails.Enabled = chkProxy.Checked;
            px.ProxyDetails.Type = txtProxyType.Text;
            px.ProxyDetails.Host = txtAddress.Text;
            px.ProxyDetails.Port = txtProxyPort.Text;

            // Target is CommonApplicationData plus the product name, so the proxy file is shared
            // by all users of the machine.
            _updater.SaveProxyXMLFile(px, System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + xml.ProductName);

            if (_updater.Error == true)
            {
                Messages.Error(_updater.ErrorMessage);
            }
        }

        // Application settings are saved last and are still saved when either updater step reports
        // an error.
        Properties.Settings.Default.Save();
    }

    /// <summary>
    /// Handler for both telnet events, also called from RunWorkerCompleted. It hides the progress
    /// bar and shows the message in an info box. Control.Invoke waits for the delegate to finish,
    /// so the worker stays blocked until the user closes the dialog.
    /// </summary>
    public void ShowWorkerMessage(string message)
    {
        if (prgTestConnection.InvokeRequired)
        {
            // LoggedIn and ErrorRaised fire on the worker thread, so the call is marshalled back
            // to the UI thread before it touches the progress bar or shows a dialog.
            prgTestConnection.Invoke(new dResponseMessage(ShowWorkerMessage), new object[] { message });
            return;
        }
        prgTestConnection.Visible = false;
        Messages.Info_OK(message);
    }

    #endregion

    /// <summary>
    /// On failure nothing is written and the edits stay in place, with one general message instead
    /// of the field's own error.
    /// </summary>
    private void cmdOK_Click(object sender, EventArgs e)
    {
        // Each group keeps its own error, so a valid field cannot hide another group's invalid one.
        if (_Ok && errorProvider1.GetError(grpModem) == string.Empty && errorProvider1.GetError(grpADSL) == string.Empty && errorProvider1.GetError(grpProxy) == string.Empty)
        {             
                SaveSettings();
        }
        else
        {
            Messages.Error("Options are not correctly set");
        }
    }

    /// <summary>
    /// Passes the three modem fields as an array in the order address, port, password, which DoWork
    /// reads by index 0, 1 and 2. The button stays disabled until RunWorkerCompleted enables it
    /// again.
    /// </summary>
    private void StartConnectionTest()
    {
        // A second click while a test is still running is ignored instead of queuing another
        // login.
        if (!bgwTestConnection.IsBusy)
        {
            cmdTestConnection.Enabled = false;
            prgTestConnection.Visible = true;
            bgwTestConnection.RunWorkerAsync(new string[] { txtTCPAddress.Text, txtPort.Text, txtPassword.Text });
        }
    }

    /// <summary>
    /// A test while recording is started needs the user's consent to stop recording first;
    /// otherwise the test starts at once.
    /// </summary>
    private void cmdTestConnection_Click(object sender, EventArgs e)
    {
        if (AppState.Recording.State == AppState.Recording.StateEnum.Started)
        {
            if (Messages.Info_YesNo(StringTable.GetString(-239317253)) == DialogResult.Yes)
            {
                AppAction.StopRecording();
                // Recording stops asynchronously; the test waits here until the state leaves
                // Stopping so the telnet session does not overlap the one used for recording.
                while (AppState.Recording.State == AppState.Recording.StateEnum.Stopping)
                {
                    // Busy.Show is repeated on each pass, and Busy.Close runs after the loop even
                    // when the state was never Stopping.
                    Busy.Show(StringTable.GetString(-239315261));
                    FenriVo.CommonClasses.DateMethods.Pause(1);
                }
                Busy.Close();
                StartConnectionTest();
            }
            // If the user declines, no test runs while recording continues.
            return;
        }
        StartConnectionTest();
    }

    /// <summary>
    /// Runs on a pool thread. If Convert.ToInt32 throws on a non-numeric port, or Connect throws,
    /// BackgroundWorker catches the exception and hands it to RunWorkerCompleted as e.Error.
    /// </summary>
    private void bgwTestConnection_DoWork(object sender, DoWorkEventArgs e)
    {
        // The address, port and password are read on the UI thread and handed in.
        string[] details = (string[])e.Argument;
        _telnet = new Telnet_Zyxel_P_660HW_T(details[0], Convert.ToInt32(details[1]), details[2]);
        _telnet.LoggedIn += new dResponseMessage(ShowWorkerMessage);
        _telnet.ErrorRaised += new dResponseMessage(ShowWorkerMessage);
        // Connect and Disconnect run back to back; the outcome reaches the user only through the
        // LoggedIn or ErrorRaised handlers.
        _telnet.Connect();
        _telnet.Disconnect();
    }

    private void bgwTestConnection_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // ShowWorkerMessage hides the progress bar when a login or error message arrives, or here
        // when the work itself failed.
        cmdTestConnection.Enabled = true;
        // For example, port text that is not a number makes DoWork throw, and that exception's
        // message is shown through the same path as login messages.
        if (e.Error != null)
            ShowWorkerMessage(e.Error.Message);
    }

    /// <summary>
    /// Sets or clears only the ADSL group's error and sets _Ok to match; a period of 4 marks the
    /// group and blocks OK, while 5 clears it.
    /// </summary>
    private void txtADSLPeriod_Validating(object sender, CancelEventArgs e)
    {
      // The period, in minutes, must be 5 to 999.
      if(txtADSLPeriod.Text.IsInRange(5,999)==false)
      {
          this.errorProvider1.SetError(grpADSL, "Must be between 5 to 999");
          _Ok = false;
      }
      else
      {
          _Ok = true;
          this.errorProvider1.SetError(grpADSL, string.Empty);
      }
    }

    /// <summary>
    /// Only the modem group's error is touched; e.g. 0 marks the group and 23 clears it.
    /// </summary>
    private void txtPort_Validating(object sender, CancelEventArgs e)
    {
       // Accepted port range is 1 to 65535.
       if(txtPort.Text.IsInRange(1,65535)==false)
       {
           this.errorProvider1.SetError(grpModem, "Must be between 1 to 65535");
           _Ok = false;
       }
       else
       {
           _Ok = true;
           this.errorProvider1.SetError(grpModem, string.Empty);
       }
    }

    /// <summary>
    /// While the proxy is unticked this handler leaves both _Ok and the proxy group's error
    /// unchanged.
    /// </summary>
    private void txtProxyPort_Validating(object sender, CancelEventArgs e)
    {
        if (chkProxy.Checked)
        {
            // The proxy port is checked only while the proxy box is ticked; an unticked proxy
            // allows any text.
            if (txtProxyPort.Text.IsInRange(1, 65535) == false)
            {
                // A port of 0 or 70000 sets this error; 8080 clears it.
                this.errorProvider1.SetError(grpProxy, "Must be between 1 to 65535");
                _Ok = false;
            }
            else
            {
                _Ok = true;
                this.errorProvider1.SetError(grpProxy, string.Empty);
            }
        }
    }

    /// <summary>
    /// Fills the three proxy fields from the system default proxy for a fixed probe URI; the tick
    /// box and the stored settings are left unchanged until OK.
    /// </summary>
    private void cmdTest_Click(object sender, EventArgs e)
    {
        // When no proxy applies, GetProxy hands back the destination URI itself, so getting that
        // URI back means there is no system proxy.
        Uri _proxy = System.Net.WebRequest.DefaultWebProxy.GetProxy(new System.Uri("http://www.microsoft.com/"));
        // The check compares string forms, so the literal here must stay identical to the probe
        // URI above.
        if (_proxy.ToString() != "http://www.microsoft.com/")
        {
            // Only scheme, host and port are copied; any credentials or bypass list on the system
            // proxy are not carried over.
            txtProxyType.Text = _proxy.Scheme;
            txtAddress.Text = _proxy.Host;
            txtProxyPort.Text = _proxy.Port.ToString();                
        }
            else
        {
            // Nothing in the proxy fields is changed in this case.
            Messages.Info_OK("No Proxy Settings Found");
        }
    }



    /// <summary>
    /// Click fires after the Checked state has toggled, so Checked already holds the new value
    /// here.
    /// </summary>
    private void chkProxy_Click(object sender, EventArgs e)
    {
        // Unticking the proxy drops its error and resets _Ok, as the proxy fields no longer need
        // to be valid.
        if(chkProxy.Checked==false)
        {
            _Ok = true;
            this.errorProvider1.SetError(grpProxy, string.Empty);
        }
        else
        {
           // Moving focus into the first proxy field means leaving it later raises its Validating
           // event.
           txtProxyType.Focus();
        }
    }

    /// <summary>
    /// Shares the proxy group's single error slot with the address and port validators, so
    /// whichever ran last decides the text shown.
    /// </summary>
    private void txtProxyType_Validating(object sender, CancelEventArgs e)
    {
        if (chkProxy.Checked)
            {
                if(string.IsNullOrWhiteSpace(txtProxyType.Text))
                {
                   // Whitespace-only text counts as empty here.
                   this.errorProvider1.SetError(grpProxy, "Required");
                    _Ok = false;
                }
                else
                {
                    _Ok = true;
                    this.errorProvider1.SetError(grpProxy, string.Empty);
                }
            }
    }

    /// <summary>
    /// A non-blank address clears the proxy group's error even if it was set by another proxy
    /// field.
    /// </summary>
    private void txtAddress_Validating(object sender, CancelEventArgs e)
    {
        if (chkProxy.Checked)
        {
            if (string.IsNullOrWhiteSpace(txtAddress.Text))
            {
                this.errorProvider1.SetError(grpProxy, "Required");
                _Ok = false;
            }
            else
            {
                _Ok = true;
                this.errorProvider1.SetError(grpProxy, string.Empty);
            }
        }
    }

    /// <summary>
    /// Starts an update check through AppAction straight from the button; nothing on this form is
    /// saved first.
    /// </summary>
    private void cmdCheckForUpdates_Click(object sender, EventArgs e)
    {
        // The meaning of the true argument is defined inside AppAction.CheckForUpdates.
        AppAction.CheckForUpdates(true);
    }
}
