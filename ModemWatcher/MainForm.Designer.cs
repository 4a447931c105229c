using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class MainForm
{
    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.panel_TitleBar = new System.Windows.Forms.Panel();
        this.panel_Content = new System.Windows.Forms.Panel();
        this.panel_FormMenu = new System.Windows.Forms.Panel();
        this.panel_BlockStatus = new System.Windows.Forms.Panel();
        this.panel_ToolMenu = new System.Windows.Forms.Panel();
        this.panel_StatusPadLeft = new System.Windows.Forms.Panel();
        this.panel_StatusPadRight = new System.Windows.Forms.Panel();
        this.panel_ModemStatusButton = new System.Windows.Forms.Panel();
        this.panel_PerfStatsButton = new System.Windows.Forms.Panel();
        this.panel_EventLogButton = new System.Windows.Forms.Panel();
        this.panel_WebBrowserButton = new System.Windows.Forms.Panel();
        this.panel_CloseButton = new System.Windows.Forms.Panel();
        this.lblStatus = new System.Windows.Forms.Label();
        this.lbl_ModemStatusButton = new System.Windows.Forms.Label();
        this.lbl_PerfStatsButton = new System.Windows.Forms.Label();
        this.lbl_EventLogButton = new System.Windows.Forms.Label();
        this.lbl_WebBrowserButton = new System.Windows.Forms.Label();
        this.lbl_CloseButton = new System.Windows.Forms.Label();
        this.lblTitle = new System.Windows.Forms.Label();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
        this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.minimiseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
        this.ResetLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.visitNewWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.runOnStartupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.onMonitoringIssuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.minimiseToolbarOnCloseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
        this.tmrMessages = new System.Windows.Forms.Timer(this.components);
        this.tmrStatusColour = new System.Windows.Forms.Timer(this.components);
        this.communicationTimer = new System.Windows.Forms.Timer(this.components);
        this.refreshTimer = new System.Windows.Forms.Timer(this.components);
        this.actionListProviderBasic1 = new Burkovsky.Controls.ActionListProviderBasic();
        this.action1 = new Burkovsky.Controls.Action();
        this.action2 = new Burkovsky.Controls.Action();
        this.action3 = new Burkovsky.Controls.Action();
        this.action4 = new Burkovsky.Controls.Action();
        this.action5 = new Burkovsky.Controls.Action();
        this.action6 = new Burkovsky.Controls.Action();
        this.action7 = new Burkovsky.Controls.Action();
        this.action8 = new Burkovsky.Controls.Action();
        this.panel_TitleBar.SuspendLayout();
        this.panel_FormMenu.SuspendLayout();
        this.panel_BlockStatus.SuspendLayout();
        this.panel_ToolMenu.SuspendLayout();
        this.panel_ModemStatusButton.SuspendLayout();
        this.panel_PerfStatsButton.SuspendLayout();
        this.panel_EventLogButton.SuspendLayout();
        this.panel_WebBrowserButton.SuspendLayout();
        this.panel_CloseButton.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        this.contextMenuStrip1.SuspendLayout();
        this.SuspendLayout();
        // 
        // panel_TitleBar
        // 
        this.panel_TitleBar.BackColor = System.Drawing.Color.DimGray;
        this.panel_TitleBar.Controls.Add(this.panel_BlockStatus);
        this.panel_TitleBar.Controls.Add(this.panel_FormMenu);
        this.panel_TitleBar.Controls.Add(this.panel_ToolMenu);
        this.panel_TitleBar.Dock = System.Windows.Forms.DockStyle.Top;
        this.panel_TitleBar.Location = new System.Drawing.Point(0, 0);
        this.panel_TitleBar.Name = "panel_TitleBar";
        this.panel_TitleBar.Size = new System.Drawing.Size(1131, 40);
        this.panel_TitleBar.TabIndex = 0;
        this.panel_TitleBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseDown);
        this.panel_TitleBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseMove);
        this.panel_TitleBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseUp);
        // 
        // panel_ToolMenu
        // 
        this.panel_ToolMenu.Controls.Add(this.lblTitle);
        this.panel_ToolMenu.Controls.Add(this.pictureBox1);
        this.panel_ToolMenu.Dock = System.Windows.Forms.DockStyle.Left;
        this.panel_ToolMenu.Location = new System.Drawing.Point(0, 0);
        this.panel_ToolMenu.Name = "panel_ToolMenu";
        this.panel_ToolMenu.Size = new System.Drawing.Size(180, 40);
        this.panel_ToolMenu.TabIndex = 0;
        this.panel_ToolMenu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseDown);
        this.panel_ToolMenu.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseMove);
        this.panel_ToolMenu.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseUp);
        // 
        // pictureBox1
        // 
        this.pictureBox1.Image = ImageResources.GetBitmap06();
        this.pictureBox1.Location = new System.Drawing.Point(4, 4);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new System.Drawing.Size(32, 32);
        this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.pictureBox1.TabStop = false;
        // 
        // lblTitle
        // 
        this.lblTitle.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 12F, System.Drawing.FontStyle.Bold);
        this.lblTitle.ForeColor = System.Drawing.Color.Gainsboro;
        this.lblTitle.Location = new System.Drawing.Point(40, 0);
        this.lblTitle.Name = "lblTitle";
        this.lblTitle.Size = new System.Drawing.Size(140, 40);
        this.lblTitle.TabIndex = 0;
        this.lblTitle.Text = "ModemWatcher";
        this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseDown);
        this.lblTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseMove);
        this.lblTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseUp);
        // 
        // panel_BlockStatus
        // 
        this.panel_BlockStatus.Controls.Add(this.lblStatus);
        this.panel_BlockStatus.Controls.Add(this.panel_StatusPadLeft);
        this.panel_BlockStatus.Controls.Add(this.panel_StatusPadRight);
        this.panel_BlockStatus.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel_BlockStatus.Location = new System.Drawing.Point(180, 0);
        this.panel_BlockStatus.Name = "panel_BlockStatus";
        this.panel_BlockStatus.Size = new System.Drawing.Size(451, 40);
        this.panel_BlockStatus.TabIndex = 1;
        // 
        // panel_StatusPadLeft
        // 
        this.panel_StatusPadLeft.Dock = System.Windows.Forms.DockStyle.Left;
        this.panel_StatusPadLeft.Location = new System.Drawing.Point(0, 0);
        this.panel_StatusPadLeft.Name = "panel_StatusPadLeft";
        this.panel_StatusPadLeft.Size = new System.Drawing.Size(10, 40);
        this.panel_StatusPadLeft.TabIndex = 0;
        // 
        // panel_StatusPadRight
        // 
        this.panel_StatusPadRight.Dock = System.Windows.Forms.DockStyle.Right;
        this.panel_StatusPadRight.Location = new System.Drawing.Point(441, 0);
        this.panel_StatusPadRight.Name = "panel_StatusPadRight";
        this.panel_StatusPadRight.Size = new System.Drawing.Size(10, 40);
        this.panel_StatusPadRight.TabIndex = 1;
        // 
        // lblStatus
        // 
        this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lblStatus.ForeColor = System.Drawing.Color.Gainsboro;
        this.lblStatus.Location = new System.Drawing.Point(10, 0);
        this.lblStatus.Name = "lblStatus";
        this.lblStatus.Size = new System.Drawing.Size(431, 40);
        this.lblStatus.TabIndex = 2;
        this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.lblStatus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseDown);
        this.lblStatus.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseMove);
        this.lblStatus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseUp);
        // 
        // panel_FormMenu
        // 
        this.panel_FormMenu.Controls.Add(this.panel_CloseButton);
        this.panel_FormMenu.Controls.Add(this.panel_WebBrowserButton);
        this.panel_FormMenu.Controls.Add(this.panel_EventLogButton);
        this.panel_FormMenu.Controls.Add(this.panel_PerfStatsButton);
        this.panel_FormMenu.Controls.Add(this.panel_ModemStatusButton);
        this.panel_FormMenu.Dock = System.Windows.Forms.DockStyle.Right;
        this.panel_FormMenu.Location = new System.Drawing.Point(631, 0);
        this.panel_FormMenu.Name = "panel_FormMenu";
        this.panel_FormMenu.Size = new System.Drawing.Size(500, 40);
        this.panel_FormMenu.TabIndex = 2;
        // 
        // panel_ModemStatusButton
        // 
        this.panel_ModemStatusButton.Controls.Add(this.lbl_ModemStatusButton);
        this.panel_ModemStatusButton.Dock = System.Windows.Forms.DockStyle.Left;
        this.panel_ModemStatusButton.Location = new System.Drawing.Point(0, 0);
        this.panel_ModemStatusButton.Name = "panel_ModemStatusButton";
        this.panel_ModemStatusButton.Size = new System.Drawing.Size(115, 40);
        this.panel_ModemStatusButton.TabIndex = 0;
        // 
        // lbl_ModemStatusButton
        // 
        this.lbl_ModemStatusButton.Cursor = System.Windows.Forms.Cursors.Hand;
        this.lbl_ModemStatusButton.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lbl_ModemStatusButton.ForeColor = System.Drawing.Color.Gainsboro;
        this.lbl_ModemStatusButton.Location = new System.Drawing.Point(0, 0);
        this.lbl_ModemStatusButton.Name = "lbl_ModemStatusButton";
        this.lbl_ModemStatusButton.Size = new System.Drawing.Size(115, 40);
        this.lbl_ModemStatusButton.TabIndex = 0;
        this.lbl_ModemStatusButton.Text = "Modem status";
        this.lbl_ModemStatusButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.lbl_ModemStatusButton.Click += new System.EventHandler(this.ModemStatus_Click);
        // 
        // panel_PerfStatsButton
        // 
        this.panel_PerfStatsButton.Controls.Add(this.lbl_PerfStatsButton);
        this.panel_PerfStatsButton.Dock = System.Windows.Forms.DockStyle.Left;
        this.panel_PerfStatsButton.Location = new System.Drawing.Point(115, 0);
        this.panel_PerfStatsButton.Name = "panel_PerfStatsButton";
        this.panel_PerfStatsButton.Size = new System.Drawing.Size(115, 40);
        this.panel_PerfStatsButton.TabIndex = 1;
        // 
        // lbl_PerfStatsButton
        // 
        this.lbl_PerfStatsButton.Cursor = System.Windows.Forms.Cursors.Hand;
        this.lbl_PerfStatsButton.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lbl_PerfStatsButton.ForeColor = System.Drawing.Color.Gainsboro;
        this.lbl_PerfStatsButton.Location = new System.Drawing.Point(0, 0);
        this.lbl_PerfStatsButton.Name = "lbl_PerfStatsButton";
        this.lbl_PerfStatsButton.Size = new System.Drawing.Size(115, 40);
        this.lbl_PerfStatsButton.TabIndex = 0;
        this.lbl_PerfStatsButton.Text = "Performance";
        this.lbl_PerfStatsButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.lbl_PerfStatsButton.Click += new System.EventHandler(this.PerfStats_Click);
        // 
        // panel_EventLogButton
        // 
        this.panel_EventLogButton.Controls.Add(this.lbl_EventLogButton);
        this.panel_EventLogButton.Dock = System.Windows.Forms.DockStyle.Left;
        this.panel_EventLogButton.Location = new System.Drawing.Point(230, 0);
        this.panel_EventLogButton.Name = "panel_EventLogButton";
        this.panel_EventLogButton.Size = new System.Drawing.Size(115, 40);
        this.panel_EventLogButton.TabIndex = 2;
        // 
        // lbl_EventLogButton
        // 
        this.lbl_EventLogButton.Cursor = System.Windows.Forms.Cursors.Hand;
        this.lbl_EventLogButton.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lbl_EventLogButton.ForeColor = System.Drawing.Color.Gainsboro;
        this.lbl_EventLogButton.Location = new System.Drawing.Point(0, 0);
        this.lbl_EventLogButton.Name = "lbl_EventLogButton";
        this.lbl_EventLogButton.Size = new System.Drawing.Size(115, 40);
        this.lbl_EventLogButton.TabIndex = 0;
        this.lbl_EventLogButton.Text = "Event log";
        this.lbl_EventLogButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.lbl_EventLogButton.Click += new System.EventHandler(this.EventLog_Click);
        // 
        // panel_WebBrowserButton
        // 
        this.panel_WebBrowserButton.Controls.Add(this.lbl_WebBrowserButton);
        this.panel_WebBrowserButton.Dock = System.Windows.Forms.DockStyle.Left;
        this.panel_WebBrowserButton.Location = new System.Drawing.Point(345, 0);
        this.panel_WebBrowserButton.Name = "panel_WebBrowserButton";
        this.panel_WebBrowserButton.Size = new System.Drawing.Size(115, 40);
        this.panel_WebBrowserButton.TabIndex = 3;
        // 
        // lbl_WebBrowserButton
        // 
        this.lbl_WebBrowserButton.Cursor = System.Windows.Forms.Cursors.Hand;
        this.lbl_WebBrowserButton.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lbl_WebBrowserButton.ForeColor = System.Drawing.Color.Gainsboro;
        this.lbl_WebBrowserButton.Location = new System.Drawing.Point(0, 0);
        this.lbl_WebBrowserButton.Name = "lbl_WebBrowserButton";
        this.lbl_WebBrowserButton.Size = new System.Drawing.Size(115, 40);
        this.lbl_WebBrowserButton.TabIndex = 0;
        this.lbl_WebBrowserButton.Text = "Web page";
        this.lbl_WebBrowserButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.lbl_WebBrowserButton.Click += new System.EventHandler(this.WebBrowser_Click);
        // 
        // panel_CloseButton
        // 
        this.panel_CloseButton.Controls.Add(this.lbl_CloseButton);
        this.panel_CloseButton.Dock = System.Windows.Forms.DockStyle.Left;
        this.panel_CloseButton.Location = new System.Drawing.Point(460, 0);
        this.panel_CloseButton.Name = "panel_CloseButton";
        this.panel_CloseButton.Size = new System.Drawing.Size(40, 40);
        this.panel_CloseButton.TabIndex = 4;
        // 
        // lbl_CloseButton
        // 
        this.lbl_CloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
        this.lbl_CloseButton.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lbl_CloseButton.ForeColor = System.Drawing.Color.Gainsboro;
        this.lbl_CloseButton.Location = new System.Drawing.Point(0, 0);
        this.lbl_CloseButton.Name = "lbl_CloseButton";
        this.lbl_CloseButton.Size = new System.Drawing.Size(40, 40);
        this.lbl_CloseButton.TabIndex = 0;
        this.lbl_CloseButton.Text = "X";
        this.lbl_CloseButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.lbl_CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
        // 
        // panel_Content
        // 
        this.panel_Content.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel_Content.Location = new System.Drawing.Point(0, 40);
        this.panel_Content.Name = "panel_Content";
        this.panel_Content.Size = new System.Drawing.Size(1131, 572);
        this.panel_Content.TabIndex = 1;
        // 
        // trayIcon
        // 
        this.trayIcon.ContextMenuStrip = this.contextMenuStrip1;
        this.trayIcon.Icon = System.Drawing.SystemIcons.Application;
        this.trayIcon.Text = "ModemWatcher";
        this.trayIcon.DoubleClick += new System.EventHandler(this.trayIcon_DoubleClick);
        // 
        // contextMenuStrip1
        // 
        this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.visitNewWebsiteToolStripMenuItem,
            this.ResetLinkToolStripMenuItem,
            this.toolStripSeparator1,
            this.runOnStartupToolStripMenuItem,
            this.onMonitoringIssuesToolStripMenuItem,
            this.minimiseToolbarOnCloseToolStripMenuItem,
            this.toolStripSeparator2,
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripSeparator3,
            this.minimiseToolStripMenuItem,
            this.toolStripSeparator4,
            this.closeToolStripMenuItem});
        this.contextMenuStrip1.Name = "contextMenuStrip1";
        this.contextMenuStrip1.Size = new System.Drawing.Size(230, 226);
        // 
        // visitNewWebsiteToolStripMenuItem
        // 
        this.visitNewWebsiteToolStripMenuItem.Name = "visitNewWebsiteToolStripMenuItem";
        this.visitNewWebsiteToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
        this.visitNewWebsiteToolStripMenuItem.Text = "Modem web page";
        this.visitNewWebsiteToolStripMenuItem.Click += new System.EventHandler(this.visitNewWebsiteToolStripMenuItem_Click);
        // 
        // ResetLinkToolStripMenuItem
        // 
        this.ResetLinkToolStripMenuItem.Name = "ResetLinkToolStripMenuItem";
        this.ResetLinkToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
        this.ResetLinkToolStripMenuItem.Text = "Reset line now";
        this.ResetLinkToolStripMenuItem.Click += new System.EventHandler(this.ResetLinkToolStripMenuItem_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(226, 6);
        // 
        // runOnStartupToolStripMenuItem
        // 
        this.runOnStartupToolStripMenuItem.Name = "runOnStartupToolStripMenuItem";
        this.runOnStartupToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
        this.runOnStartupToolStripMenuItem.Text = "Run at startup";
        this.runOnStartupToolStripMenuItem.Click += new System.EventHandler(this.runOnStartupToolStripMenuItem_Click);
        // 
        // onMonitoringIssuesToolStripMenuItem
        // 
        this.onMonitoringIssuesToolStripMenuItem.Name = "onMonitoringIssuesToolStripMenuItem";
        this.onMonitoringIssuesToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
        this.onMonitoringIssuesToolStripMenuItem.Text = "Reset line when it drops";
        this.onMonitoringIssuesToolStripMenuItem.Click += new System.EventHandler(this.onMonitoringIssuesToolStripMenuItem_Click);
        // 
        // minimiseToolbarOnCloseToolStripMenuItem
        // 
        this.minimiseToolbarOnCloseToolStripMenuItem.Name = "minimiseToolbarOnCloseToolStripMenuItem";
        this.minimiseToolbarOnCloseToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
        this.minimiseToolbarOnCloseToolStripMenuItem.Text = "Minimise on close";
        this.minimiseToolbarOnCloseToolStripMenuItem.Click += new System.EventHandler(this.minimiseToolbarOnCloseToolStripMenuItem_Click);
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new System.Drawing.Size(226, 6);
        // 
        // toolStripMenuItem1
        // 
        this.toolStripMenuItem1.Name = "toolStripMenuItem1";
        this.toolStripMenuItem1.Size = new System.Drawing.Size(229, 22);
        this.toolStripMenuItem1.Text = "Settings";
        this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
        // 
        // toolStripMenuItem2
        // 
        this.toolStripMenuItem2.Name = "toolStripMenuItem2";
        this.toolStripMenuItem2.Size = new System.Drawing.Size(229, 22);
        this.toolStripMenuItem2.Text = "About";
        this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
        // 
        // toolStripSeparator3
        // 
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        this.toolStripSeparator3.Size = new System.Drawing.Size(226, 6);
        // 
        // minimiseToolStripMenuItem
        // 
        this.minimiseToolStripMenuItem.Name = "minimiseToolStripMenuItem";
        this.minimiseToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
        this.minimiseToolStripMenuItem.Text = "Minimise";
        this.minimiseToolStripMenuItem.Click += new System.EventHandler(this.minimiseToolStripMenuItem_Click);
        // 
        // toolStripSeparator4
        // 
        this.toolStripSeparator4.Name = "toolStripSeparator4";
        this.toolStripSeparator4.Size = new System.Drawing.Size(226, 6);
        // 
        // closeToolStripMenuItem
        // 
        this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
        this.closeToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
        this.closeToolStripMenuItem.Text = "Close";
        this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
        // 
        // tmrMessages
        // 
        this.tmrMessages.Interval = 3000;
        this.tmrMessages.Tick += new System.EventHandler(this.tmrMessages_Tick);
        // 
        // tmrStatusColour
        // 
        this.tmrStatusColour.Interval = 1000;
        this.tmrStatusColour.Tick += new System.EventHandler(this.tmrStatusColour_Tick);
        // 
        // communicationTimer
        // 
        this.communicationTimer.Interval = 1000;
        // 
        // refreshTimer
        // 
        this.refreshTimer.Enabled = true;
        this.refreshTimer.Interval = 250;
        this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
        // 
        // MainForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.Gray;
        this.ClientSize = new System.Drawing.Size(1131, 612);
        this.Controls.Add(this.panel_Content);
        this.Controls.Add(this.panel_TitleBar);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Icon = System.Drawing.SystemIcons.Application;
        this.Name = "MainForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "ModemWatcher";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
        this.Shown += new System.EventHandler(this.MainForm_Shown);
        this.panel_TitleBar.ResumeLayout(false);
        this.panel_FormMenu.ResumeLayout(false);
        this.panel_BlockStatus.ResumeLayout(false);
        this.panel_ToolMenu.ResumeLayout(false);
        this.panel_ModemStatusButton.ResumeLayout(false);
        this.panel_PerfStatsButton.ResumeLayout(false);
        this.panel_EventLogButton.ResumeLayout(false);
        this.panel_WebBrowserButton.ResumeLayout(false);
        this.panel_CloseButton.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.contextMenuStrip1.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion
}
