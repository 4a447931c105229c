/*
 * Shows the program's message log in a read-only grid bound through bindingData to a local
 * dataset's MessageLog table. The grid stays empty until LoadMessages fills it. One link reloads
 * it; the other, after a Yes, deletes every log row and reloads. ExportMessages writes the rows to
 * a text file.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ModemWatcher.Data;
using ModemWatcher.CommonClasses;
using System.Data.SqlServerCe;
using ModemWatcher.Messaging;
using ModemWatcher.Data.DatabaseDataSetTableAdapters;

/// <summary>
/// Simple logging form to indicate connection and reset activity
/// </summary>
public sealed class MessageLogPanel : BaseUserControl
{
    private IContainer components;

    //Database and Datatables
    private DataGridView dataGrid;
    private BindingSource bindingData;
    private DatabaseDataSet dataSet;
    private MessageLogTableAdapter messageLogTableAdapter;
    private SaveFileDialog saveFileDialog1;
    private Panel panel1;
    private LinkLabel linkLabel2;

    private DataGridViewTextBoxColumn elogTimeExt;
    private DataGridViewTextBoxColumn elogMessage;

    private LinkLabel linkLabel1;
    private QueriesTableAdaptor queriesTableAdaptor;


    /// <summary>
    /// Initializes and bind grid view for event log
    /// </summary>
    public MessageLogPanel()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Manually reapply latest log
    /// </summary>
    public void LoadMessages()
    {
        // ClearBeforeFill is set true, so each call replaces the table's rows instead of appending
        // to them.
        messageLogTableAdapter.Fill(dataSet.MessageLog);
    }

    /// <summary>
    /// Export dataset to chosen file
    /// </summary>
    public void ExportMessages()
    {
        saveFileDialog1.FileName = "CYTALIN - Program Log";
        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
        {
            using (System.IO.StreamWriter file = new System.IO.StreamWriter(saveFileDialog1.FileName, false))
            {
                // AllowUserToAddRows is false, so no blank new-row is enumerated here.
                foreach (DataGridViewRow x in dataGrid.Rows)
                {
                    // Value is the raw cell value, not the displayed text, so the column's Format
                    // is not applied; cells A and B give "A;   B".
                    file.WriteLine(x.Cells[0].Value.ToString() + ";   " + x.Cells[1].Value.ToString());
                }
            }
        }
    }
    private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        if (StaticMessages.Messages.Info_YesNo("Are you sure you wish to clear the log file?") == DialogResult.Yes)
        {
            try
            {
                // A failure in the delete or the reload shows the exception message instead.
                queriesTableAdaptor.MessageLog_DeleteAll();
                this.LoadMessages();
            }
            catch (Exception ex)
            {
                StaticMessages.Messages.Error("Unable to clear the log file.", ex.Message);
            }
        }
    }

    private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        this.LoadMessages();
    }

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

    /// <summary>
    /// BeginInit/EndInit and SuspendLayout/ResumeLayout bracket the setup so that binding and
    /// layout wait until every property is set. AutoGenerateColumns is false, so only the two
    /// declared columns appear.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
        this.dataGrid = new DataGridView();
        this.elogTimeExt = new DataGridViewTextBoxColumn();
        this.elogMessage = new DataGridViewTextBoxColumn();
        this.bindingData = new BindingSource(this.components);
        this.dataSet = new DatabaseDataSet();
        this.messageLogTableAdapter = new MessageLogTableAdapter();
        this.saveFileDialog1 = new SaveFileDialog();
        this.panel1 = new Panel();
        this.linkLabel1 = new LinkLabel();
        this.linkLabel2 = new LinkLabel();
        this.queriesTableAdaptor = new QueriesTableAdaptor();
        ((ISupportInitialize)(this.dataGrid)).BeginInit();
        ((ISupportInitialize)(this.bindingData)).BeginInit();
        ((ISupportInitialize)(this.dataSet)).BeginInit();
        this.panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // dataGrid
        // 
        this.dataGrid.AllowUserToAddRows = false;
        this.dataGrid.AllowUserToDeleteRows = false;
        this.dataGrid.AllowUserToResizeRows = false;
        this.dataGrid.AutoGenerateColumns = false;
        this.dataGrid.BackgroundColor = Color.Gray;
        dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = Color.DimGray;
        dataGridViewCellStyle1.Font = new Font(StringTable.GetString(-239315748), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle1.ForeColor = Color.Black;
        dataGridViewCellStyle1.SelectionBackColor = Color.Gainsboro;
        dataGridViewCellStyle1.SelectionForeColor = Color.Black;
        dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
        this.dataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        this.dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGrid.Columns.AddRange(new DataGridViewColumn[] {
            this.elogTimeExt,
            this.elogMessage});
        this.dataGrid.DataSource = this.bindingData;
        dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = Color.Gray;
        dataGridViewCellStyle2.Font = new Font(StringTable.GetString(-239315748), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle2.ForeColor = Color.Black;
        dataGridViewCellStyle2.SelectionBackColor = Color.Gainsboro;
        dataGridViewCellStyle2.SelectionForeColor = Color.Black;
        dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
        this.dataGrid.DefaultCellStyle = dataGridViewCellStyle2;
        this.dataGrid.Dock = DockStyle.Fill;
        this.dataGrid.EnableHeadersVisualStyles = false;
        this.dataGrid.GridColor = Color.DarkGray;
        this.dataGrid.Location = new Point(0, 18);
        this.dataGrid.Name = StringTable.GetString(-239313071);
        this.dataGrid.ReadOnly = true;
        dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle3.BackColor = Color.Gray;
        dataGridViewCellStyle3.Font = new Font(StringTable.GetString(-239315748), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle3.ForeColor = Color.Black;
        dataGridViewCellStyle3.SelectionBackColor = Color.Gainsboro;
        dataGridViewCellStyle3.SelectionForeColor = Color.Black;
        dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
        this.dataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
        this.dataGrid.RowHeadersVisible = false;
        dataGridViewCellStyle4.BackColor = Color.Gray;
        dataGridViewCellStyle4.ForeColor = Color.Black;
        dataGridViewCellStyle4.SelectionBackColor = Color.Gainsboro;
        dataGridViewCellStyle4.SelectionForeColor = Color.Black;
        this.dataGrid.RowsDefaultCellStyle = dataGridViewCellStyle4;
        this.dataGrid.RowTemplate.DefaultCellStyle.BackColor = Color.Gray;
        this.dataGrid.RowTemplate.DefaultCellStyle.ForeColor = Color.Black;
        this.dataGrid.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.Gainsboro;
        this.dataGrid.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.Black;
        this.dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.dataGrid.Size = new Size(1132, 554);
        this.dataGrid.TabIndex = 1;
        // 
        // elogTimeExt
        // 
        this.elogTimeExt.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        this.elogTimeExt.DataPropertyName = StringTable.GetString(-239313046);
        dataGridViewCellStyle5.Format = StringTable.GetString(-239315837);
        dataGridViewCellStyle5.NullValue = null;
        this.elogTimeExt.DefaultCellStyle = dataGridViewCellStyle5;
        this.elogTimeExt.HeaderText = StringTable.GetString(-239315813);
        this.elogTimeExt.Name = StringTable.GetString(-239313032);
        this.elogTimeExt.ReadOnly = true;
        this.elogTimeExt.Width = 55;
        // 
        // elogMessage
        // 
        this.elogMessage.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        this.elogMessage.DataPropertyName = StringTable.GetString(-239313135);
        this.elogMessage.HeaderText = StringTable.GetString(-239313120);
        this.elogMessage.Name = StringTable.GetString(-239313098);
        this.elogMessage.ReadOnly = true;
        this.elogMessage.Width = 64;
        // 
        // bindingData
        // 
        this.bindingData.DataMember = StringTable.GetString(-239314712);
        this.bindingData.DataSource = this.dataSet;
        // 
        // dataSet
        // 
        this.dataSet.DataSetName = StringTable.GetString(-239315602);
        this.dataSet.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
        // 
        // messageLogTableAdapter
        // 
        this.messageLogTableAdapter.ClearBeforeFill = true;
        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.linkLabel1);
        this.panel1.Controls.Add(this.linkLabel2);
        this.panel1.Dock = DockStyle.Top;
        this.panel1.Location = new Point(0, 0);
        this.panel1.Name = StringTable.GetString(-239316094);
        this.panel1.Size = new Size(1132, 18);
        this.panel1.TabIndex = 2;
        // 
        // linkLabel1
        // 
        this.linkLabel1.AutoSize = true;
        this.linkLabel1.Font = new Font(StringTable.GetString(-239315748), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.linkLabel1.LinkColor = Color.Gainsboro;
        this.linkLabel1.Location = new Point(-3, 0);
        this.linkLabel1.Name = StringTable.GetString(-239314812);
        this.linkLabel1.Size = new Size(55, 16);
        this.linkLabel1.TabIndex = 2;
        this.linkLabel1.TabStop = true;
        this.linkLabel1.Text = StringTable.GetString(-239314794);
        this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
        // 
        // linkLabel2
        // 
        this.linkLabel2.AutoSize = true;
        this.linkLabel2.Font = new Font(StringTable.GetString(-239315748), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.linkLabel2.LinkColor = Color.Gainsboro;
        this.linkLabel2.Location = new Point(68, 0);
        this.linkLabel2.Name = StringTable.GetString(-239314780);
        this.linkLabel2.Size = new Size(40, 16);
        this.linkLabel2.TabIndex = 1;
        this.linkLabel2.TabStop = true;
        this.linkLabel2.Text = StringTable.GetString(-239314865);
        this.linkLabel2.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
        // 
        // MessageLogPanel
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.Controls.Add(this.dataGrid);
        this.Controls.Add(this.panel1);
        this.Name = StringTable.GetString(-239314877);
        this.Size = new Size(1132, 572);
        ((ISupportInitialize)(this.dataGrid)).EndInit();
        ((ISupportInitialize)(this.bindingData)).EndInit();
        ((ISupportInitialize)(this.dataSet)).EndInit();
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.ResumeLayout(false);
    }
}
