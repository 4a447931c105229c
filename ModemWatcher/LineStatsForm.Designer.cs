partial class LineStatsForm
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.panel1 = new System.Windows.Forms.Panel();
        this.panelMainPanel = new System.Windows.Forms.Panel();
        this.panelRecording = new System.Windows.Forms.Panel();
        this.btnViewer = new System.Windows.Forms.Button();
        this.btnSeeData = new System.Windows.Forms.Button();
        this.btnOptions = new System.Windows.Forms.Button();
        this.btnRecording = new System.Windows.Forms.Button();
        this.panelStatus = new System.Windows.Forms.Panel();
        this.panelErrorInfo = new System.Windows.Forms.Panel();
        this.btnClearError = new System.Windows.Forms.Button();
        this.txtErrorMessage = new System.Windows.Forms.TextBox();
        this.lblErrorPrompt = new System.Windows.Forms.Label();
        this.panelADSLSpeed = new System.Windows.Forms.Panel();
        this.txtSpeed = new System.Windows.Forms.TextBox();
        this.lblSpeed = new System.Windows.Forms.Label();
        this.panelDSLNoise = new System.Windows.Forms.Panel();
        this.txtNoise = new System.Windows.Forms.TextBox();
        this.lblNoise = new System.Windows.Forms.Label();
        this.panelDSLAttenuation = new System.Windows.Forms.Panel();
        this.txtAttenuation = new System.Windows.Forms.TextBox();
        this.lblAttenuation = new System.Windows.Forms.Label();
        this.panel4 = new System.Windows.Forms.Panel();
        this.panelResetStatus = new System.Windows.Forms.Panel();
        this.progressBarThinking = new System.Windows.Forms.ProgressBar();
        this.lblWaiting = new System.Windows.Forms.Label();
        this.menuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.miSpeedCheck30S = new System.Windows.Forms.ToolStripMenuItem();
        this.miSpeedCheck1M = new System.Windows.Forms.ToolStripMenuItem();
        this.miSpeedCheck5M = new System.Windows.Forms.ToolStripMenuItem();
        this.miSpeedCheck1H = new System.Windows.Forms.ToolStripMenuItem();
        this.miSpeedCheck6H = new System.Windows.Forms.ToolStripMenuItem();
        this.miSpeedCheck12H = new System.Windows.Forms.ToolStripMenuItem();
        this.miSpeedCheck24H = new System.Windows.Forms.ToolStripMenuItem();
        this.timerRecordData = new System.Windows.Forms.Timer(this.components);
        this.bwRecording = new System.ComponentModel.BackgroundWorker();
        this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.miLoadNone = new System.Windows.Forms.ToolStripMenuItem();
        this.miLoadLast100 = new System.Windows.Forms.ToolStripMenuItem();
        this.miLoadAll = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.miClearLog = new System.Windows.Forms.ToolStripMenuItem();
        this.miClearLastNPoints = new System.Windows.Forms.ToolStripMenuItem();
        this.menuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.miViewChart = new System.Windows.Forms.ToolStripMenuItem();
        this.miViewLineStats = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.miViewMessageLog = new System.Windows.Forms.ToolStripMenuItem();
        this.RecordDataObj = new ModemWatcher.Data.DatabaseDataSet();
        this.lineStatsBindingSource = new System.Windows.Forms.BindingSource(this.components);
        this.LineStatsTableAdapter = new ModemWatcher.Data.DatabaseDataSetTableAdapters.LineStatsTableAdapter();
        this.queriesTableAdaptor = new ModemWatcher.Data.DatabaseDataSetTableAdapters.QueriesTableAdaptor();
        this.timerAutoResetCounter = new System.Windows.Forms.Timer(this.components);
        this.panel1.SuspendLayout();
        this.panelRecording.SuspendLayout();
        this.panelStatus.SuspendLayout();
        this.panelErrorInfo.SuspendLayout();
        this.panelADSLSpeed.SuspendLayout();
        this.panelDSLNoise.SuspendLayout();
        this.panelDSLAttenuation.SuspendLayout();
        this.panelResetStatus.SuspendLayout();
        this.menuStrip1.SuspendLayout();
        this.contextMenuStrip3.SuspendLayout();
        this.menuStrip2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.RecordDataObj)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lineStatsBindingSource)).BeginInit();
        this.SuspendLayout();
        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.panelMainPanel);
        this.panel1.Controls.Add(this.panelRecording);
        this.panel1.Controls.Add(this.panelStatus);
        this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel1.Location = new System.Drawing.Point(0, 0);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(1131, 572);
        this.panel1.TabIndex = 0;
        // 
        // panelMainPanel
        // 
        this.panelMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelMainPanel.Location = new System.Drawing.Point(0, 30);
        this.panelMainPanel.Name = "panelMainPanel";
        this.panelMainPanel.Size = new System.Drawing.Size(1131, 516);
        this.panelMainPanel.TabIndex = 1;
        // 
        // panelRecording
        // 
        this.panelRecording.Controls.Add(this.btnViewer);
        this.panelRecording.Controls.Add(this.btnSeeData);
        this.panelRecording.Controls.Add(this.btnOptions);
        this.panelRecording.Controls.Add(this.btnRecording);
        this.panelRecording.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelRecording.Location = new System.Drawing.Point(0, 0);
        this.panelRecording.Name = "panelRecording";
        this.panelRecording.Size = new System.Drawing.Size(1131, 30);
        this.panelRecording.TabIndex = 0;
        // 
        // btnViewer
        // 
        this.btnViewer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnViewer.Location = new System.Drawing.Point(246, 3);
        this.btnViewer.Name = "btnViewer";
        this.btnViewer.Size = new System.Drawing.Size(75, 23);
        this.btnViewer.TabIndex = 3;
        this.btnViewer.Text = "Log";
        this.btnViewer.UseVisualStyleBackColor = true;
        this.btnViewer.Click += new System.EventHandler(this.Viewer_MenuClick);
        // 
        // btnSeeData
        // 
        this.btnSeeData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnSeeData.Image = ImageResources.GetBitmap05();
        this.btnSeeData.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.btnSeeData.Location = new System.Drawing.Point(165, 3);
        this.btnSeeData.Name = "btnSeeData";
        this.btnSeeData.Size = new System.Drawing.Size(75, 23);
        this.btnSeeData.TabIndex = 2;
        this.btnSeeData.Text = "Chart";
        this.btnSeeData.UseVisualStyleBackColor = true;
        this.btnSeeData.Click += new System.EventHandler(this.SeeData_MenuClick);
        // 
        // btnOptions
        // 
        this.btnOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnOptions.Image = ImageResources.GetBitmap05();
        this.btnOptions.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.btnOptions.Location = new System.Drawing.Point(84, 3);
        this.btnOptions.Name = "btnOptions";
        this.btnOptions.Size = new System.Drawing.Size(75, 23);
        this.btnOptions.TabIndex = 1;
        this.btnOptions.Text = "Options";
        this.btnOptions.UseVisualStyleBackColor = true;
        this.btnOptions.Click += new System.EventHandler(this.OptionStatus_MenuClick);
        // 
        // btnRecording
        // 
        this.btnRecording.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnRecording.Image = ImageResources.GetBitmap05();
        this.btnRecording.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.btnRecording.Location = new System.Drawing.Point(3, 3);
        this.btnRecording.Name = "btnRecording";
        this.btnRecording.Size = new System.Drawing.Size(75, 23);
        this.btnRecording.TabIndex = 0;
        this.btnRecording.Text = "Recording";
        this.btnRecording.UseVisualStyleBackColor = true;
        this.btnRecording.Click += new System.EventHandler(this.RecordStatus_MenuClick);
        // 
        // panelStatus
        // 
        this.panelStatus.BackColor = System.Drawing.Color.Gray;
        this.panelStatus.Controls.Add(this.panelErrorInfo);
        this.panelStatus.Controls.Add(this.panelADSLSpeed);
        this.panelStatus.Controls.Add(this.panelDSLNoise);
        this.panelStatus.Controls.Add(this.panelDSLAttenuation);
        this.panelStatus.Controls.Add(this.panel4);
        this.panelStatus.Controls.Add(this.panelResetStatus);
        this.panelStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelStatus.Location = new System.Drawing.Point(0, 546);
        this.panelStatus.Name = "panelStatus";
        this.panelStatus.Size = new System.Drawing.Size(1131, 26);
        this.panelStatus.TabIndex = 25;
        // 
        // panelErrorInfo
        // 
        this.panelErrorInfo.Controls.Add(this.btnClearError);
        this.panelErrorInfo.Controls.Add(this.txtErrorMessage);
        this.panelErrorInfo.Controls.Add(this.lblErrorPrompt);
        this.panelErrorInfo.Dock = System.Windows.Forms.DockStyle.Left;
        this.panelErrorInfo.Location = new System.Drawing.Point(213, 0);
        this.panelErrorInfo.Name = "panelErrorInfo";
        this.panelErrorInfo.Size = new System.Drawing.Size(439, 26);
        this.panelErrorInfo.TabIndex = 28;
        this.panelErrorInfo.Visible = false;
        // 
        // btnClearError
        // 
        this.btnClearError.Location = new System.Drawing.Point(409, 5);
        this.btnClearError.Name = "btnClearError";
        this.btnClearError.Size = new System.Drawing.Size(18, 17);
        this.btnClearError.TabIndex = 16;
        this.btnClearError.Text = StringTable.GetString(-239319617);
        this.btnClearError.UseVisualStyleBackColor = true;
        this.btnClearError.Visible = false;
        // 
        // txtErrorMessage
        // 
        this.txtErrorMessage.BackColor = System.Drawing.Color.LightGray;
        this.txtErrorMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.txtErrorMessage.Enabled = false;
        this.txtErrorMessage.ForeColor = System.Drawing.Color.Black;
        this.txtErrorMessage.Location = new System.Drawing.Point(67, 7);
        this.txtErrorMessage.Name = "txtErrorMessage";
        this.txtErrorMessage.Size = new System.Drawing.Size(342, 13);
        this.txtErrorMessage.TabIndex = 14;
        // 
        // lblErrorPrompt
        // 
        this.lblErrorPrompt.AutoSize = true;
        this.lblErrorPrompt.ForeColor = System.Drawing.Color.Black;
        this.lblErrorPrompt.Location = new System.Drawing.Point(3, 6);
        this.lblErrorPrompt.Name = "lblErrorPrompt";
        this.lblErrorPrompt.Size = new System.Drawing.Size(58, 13);
        this.lblErrorPrompt.TabIndex = 15;
        this.lblErrorPrompt.Text = StringTable.GetString(-239319728);
        // 
        // panelADSLSpeed
        // 
        this.panelADSLSpeed.Controls.Add(this.txtSpeed);
        this.panelADSLSpeed.Controls.Add(this.lblSpeed);
        this.panelADSLSpeed.Dock = System.Windows.Forms.DockStyle.Right;
        this.panelADSLSpeed.Location = new System.Drawing.Point(853, 0);
        this.panelADSLSpeed.Name = "panelADSLSpeed";
        this.panelADSLSpeed.Size = new System.Drawing.Size(91, 26);
        this.panelADSLSpeed.TabIndex = 26;
        // 
        // txtSpeed
        // 
        this.txtSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.txtSpeed.BackColor = System.Drawing.Color.LightGray;
        this.txtSpeed.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.txtSpeed.Enabled = false;
        this.txtSpeed.ForeColor = System.Drawing.Color.Black;
        this.txtSpeed.Location = new System.Drawing.Point(45, 7);
        this.txtSpeed.Name = "txtSpeed";
        this.txtSpeed.Size = new System.Drawing.Size(40, 13);
        this.txtSpeed.TabIndex = 14;
        this.txtSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // lblSpeed
        // 
        this.lblSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.lblSpeed.AutoSize = true;
        this.lblSpeed.ForeColor = System.Drawing.Color.Black;
        this.lblSpeed.Location = new System.Drawing.Point(5, 7);
        this.lblSpeed.Name = "lblSpeed";
        this.lblSpeed.Size = new System.Drawing.Size(34, 13);
        this.lblSpeed.TabIndex = 15;
        this.lblSpeed.Text = "Speed:";
        // 
        // panelDSLNoise
        // 
        this.panelDSLNoise.Controls.Add(this.txtNoise);
        this.panelDSLNoise.Controls.Add(this.lblNoise);
        this.panelDSLNoise.Dock = System.Windows.Forms.DockStyle.Right;
        this.panelDSLNoise.Location = new System.Drawing.Point(944, 0);
        this.panelDSLNoise.Name = "panelDSLNoise";
        this.panelDSLNoise.Size = new System.Drawing.Size(94, 26);
        this.panelDSLNoise.TabIndex = 25;
        // 
        // txtNoise
        // 
        this.txtNoise.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.txtNoise.BackColor = System.Drawing.Color.LightGray;
        this.txtNoise.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.txtNoise.Enabled = false;
        this.txtNoise.ForeColor = System.Drawing.Color.Black;
        this.txtNoise.Location = new System.Drawing.Point(48, 7);
        this.txtNoise.Name = "txtNoise";
        this.txtNoise.Size = new System.Drawing.Size(40, 13);
        this.txtNoise.TabIndex = 17;
        this.txtNoise.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // lblNoise
        // 
        this.lblNoise.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.lblNoise.AutoSize = true;
        this.lblNoise.ForeColor = System.Drawing.Color.Black;
        this.lblNoise.Location = new System.Drawing.Point(5, 7);
        this.lblNoise.Name = "lblNoise";
        this.lblNoise.Size = new System.Drawing.Size(37, 13);
        this.lblNoise.TabIndex = 18;
        this.lblNoise.Text = "DSL N";
        // 
        // panelDSLAttenuation
        // 
        this.panelDSLAttenuation.Controls.Add(this.txtAttenuation);
        this.panelDSLAttenuation.Controls.Add(this.lblAttenuation);
        this.panelDSLAttenuation.Dock = System.Windows.Forms.DockStyle.Right;
        this.panelDSLAttenuation.Location = new System.Drawing.Point(1038, 0);
        this.panelDSLAttenuation.Name = "panelDSLAttenuation";
        this.panelDSLAttenuation.Size = new System.Drawing.Size(79, 26);
        this.panelDSLAttenuation.TabIndex = 24;
        // 
        // txtAttenuation
        // 
        this.txtAttenuation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.txtAttenuation.BackColor = System.Drawing.Color.LightGray;
        this.txtAttenuation.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.txtAttenuation.Enabled = false;
        this.txtAttenuation.ForeColor = System.Drawing.Color.Black;
        this.txtAttenuation.Location = new System.Drawing.Point(33, 7);
        this.txtAttenuation.Name = "txtAttenuation";
        this.txtAttenuation.ReadOnly = true;
        this.txtAttenuation.Size = new System.Drawing.Size(40, 13);
        this.txtAttenuation.TabIndex = 20;
        this.txtAttenuation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // lblAttenuation
        // 
        this.lblAttenuation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.lblAttenuation.AutoSize = true;
        this.lblAttenuation.ForeColor = System.Drawing.Color.Black;
        this.lblAttenuation.Location = new System.Drawing.Point(4, 6);
        this.lblAttenuation.Name = "lblAttenuation";
        this.lblAttenuation.Size = new System.Drawing.Size(23, 13);
        this.lblAttenuation.TabIndex = 21;
        this.lblAttenuation.Text = "DSL";
        // 
        // panel4
        // 
        this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
        this.panel4.Location = new System.Drawing.Point(1117, 0);
        this.panel4.Name = "panel4";
        this.panel4.Size = new System.Drawing.Size(14, 26);
        this.panel4.TabIndex = 23;
        // 
        // panelResetStatus
        // 
        this.panelResetStatus.Controls.Add(this.progressBarThinking);
        this.panelResetStatus.Controls.Add(this.lblWaiting);
        this.panelResetStatus.Dock = System.Windows.Forms.DockStyle.Left;
        this.panelResetStatus.Location = new System.Drawing.Point(0, 0);
        this.panelResetStatus.Name = "panelResetStatus";
        this.panelResetStatus.Size = new System.Drawing.Size(213, 26);
        this.panelResetStatus.TabIndex = 29;
        this.panelResetStatus.Visible = false;
        // 
        // progressBarThinking
        // 
        this.progressBarThinking.Location = new System.Drawing.Point(99, 6);
        this.progressBarThinking.MarqueeAnimationSpeed = 25;
        this.progressBarThinking.Name = "progressBarThinking";
        this.progressBarThinking.Size = new System.Drawing.Size(100, 15);
        this.progressBarThinking.Step = 1;
        this.progressBarThinking.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
        this.progressBarThinking.TabIndex = 16;
        // 
        // lblWaiting
        // 
        this.lblWaiting.AutoSize = true;
        this.lblWaiting.ForeColor = System.Drawing.Color.Black;
        this.lblWaiting.Location = new System.Drawing.Point(3, 6);
        this.lblWaiting.Name = "lblWaiting";
        this.lblWaiting.Size = new System.Drawing.Size(90, 13);
        this.lblWaiting.TabIndex = 15;
        this.lblWaiting.Text = "Performing Reset";
        // 
        // menuStrip1
        // 
        this.menuStrip1.BackColor = System.Drawing.Color.Gray;
        this.menuStrip1.BackgroundImage = ImageResources.GetBitmap13();
        this.menuStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.miSpeedCheck30S,
        this.miSpeedCheck1M,
        this.miSpeedCheck5M,
        this.miSpeedCheck1H,
        this.miSpeedCheck6H,
        this.miSpeedCheck12H,
        this.miSpeedCheck24H});
        this.menuStrip1.Name = "menuStrip1";
        this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        this.menuStrip1.Size = new System.Drawing.Size(165, 158);
        // 
        // miSpeedCheck30S
        // 
        this.miSpeedCheck30S.Checked = true;
        this.miSpeedCheck30S.CheckState = System.Windows.Forms.CheckState.Checked;
        this.miSpeedCheck30S.ForeColor = System.Drawing.Color.Gainsboro;
        this.miSpeedCheck30S.Image = ImageResources.GetBitmap14();
        this.miSpeedCheck30S.Name = "miSpeedCheck30S";
        this.miSpeedCheck30S.Size = new System.Drawing.Size(164, 22);
        this.miSpeedCheck30S.Text = StringTable.GetString(-239319510);
        this.miSpeedCheck30S.Click += new System.EventHandler(this.miSpeedCheck30S_Click);
        // 
        // miSpeedCheck1M
        // 
        this.miSpeedCheck1M.ForeColor = System.Drawing.Color.Gainsboro;
        this.miSpeedCheck1M.Name = "miSpeedCheck1M";
        this.miSpeedCheck1M.Size = new System.Drawing.Size(164, 22);
        this.miSpeedCheck1M.Text = StringTable.GetString(-239314393);
        this.miSpeedCheck1M.Click += new System.EventHandler(this.miSpeedCheck1M_Click);
        // 
        // miSpeedCheck5M
        // 
        this.miSpeedCheck5M.ForeColor = System.Drawing.Color.Gainsboro;
        this.miSpeedCheck5M.Name = "miSpeedCheck5M";
        this.miSpeedCheck5M.Size = new System.Drawing.Size(164, 22);
        this.miSpeedCheck5M.Text = StringTable.GetString(-239314380);
        this.miSpeedCheck5M.Click += new System.EventHandler(this.miSpeedCheck5M_Click);
        // 
        // miSpeedCheck1H
        // 
        this.miSpeedCheck1H.ForeColor = System.Drawing.Color.Gainsboro;
        this.miSpeedCheck1H.Name = "miSpeedCheck1H";
        this.miSpeedCheck1H.Size = new System.Drawing.Size(164, 22);
        this.miSpeedCheck1H.Text = StringTable.GetString(-239313980);
        this.miSpeedCheck1H.Click += new System.EventHandler(this.miSpeedCheck1H_Click);
        // 
        // miSpeedCheck6H
        // 
        this.miSpeedCheck6H.ForeColor = System.Drawing.Color.Gainsboro;
        this.miSpeedCheck6H.Name = "miSpeedCheck6H";
        this.miSpeedCheck6H.Size = new System.Drawing.Size(164, 22);
        this.miSpeedCheck6H.Text = StringTable.GetString(-239313957);
        this.miSpeedCheck6H.Click += new System.EventHandler(this.miSpeedCheck6H_Click);
        // 
        // miSpeedCheck12H
        // 
        this.miSpeedCheck12H.ForeColor = System.Drawing.Color.Gainsboro;
        this.miSpeedCheck12H.Name = "miSpeedCheck12H";
        this.miSpeedCheck12H.Size = new System.Drawing.Size(164, 22);
        this.miSpeedCheck12H.Text = StringTable.GetString(-239313943);
        this.miSpeedCheck12H.Click += new System.EventHandler(this.miSpeedCheck12H_Click);
        // 
        // miSpeedCheck24H
        // 
        this.miSpeedCheck24H.ForeColor = System.Drawing.Color.Gainsboro;
        this.miSpeedCheck24H.Name = "miSpeedCheck24H";
        this.miSpeedCheck24H.Size = new System.Drawing.Size(164, 22);
        this.miSpeedCheck24H.Text = StringTable.GetString(-239313922);
        this.miSpeedCheck24H.Click += new System.EventHandler(this.miSpeedCheck24H_Click);
        // 
        // timerRecordData
        // 
        this.timerRecordData.Interval = 5000;
        this.timerRecordData.Tick += new System.EventHandler(this.RecordData_Delay);
        // 
        // bwRecording
        // 
        this.bwRecording.WorkerReportsProgress = true;
        this.bwRecording.WorkerSupportsCancellation = true;
        this.bwRecording.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRecording_DoWork);
        this.bwRecording.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwRecording_RunWorkerCompleted);
        // 
        // contextMenuStrip3
        // 
        this.contextMenuStrip3.BackColor = System.Drawing.Color.Gray;
        this.contextMenuStrip3.BackgroundImage = ImageResources.GetBitmap13();
        this.contextMenuStrip3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.miLoadNone,
        this.miLoadLast100,
        this.miLoadAll,
        this.toolStripSeparator1,
        this.miClearLog,
        this.miClearLastNPoints});
        this.contextMenuStrip3.Name = "menuStrip1";
        this.contextMenuStrip3.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        this.contextMenuStrip3.Size = new System.Drawing.Size(179, 120);
        // 
        // miLoadNone
        // 
        this.miLoadNone.ForeColor = System.Drawing.Color.Gainsboro;
        this.miLoadNone.Name = "miLoadNone";
        this.miLoadNone.Size = new System.Drawing.Size(178, 22);
        this.miLoadNone.Text = StringTable.GetString(-239319135);
        this.miLoadNone.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
        this.miLoadNone.Click += new System.EventHandler(this.miLoadNone_Click);
        // 
        // miLoadLast100
        // 
        this.miLoadLast100.ForeColor = System.Drawing.Color.Gainsboro;
        this.miLoadLast100.Image = ImageResources.GetBitmap14();
        this.miLoadLast100.Name = "miLoadLast100";
        this.miLoadLast100.Size = new System.Drawing.Size(178, 22);
        this.miLoadLast100.Text = StringTable.GetString(-239319225);
        this.miLoadLast100.Click += new System.EventHandler(this.miLoadLast100_Click);
        // 
        // miLoadAll
        // 
        this.miLoadAll.ForeColor = System.Drawing.Color.Gainsboro;
        this.miLoadAll.Name = "miLoadAll";
        this.miLoadAll.Size = new System.Drawing.Size(178, 22);
        this.miLoadAll.Text = StringTable.GetString(-239319173);
        this.miLoadAll.Click += new System.EventHandler(this.miLoadAll_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.ForeColor = System.Drawing.Color.Black;
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(175, 6);
        // 
        // miClearLog
        // 
        this.miClearLog.ForeColor = System.Drawing.Color.Gainsboro;
        this.miClearLog.Name = "miClearLog";
        this.miClearLog.Size = new System.Drawing.Size(178, 22);
        this.miClearLog.Text = "Clear Log";
        this.miClearLog.Click += new System.EventHandler(this.miClearLog_Click);
        // 
        // miClearLastNPoints
        // 
        this.miClearLastNPoints.ForeColor = System.Drawing.Color.Gainsboro;
        this.miClearLastNPoints.Name = "miClearLastNPoints";
        this.miClearLastNPoints.Size = new System.Drawing.Size(178, 22);
        this.miClearLastNPoints.Text = "Clear all but latest 100";
        this.miClearLastNPoints.Click += new System.EventHandler(this.miClearAllButLastNPoints_Click);
        // 
        // menuStrip2
        // 
        this.menuStrip2.BackColor = System.Drawing.Color.Gray;
        this.menuStrip2.BackgroundImage = ImageResources.GetBitmap13();
        this.menuStrip2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.menuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.miViewChart,
        this.miViewLineStats,
        this.toolStripSeparator2,
        this.miViewMessageLog});
        this.menuStrip2.Name = "menuStrip1";
        this.menuStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
        this.menuStrip2.Size = new System.Drawing.Size(104, 76);
        // 
        // miViewChart
        // 
        this.miViewChart.ForeColor = System.Drawing.Color.Gainsboro;
        this.miViewChart.Image = ImageResources.GetBitmap14();
        this.miViewChart.Name = "miViewChart";
        this.miViewChart.Size = new System.Drawing.Size(103, 22);
        this.miViewChart.Text = StringTable.GetString(-239320844);
        this.miViewChart.Click += new System.EventHandler(this.miViewChart_Click);
        // 
        // miViewLineStats
        // 
        this.miViewLineStats.ForeColor = System.Drawing.Color.Gainsboro;
        this.miViewLineStats.Name = "miViewLineStats";
        this.miViewLineStats.Size = new System.Drawing.Size(103, 22);
        this.miViewLineStats.Text = StringTable.GetString(-239320939);
        this.miViewLineStats.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
        this.miViewLineStats.Click += new System.EventHandler(this.miViewLineStats_Click);
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.ForeColor = System.Drawing.Color.Gainsboro;
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new System.Drawing.Size(100, 6);
        // 
        // miViewMessageLog
        // 
        this.miViewMessageLog.ForeColor = System.Drawing.Color.Gainsboro;
        this.miViewMessageLog.Name = "miViewMessageLog";
        this.miViewMessageLog.Size = new System.Drawing.Size(103, 22);
        this.miViewMessageLog.Text = StringTable.GetString(-239320905);
        this.miViewMessageLog.Click += new System.EventHandler(this.miViewMessageLog_Click);
        // 
        // RecordDataObj
        // 
        this.RecordDataObj.DataSetName = StringTable.GetString(-239315602);
        this.RecordDataObj.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
        // 
        // lineStatsBindingSource
        // 
        this.lineStatsBindingSource.DataMember = StringTable.GetString(-239315534);
        this.lineStatsBindingSource.DataSource = this.RecordDataObj;
        // 
        // LineStatsTableAdapter
        // 
        this.LineStatsTableAdapter.ClearBeforeFill = true;
        // 
        // timerAutoResetCounter
        // 
        this.timerAutoResetCounter.Interval = 300000;
        this.timerAutoResetCounter.Tick += new System.EventHandler(this.timerAutoResetCounter_Tick);
        // 
        // LineStatsForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.Controls.Add(this.panel1);
        this.Name = "LineStatsForm";
        this.Size = new System.Drawing.Size(1131, 572);
        this.panel1.ResumeLayout(false);
        this.panelRecording.ResumeLayout(false);
        this.panelStatus.ResumeLayout(false);
        this.panelErrorInfo.ResumeLayout(false);
        this.panelErrorInfo.PerformLayout();
        this.panelADSLSpeed.ResumeLayout(false);
        this.panelADSLSpeed.PerformLayout();
        this.panelDSLNoise.ResumeLayout(false);
        this.panelDSLNoise.PerformLayout();
        this.panelDSLAttenuation.ResumeLayout(false);
        this.panelDSLAttenuation.PerformLayout();
        this.panelResetStatus.ResumeLayout(false);
        this.panelResetStatus.PerformLayout();
        this.menuStrip1.ResumeLayout(false);
        this.contextMenuStrip3.ResumeLayout(false);
        this.menuStrip2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.RecordDataObj)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lineStatsBindingSource)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panelMainPanel;
    private System.Windows.Forms.Panel panelRecording;
    private System.Windows.Forms.Button btnViewer;
    private System.Windows.Forms.Button btnSeeData;
    private System.Windows.Forms.Button btnOptions;
    private System.Windows.Forms.Button btnRecording;
    private System.Windows.Forms.Panel panelStatus;
    private System.Windows.Forms.Panel panelErrorInfo;
    private System.Windows.Forms.Button btnClearError;
    private System.Windows.Forms.TextBox txtErrorMessage;
    private System.Windows.Forms.Label lblErrorPrompt;
    private System.Windows.Forms.Panel panelADSLSpeed;
    private System.Windows.Forms.TextBox txtSpeed;
    private System.Windows.Forms.Label lblSpeed;
    private System.Windows.Forms.Panel panelDSLNoise;
    private System.Windows.Forms.TextBox txtNoise;
    private System.Windows.Forms.Label lblNoise;
    private System.Windows.Forms.Panel panelDSLAttenuation;
    private System.Windows.Forms.TextBox txtAttenuation;
    private System.Windows.Forms.Label lblAttenuation;
    private System.Windows.Forms.Panel panel4;
    private System.Windows.Forms.Panel panelResetStatus;
    private System.Windows.Forms.ProgressBar progressBarThinking;
    private System.Windows.Forms.Label lblWaiting;
    private System.Windows.Forms.ContextMenuStrip menuStrip1;
    private System.Windows.Forms.ToolStripMenuItem miSpeedCheck30S;
    private System.Windows.Forms.ToolStripMenuItem miSpeedCheck1M;
    private System.Windows.Forms.ToolStripMenuItem miSpeedCheck5M;
    private System.Windows.Forms.ToolStripMenuItem miSpeedCheck1H;
    private System.Windows.Forms.ToolStripMenuItem miSpeedCheck6H;
    private System.Windows.Forms.ToolStripMenuItem miSpeedCheck12H;
    private System.Windows.Forms.ToolStripMenuItem miSpeedCheck24H;
    private System.Windows.Forms.Timer timerRecordData;
    private System.ComponentModel.BackgroundWorker bwRecording;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
    private System.Windows.Forms.ToolStripMenuItem miLoadNone;
    private System.Windows.Forms.ToolStripMenuItem miLoadLast100;
    private System.Windows.Forms.ToolStripMenuItem miLoadAll;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem miClearLog;
    private System.Windows.Forms.ToolStripMenuItem miClearLastNPoints;
    private System.Windows.Forms.ContextMenuStrip menuStrip2;
    private System.Windows.Forms.ToolStripMenuItem miViewChart;
    private System.Windows.Forms.ToolStripMenuItem miViewLineStats;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem miViewMessageLog;
    private ModemWatcher.Data.DatabaseDataSet RecordDataObj;
    private System.Windows.Forms.BindingSource lineStatsBindingSource;
    private ModemWatcher.Data.DatabaseDataSetTableAdapters.LineStatsTableAdapter LineStatsTableAdapter;
    private ModemWatcher.Data.DatabaseDataSetTableAdapters.QueriesTableAdaptor queriesTableAdaptor;
    private System.Windows.Forms.Timer timerAutoResetCounter;
}
