/*
 * Shows a control panel for a Telnet_Zyxel_P_660HW_T session: preset query buttons, a free-text
 * command box and a connect/disconnect button, with replies shown in a read-only output box. Every
 * query click first checks telnetState and, when it is disconnected, goes through
 * PrepareConnection, which may first ask the user to stop a running recording. The session reports
 * progress through events. The handlers move to the UI thread, update the status button caption
 * and, for connected and disconnected, the panel's own telnetState. Dispose removes the settings
 * subscription and closes a connected session.
 */
using FenriVo.Telnet;
using ModemWatcher.CommonClasses;
using ModemWatcher.Data;
using ModemWatcher.Messaging;
using static ModemWatcher.Messaging.StaticMessages;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ModemWatcher.ModemUserControls.ModemDial
{
  public sealed class ModemTelnetPanel : BaseUserControl
  {
    /// <summary>
    /// The single session object for the panel's lifetime. Every button goes through it, and its
    /// events are wired once in the constructor.
    /// </summary>
    private Telnet_Zyxel_P_660HW_T telnet;
    /// <summary>
    /// Only Disconnected and Connected are ever compared or assigned here. ToggleConnection sets it
    /// right away, and OnConnected and OnDisconnected set it again from what the session reports.
    /// </summary>
    private TelnetStateEnum telnetState;
    /// <summary>
    /// Dispose checks this for null before disposing it.
    /// </summary>
    private IContainer components;
    private Button btnCommandExecute;
    private TextBox txtOutbound;
    private Panel panelTelnet;
    private Panel panelCommandOutput;
    private Label labelCommandOutput;
    private Panel panelControls;
    private Panel panelCommandOutputTitle;
    private GroupBox groupBoxPresets;
    private Button btnResetADSL;
    private Button btnGetLineData;
    private Button btnGetChannelData;
    private GroupBox groupBoxCommands;
    private TextBox txtCommandLine;
    private GroupBox groupBoxStatus;
    private Button btnStatusLoginResponse;
    private Button btnStatus;

    /// <summary>
    /// The session is built from the saved modem address, port and password before the controls
    /// exist, because the constructor then subscribes to its events.
    /// </summary>
    public ModemTelnetPanel() {
      this.telnet = new Telnet_Zyxel_P_660HW_T(ModemWatcher.Properties.Settings.Default.Modem_TCPIP, ModemWatcher.Properties.Settings.Default.Modem_Port, ModemWatcher.Properties.Settings.Default.Modem_PW);
      this.InitializeComponent();
      // Keeps the session's connection details in step when the login settings change elsewhere in
      // the app.
      AppAction.UpdateSettings_LoginDetailsChanged += new dUpdateSettings_LoginDetailsChanged(this.telnet.Update_ConnectionProperties);
      // The panel starts disconnected; the first query or the status button opens the session.
      this.telnetState = TelnetStateEnum.Disconnected;
      // Each session event is routed to a handler that updates the UI. Most of them marshal to the
      // UI thread first, because the events may be raised from another thread.
      this.telnet.MessageReturned += new dResponseMessage(this.OnMessageReturned);
      this.telnet.ErrorRaised += new dResponseMessage(this.OnErrorRaised);
      this.telnet.Connected += new dResponseMessage(this.OnConnected);
      this.telnet.Disconnected += new dResponseMessage(this.OnDisconnected);
      this.telnet.Disconnecting += new dResponseMessage(this.OnDisconnecting);
      this.telnet.Connecting += new dResponseMessage(this.OnConnecting);
      this.telnet.LoggingIn += new dResponseMessage(this.OnLoggingIn);
      this.telnet.LoggedIn += new dResponseMessage(this.OnLoggedIn);
      this.telnet.LoginFailed_NotRequested += new dResponseMessage(this.OnLoginFailedNotRequested);
      this.telnet.LoginFailed_BadPW += new dResponseMessage(this.OnLoginFailedBadPassword);
    }
    /// <summary>
    /// Drops the session only when it is connected, then empties the output box. In any
    /// other state only the output is cleared.
    /// </summary>
    public void ResetOutput()
    {
      // The null check guards the call to Disconnect when ResetOutput runs from Dispose.
      if (this.telnet != null && this.telnetState == TelnetStateEnum.Connected)
      {
        this.telnet.Disconnect();
      }
      this.txtOutbound.Clear();
    }
    /// <summary>
    /// Session events can arrive off the UI thread, so each handler re-invokes itself on the
    /// control's thread before it touches the UI. The same pattern repeats in the status handlers
    /// below.
    /// </summary>
    private void OnMessageReturned(string s)
    {
      if (this.txtOutbound.InvokeRequired)
      {
        this.txtOutbound.Invoke(new dResponseMessage(this.OnMessageReturned), new object[] { s });
        return;
      }
      this.txtOutbound.Text = s;
    }
    /// <summary>
    /// The &amp;&amp; short-circuits, so PrepareConnection, which may connect and prompt, runs only
    /// when disconnected. When already connected, the query goes straight out. In any other state
    /// the click does nothing. The three handlers below follow the same rule.
    /// </summary>
    private void GetChannelData_Click(object sender, EventArgs e)
    {
      if ((this.telnetState == TelnetStateEnum.Disconnected && this.PrepareConnection()) || this.telnetState == TelnetStateEnum.Connected)
      {
        this.telnet.GetChannelData();
      }
    }
    private void GetLineData_Click(object sender, EventArgs e)
    {
      if ((this.telnetState == TelnetStateEnum.Disconnected && this.PrepareConnection()) || this.telnetState == TelnetStateEnum.Connected)
      {
        this.telnet.GetDownStreamLineData();
      }
    }
    /// <summary>
    /// In InitializeComponent this is wired to the status group's second button, whose caption is
    /// LoginWithPW. It asks the session for the ADSL sync status.
    /// </summary>
    private void GetSyncStatus_Click(object sender, EventArgs e)
    {
      if ((this.telnetState == TelnetStateEnum.Disconnected && this.PrepareConnection()) || this.telnetState == TelnetStateEnum.Connected)
      {
        this.telnet.GetADSLSyncStatus();
      }
    }
    private void ResetAdsl_Click(object sender, EventArgs e)
    {
      if ((this.telnetState == TelnetStateEnum.Disconnected && this.PrepareConnection()) || this.telnetState == TelnetStateEnum.Connected)
      {
        this.telnet.ResetADSL();
      }
    }
    /// <summary>
    /// The output is cleared once the connection check passes, even if the typed command is then
    /// rejected.
    /// </summary>
    private void ExecuteCommand_Click(object sender, EventArgs e)
    {
      if ((this.telnetState == TelnetStateEnum.Disconnected && this.PrepareConnection()) || this.telnetState == TelnetStateEnum.Connected)
      {
        this.txtOutbound.Clear();
        // Blank, whitespace-only, or commands shorter than three characters are not sent.
        if (!string.IsNullOrWhiteSpace(this.txtCommandLine.Text) && this.txtCommandLine.Text.Length >= 3)
        {
          // Length counts surrounding spaces, so " ab" is sent while "ab" is not. The text box
          // MaxLength of 250 caps the other end, so a sent command is 3 to 250 characters long.
          this.telnet.ExecuteRawCommand(this.txtCommandLine.Text);
        }
      }
    }
    /// <summary>
    /// Flips between connect and disconnect. The state is set at once here, and OnConnected or
    /// OnDisconnected set it again when the session reports back during the call.
    /// </summary>
    private void ToggleConnection()
    {
      if (this.telnetState == TelnetStateEnum.Disconnected)
      {
        this.telnetState = TelnetStateEnum.Connected;
        this.telnet.Connect();
        return;
      }
      // Disconnect runs before the state is set. If OnDisconnected fires during the call, it has
      // already set Disconnected, and this line sets the same value again.
      this.telnet.Disconnect();
      this.telnetState = TelnetStateEnum.Disconnected;
    }
    /// <summary>
    /// Toggles the connection. The yes/no result is not needed here.
    /// </summary>
    private void Status_Click(object sender, EventArgs e)
    {
      this.PrepareConnection();
    }
    /// <summary>
    /// Returns false only when a recording is running and the user declines to stop it, so the
    /// caller sends nothing. Otherwise the recording object is disconnected under a busy notice
    /// before the telnet session toggles.
    /// </summary>
    private bool PrepareConnection()
    {
      if (AppState.Recording.State == AppState.Recording.StateEnum.Started)
      {
        // Only a Yes reply goes on to stop the recording and toggle the session. Any other reply
        // returns false, and the calling click handler then sends nothing.
        if (Messages.Info_YesNo(StringTable.GetString(-239318788)) == DialogResult.Yes)
        {
          // The busy notice stays up only while the recording object's disconnect request runs. It
          // is closed before the telnet toggle starts, so the session's own status events show on
          // the button instead.
          Busy.Show(StringTable.GetString(-239315261));
          AppAction.DisconnectRecordingObjectRequest();
          Busy.Close();
          this.ToggleConnection();
          return true;
        }
        return false;
      }
      this.ToggleConnection();
      return true;
    }
    /// <summary>
    /// Shows the session's error text in a dialog and sets the status button to the same caption
    /// OnDisconnected uses. telnetState is left as it was, so a later click still follows whatever
    /// state was last recorded.
    /// </summary>
    private void OnErrorRaised(string s)
    {
      if (this.btnStatus.InvokeRequired)
      {
        this.btnStatus.Invoke(new dResponseMessage(this.OnErrorRaised), new object[] { s });
        return;
      }
      Messages.Error(StringTable.GetString(-239318853), s);
      this.btnStatus.Text = StringTable.GetString(-239318974);
    }
    /// <summary>
    /// Both login-failure handlers pass the session's text to an error dialog and leave telnetState
    /// and the button caption unchanged.
    /// </summary>
    private void OnLoginFailedNotRequested(string s)
    {
      Messages.Error(s);
    }
    private void OnLoginFailedBadPassword(string s)
    {
      Messages.Error(s);
    }
    private void OnLoggedIn(string s)
    {
      if (this.btnStatus.InvokeRequired)
      {
        this.btnStatus.Invoke(new dResponseMessage(this.OnLoggedIn), new object[] { s });
        return;
      }
      // Uses the same caption string as OnConnected, so a completed login and a connection look
      // the same on the button.
      this.btnStatus.Text = StringTable.GetString(-239318924);
    }
    /// <summary>
    /// Connecting, disconnecting and logging in only change the button caption. telnetState moves
    /// only in OnConnected, OnDisconnected and ToggleConnection.
    /// </summary>
    private void OnConnecting(string s)
    {
      if (this.btnStatus.InvokeRequired)
      {
        this.btnStatus.Invoke(new dResponseMessage(this.OnConnecting), new object[] { s });
        return;
      }
      this.btnStatus.Text = StringTable.GetString(-239319033);
    }
    private void OnDisconnecting(string s)
    {
      if (this.btnStatus.InvokeRequired)
      {
        this.btnStatus.Invoke(new dResponseMessage(this.OnDisconnecting), new object[] { s });
        return;
      }
      this.btnStatus.Text = StringTable.GetString(-239319021);
    }
    private void OnConnected(string s)
    {
      if (this.btnStatus.InvokeRequired)
      {
        this.btnStatus.Invoke(new dResponseMessage(this.OnConnected), new object[] { s });
        return;
      }
      // The connected and disconnected events are where the panel state follows what the session
      // actually reports.
      this.btnStatus.Text = StringTable.GetString(-239318924);
      MessageLog.LogEvent(s);
      // Assigned after the caption and log entry, on the UI thread, so click handlers running on
      // that thread see a consistent value.
      this.telnetState = TelnetStateEnum.Connected;
    }
    private void OnDisconnected(string s)
    {
      if (this.btnStatus.InvokeRequired)
      {
        this.btnStatus.Invoke(new dResponseMessage(this.OnDisconnected), new object[] { s });
        return;
      }
      this.btnStatus.Text = StringTable.GetString(-239318974);
      MessageLog.LogEvent(s);
      this.telnetState = TelnetStateEnum.Disconnected;
    }
    private void OnLoggingIn(string s)
    {
      if (this.btnStatus.InvokeRequired)
      {
        this.btnStatus.Invoke(new dResponseMessage(this.OnLoggingIn), new object[] { s });
        return;
      }
      this.btnStatus.Text = StringTable.GetString(-239318984);
    }
    /// <summary>
    /// Besides the designer components, the settings subscription is dropped and a connected
    /// session closed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Designer-held components are released only on an explicit dispose, not from a finalizer
      // call.
      if (disposing && this.components != null)
      {
        this.components.Dispose();
      }
      if (disposing)
      {
        // The new delegate has the same target and method as the one added in the constructor, and
        // delegates compare equal on those, so this removes that earlier subscription.
        AppAction.UpdateSettings_LoginDetailsChanged -= new dUpdateSettings_LoginDetailsChanged(this.telnet.Update_ConnectionProperties);
        // Disconnects the session if the panel thinks it is connected, then clears the output box.
        this.ResetOutput();
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// Builds the layout inside SuspendLayout/ResumeLayout, so docking is worked out once at the
    /// end. Within each container the Fill control is added before the Top one, so the top strip
    /// takes its height first and the fill gets the rest. For example, the panel is 655 high, the
    /// controls strip takes 182, and the output panel gets 473. Inside that, the 19-high title
    /// leaves 454 for the output box.
    /// </summary>
    private void InitializeComponent()
    {
      this.panelTelnet = new Panel();
      this.panelCommandOutput = new Panel();
      this.txtOutbound = new TextBox();
      this.panelCommandOutputTitle = new Panel();
      this.labelCommandOutput = new Label();
      this.panelControls = new Panel();
      this.groupBoxStatus = new GroupBox();
      this.btnStatusLoginResponse = new Button();
      this.btnStatus = new Button();
      this.groupBoxCommands = new GroupBox();
      this.txtCommandLine = new TextBox();
      this.btnCommandExecute = new Button();
      this.groupBoxPresets = new GroupBox();
      this.btnResetADSL = new Button();
      this.btnGetLineData = new Button();
      this.btnGetChannelData = new Button();
      this.panelTelnet.SuspendLayout();
      this.panelCommandOutput.SuspendLayout();
      this.panelCommandOutputTitle.SuspendLayout();
      this.panelControls.SuspendLayout();
      this.groupBoxStatus.SuspendLayout();
      this.groupBoxCommands.SuspendLayout();
      this.groupBoxPresets.SuspendLayout();
      this.SuspendLayout();
      this.panelTelnet.Controls.Add(this.panelCommandOutput);
      this.panelTelnet.Controls.Add(this.panelControls);
      this.panelTelnet.Dock = DockStyle.Fill;
      this.panelTelnet.Location = new System.Drawing.Point(0, 0);
      this.panelTelnet.Name = "panelTelnet";
      this.panelTelnet.Size = new System.Drawing.Size(1131, 655);
      this.panelTelnet.TabIndex = 16;
      this.panelCommandOutput.Controls.Add(this.txtOutbound);
      this.panelCommandOutput.Controls.Add(this.panelCommandOutputTitle);
      this.panelCommandOutput.Dock = DockStyle.Fill;
      this.panelCommandOutput.Location = new System.Drawing.Point(0, 182);
      this.panelCommandOutput.Name = "panelCommandOutput";
      this.panelCommandOutput.Size = new System.Drawing.Size(1131, 473);
      this.panelCommandOutput.TabIndex = 20;
      this.txtOutbound.BackColor = System.Drawing.Color.Gray;
      this.txtOutbound.BorderStyle = BorderStyle.FixedSingle;
      this.txtOutbound.Dock = DockStyle.Fill;
      this.txtOutbound.Font = new System.Drawing.Font("Courier New", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.txtOutbound.Location = new System.Drawing.Point(0, 19);
      this.txtOutbound.Multiline = true;
      this.txtOutbound.Name = "txtOutbound";
      this.txtOutbound.ReadOnly = true;
      this.txtOutbound.Size = new System.Drawing.Size(1131, 454);
      this.txtOutbound.TabIndex = 13;
      this.panelCommandOutputTitle.Controls.Add(this.labelCommandOutput);
      this.panelCommandOutputTitle.Dock = DockStyle.Top;
      this.panelCommandOutputTitle.Location = new System.Drawing.Point(0, 0);
      this.panelCommandOutputTitle.Name = "panelCommandOutputTitle";
      this.panelCommandOutputTitle.Size = new System.Drawing.Size(1131, 19);
      this.panelCommandOutputTitle.TabIndex = 19;
      this.labelCommandOutput.Location = new System.Drawing.Point(-3, 3);
      this.labelCommandOutput.Name = "labelCommandOutput";
      this.labelCommandOutput.Size = new System.Drawing.Size(37, 13);
      this.labelCommandOutput.TabIndex = 18;
      this.labelCommandOutput.Text = "Output";
      this.labelCommandOutput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.panelControls.Controls.Add(this.groupBoxStatus);
      this.panelControls.Controls.Add(this.groupBoxCommands);
      this.panelControls.Controls.Add(this.groupBoxPresets);
      this.panelControls.Dock = DockStyle.Top;
      this.panelControls.Location = new System.Drawing.Point(0, 0);
      this.panelControls.Name = "panelControls";
      this.panelControls.Size = new System.Drawing.Size(1131, 182);
      this.panelControls.TabIndex = 19;
      this.groupBoxStatus.Controls.Add(this.btnStatusLoginResponse);
      this.groupBoxStatus.Controls.Add(this.btnStatus);
      this.groupBoxStatus.Location = new System.Drawing.Point(0, 0);
      this.groupBoxStatus.Name = "groupBoxStatus";
      this.groupBoxStatus.Size = new System.Drawing.Size(485, 51);
      this.groupBoxStatus.TabIndex = 22;
      this.groupBoxStatus.TabStop = false;
      this.groupBoxStatus.Text = "Status";
      this.btnStatusLoginResponse.FlatStyle = FlatStyle.Flat;
      this.btnStatusLoginResponse.Location = new System.Drawing.Point(125, 19);
      this.btnStatusLoginResponse.Name = "btnStatusLoginResponse";
      this.btnStatusLoginResponse.Size = new System.Drawing.Size(113, 22);
      this.btnStatusLoginResponse.TabIndex = 3;
      this.btnStatusLoginResponse.Text = "LoginWithPW";
      this.btnStatusLoginResponse.UseVisualStyleBackColor = true;
      this.btnStatusLoginResponse.Click += new EventHandler(this.GetSyncStatus_Click);
      this.btnStatus.FlatStyle = FlatStyle.Flat;
      this.btnStatus.Location = new System.Drawing.Point(6, 19);
      this.btnStatus.Name = "btnStatus";
      this.btnStatus.Size = new System.Drawing.Size(113, 22);
      this.btnStatus.TabIndex = 2;
      this.btnStatus.Text = "Disconnect";
      this.btnStatus.UseVisualStyleBackColor = true;
      this.btnStatus.Click += new EventHandler(this.Status_Click);
      this.groupBoxCommands.Controls.Add(this.txtCommandLine);
      this.groupBoxCommands.Controls.Add(this.btnCommandExecute);
      this.groupBoxCommands.Location = new System.Drawing.Point(0, 116);
      this.groupBoxCommands.Name = "groupBoxCommands";
      this.groupBoxCommands.Size = new System.Drawing.Size(485, 53);
      this.groupBoxCommands.TabIndex = 21;
      this.groupBoxCommands.TabStop = false;
      this.groupBoxCommands.Text = "Commands";
      this.txtCommandLine.BackColor = System.Drawing.Color.LightGray;
      this.txtCommandLine.Font = new System.Drawing.Font("Courier New", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.txtCommandLine.ForeColor = System.Drawing.Color.Black;
      this.txtCommandLine.Location = new System.Drawing.Point(6, 19);
      this.txtCommandLine.MaxLength = 250;
      this.txtCommandLine.Name = "txtCommandLine";
      this.txtCommandLine.Size = new System.Drawing.Size(351, 22);
      this.txtCommandLine.TabIndex = 15;
      this.btnCommandExecute.FlatStyle = FlatStyle.Flat;
      this.btnCommandExecute.Location = new System.Drawing.Point(363, 18);
      this.btnCommandExecute.Name = "btnCommandExecute";
      this.btnCommandExecute.Size = new System.Drawing.Size(113, 23);
      this.btnCommandExecute.TabIndex = 14;
      this.btnCommandExecute.Text = "Execute";
      this.btnCommandExecute.UseVisualStyleBackColor = true;
      this.btnCommandExecute.Click += new EventHandler(this.ExecuteCommand_Click);
      this.groupBoxPresets.Controls.Add(this.btnResetADSL);
      this.groupBoxPresets.Controls.Add(this.btnGetLineData);
      this.groupBoxPresets.Controls.Add(this.btnGetChannelData);
      this.groupBoxPresets.Location = new System.Drawing.Point(0, 57);
      this.groupBoxPresets.Name = "groupBoxPresets";
      this.groupBoxPresets.Size = new System.Drawing.Size(485, 53);
      this.groupBoxPresets.TabIndex = 19;
      this.groupBoxPresets.TabStop = false;
      this.groupBoxPresets.Text = "Presets";
      this.btnResetADSL.FlatStyle = FlatStyle.Flat;
      this.btnResetADSL.Location = new System.Drawing.Point(322, 19);
      this.btnResetADSL.Name = "btnResetADSL";
      this.btnResetADSL.Size = new System.Drawing.Size(152, 23);
      this.btnResetADSL.TabIndex = 3;
      this.btnResetADSL.Text = "ResetADSL";
      this.btnResetADSL.UseVisualStyleBackColor = true;
      this.btnResetADSL.Click += new EventHandler(this.ResetAdsl_Click);
      this.btnGetLineData.FlatStyle = FlatStyle.Flat;
      this.btnGetLineData.Location = new System.Drawing.Point(164, 19);
      this.btnGetLineData.Name = "btnGetLineData";
      this.btnGetLineData.Size = new System.Drawing.Size(152, 23);
      this.btnGetLineData.TabIndex = 1;
      this.btnGetLineData.Text = "Get Line Data";
      this.btnGetLineData.UseVisualStyleBackColor = true;
      this.btnGetLineData.Click += new EventHandler(this.GetLineData_Click);
      this.btnGetChannelData.FlatStyle = FlatStyle.Flat;
      this.btnGetChannelData.Location = new System.Drawing.Point(6, 19);
      this.btnGetChannelData.Name = "btnGetChannelData";
      this.btnGetChannelData.Size = new System.Drawing.Size(152, 23);
      this.btnGetChannelData.TabIndex = 0;
      this.btnGetChannelData.Text = "Get Channel Data";
      this.btnGetChannelData.UseVisualStyleBackColor = true;
      this.btnGetChannelData.Click += new EventHandler(this.GetChannelData_Click);
      base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      base.Controls.Add(this.panelTelnet);
      base.Name = "Modem";
      base.Size = new System.Drawing.Size(1131, 655);
      this.panelTelnet.ResumeLayout(false);
      this.panelCommandOutput.ResumeLayout(false);
      this.panelCommandOutput.PerformLayout();
      this.panelCommandOutputTitle.ResumeLayout(false);
      this.panelControls.ResumeLayout(false);
      this.groupBoxStatus.ResumeLayout(false);
      this.groupBoxCommands.ResumeLayout(false);
      this.groupBoxCommands.PerformLayout();
      this.groupBoxPresets.ResumeLayout(false);
      base.ResumeLayout(false);
    }
  }
}
