using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class LineStatsPanel
{
    private void InitializeComponent()
    {
        this.components = new Container();
        this.dataGrid = new DataGridView();
        this.statsDateDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
        this.latencyDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
        this.snrDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
        this.attenuationDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
        this.bindingData = new BindingSource(this.components);
        this.lineStatsTableAdapter = new ModemWatcher.Data.DatabaseDataSetTableAdapters.LineStatsTableAdapter();
        this.saveFileDialog1 = new SaveFileDialog();
        ((ISupportInitialize)(this.dataGrid)).BeginInit();
        ((ISupportInitialize)(this.bindingData)).BeginInit();
        this.SuspendLayout();
        // 
        // dataGrid
        // 
        this.dataGrid.AllowUserToAddRows = false;
        this.dataGrid.AllowUserToDeleteRows = false;
        this.dataGrid.AutoGenerateColumns = false;
        this.dataGrid.BackgroundColor = Color.Gray;
        this.dataGrid.Columns.AddRange(new DataGridViewColumn[] {
            this.statsDateDataGridViewTextBoxColumn,
            this.latencyDataGridViewTextBoxColumn,
            this.snrDataGridViewTextBoxColumn,
            this.attenuationDataGridViewTextBoxColumn});
        this.dataGrid.DataSource = this.bindingData;
        this.dataGrid.Dock = DockStyle.Fill;
        this.dataGrid.Location = new Point(0, 0);
        this.dataGrid.Name = "dataGrid";
        this.dataGrid.ReadOnly = true;
        this.dataGrid.RowHeadersVisible = false;
        this.dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.dataGrid.Size = new Size(1131, 572);
        this.dataGrid.TabIndex = 0;
        // 
        // statsDateDataGridViewTextBoxColumn
        // 
        this.statsDateDataGridViewTextBoxColumn.DataPropertyName = "StatsDate";
        this.statsDateDataGridViewTextBoxColumn.HeaderText = "Date";
        this.statsDateDataGridViewTextBoxColumn.Name = "statsDateDataGridViewTextBoxColumn";
        this.statsDateDataGridViewTextBoxColumn.ReadOnly = true;
        this.statsDateDataGridViewTextBoxColumn.Width = 150;
        // 
        // latencyDataGridViewTextBoxColumn
        // 
        this.latencyDataGridViewTextBoxColumn.DataPropertyName = "Latency";
        this.latencyDataGridViewTextBoxColumn.HeaderText = "Sync speed (kbps)";
        this.latencyDataGridViewTextBoxColumn.Name = "latencyDataGridViewTextBoxColumn";
        this.latencyDataGridViewTextBoxColumn.ReadOnly = true;
        this.latencyDataGridViewTextBoxColumn.Width = 120;
        // 
        // snrDataGridViewTextBoxColumn
        // 
        this.snrDataGridViewTextBoxColumn.DataPropertyName = "SNR";
        this.snrDataGridViewTextBoxColumn.HeaderText = "Noise margin (dB)";
        this.snrDataGridViewTextBoxColumn.Name = "snrDataGridViewTextBoxColumn";
        this.snrDataGridViewTextBoxColumn.ReadOnly = true;
        this.snrDataGridViewTextBoxColumn.Width = 120;
        // 
        // attenuationDataGridViewTextBoxColumn
        // 
        this.attenuationDataGridViewTextBoxColumn.DataPropertyName = "Attenuation";
        this.attenuationDataGridViewTextBoxColumn.HeaderText = "Attenuation (dB)";
        this.attenuationDataGridViewTextBoxColumn.Name = "attenuationDataGridViewTextBoxColumn";
        this.attenuationDataGridViewTextBoxColumn.ReadOnly = true;
        this.attenuationDataGridViewTextBoxColumn.Width = 120;
        // 
        // bindingData
        // 
        this.bindingData.DataMember = "LineStats";
        // 
        // lineStatsTableAdapter
        // 
        this.lineStatsTableAdapter.ClearBeforeFill = true;
        // 
        // saveFileDialog1
        // 
        this.saveFileDialog1.DefaultExt = "txt";
        this.saveFileDialog1.Filter = "Text file|*.txt";
        // 
        // LineStatsPanel
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.Controls.Add(this.dataGrid);
        this.Name = "LineStatsPanel";
        this.Size = new Size(1131, 572);
        ((ISupportInitialize)(this.dataGrid)).EndInit();
        ((ISupportInitialize)(this.bindingData)).EndInit();
        this.ResumeLayout(false);
    }
}
