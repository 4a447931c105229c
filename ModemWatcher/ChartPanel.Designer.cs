using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

public sealed partial class ChartPanel
{
    private void InitializeComponent()
    {
        this.components = new Container();
        ChartArea chartArea1 = new ChartArea();
        Series series1 = new Series();
        Series series2 = new Series();
        Series series3 = new Series();
        this.bindingData = new BindingSource(this.components);
        this.lineStatsTableAdapter = new ModemWatcher.Data.DatabaseDataSetTableAdapters.LineStatsTableAdapter();
        this.radioDays = new CheckBox();
        this.radioWeeks = new CheckBox();
        this.saveFileDialog1 = new SaveFileDialog();
        this.chart1 = new Chart();
        ((ISupportInitialize)(this.bindingData)).BeginInit();
        ((ISupportInitialize)(this.chart1)).BeginInit();
        this.SuspendLayout();
        // 
        // bindingData
        // 
        this.bindingData.DataMember = "LineStats";
        // 
        // lineStatsTableAdapter
        // 
        this.lineStatsTableAdapter.ClearBeforeFill = true;
        // 
        // radioDays
        // 
        this.radioDays.AutoSize = true;
        this.radioDays.ForeColor = Color.Gainsboro;
        this.radioDays.Location = new Point(6, 4);
        this.radioDays.Name = "radioDays";
        this.radioDays.Size = new Size(70, 17);
        this.radioDays.TabIndex = 1;
        this.radioDays.Text = "Last day";
        this.radioDays.CheckedChanged += new EventHandler(this.radioDays_CheckedChanged);
        // 
        // radioWeeks
        // 
        this.radioWeeks.AutoSize = true;
        this.radioWeeks.ForeColor = Color.Gainsboro;
        this.radioWeeks.Location = new Point(90, 4);
        this.radioWeeks.Name = "radioWeeks";
        this.radioWeeks.Size = new Size(75, 17);
        this.radioWeeks.TabIndex = 2;
        this.radioWeeks.Text = "Last week";
        this.radioWeeks.CheckedChanged += new EventHandler(this.radioWeeks_CheckedChanged);
        // 
        // saveFileDialog1
        // 
        this.saveFileDialog1.DefaultExt = "png";
        this.saveFileDialog1.Filter = "PNG image|*.png";
        // 
        // chart1
        // 
        this.chart1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.chart1.BackColor = Color.Gray;
        chartArea1.Name = "ChartArea1";
        this.chart1.ChartAreas.Add(chartArea1);
        this.chart1.DataSource = this.bindingData;
        this.chart1.Location = new Point(0, 24);
        this.chart1.Name = "chart1";
        series1.ChartArea = "ChartArea1";
        series1.ChartType = SeriesChartType.Line;
        series1.Color = Color.Navy;
        series1.Name = "Sync speed (kbps)";
        series1.XValueMember = "StatsDate";
        series1.YValueMembers = "Latency";
        series2.ChartArea = "ChartArea1";
        series2.ChartType = SeriesChartType.Line;
        series2.Color = Color.DarkGreen;
        series2.Name = "Noise margin (dB)";
        series2.XValueMember = "StatsDate";
        series2.YValueMembers = "SNR";
        series3.ChartArea = "ChartArea1";
        series3.ChartType = SeriesChartType.Line;
        series3.Color = Color.DarkRed;
        series3.Name = "Attenuation (dB)";
        series3.XValueMember = "StatsDate";
        series3.YValueMembers = "Attenuation";
        this.chart1.Series.Add(series1);
        this.chart1.Series.Add(series2);
        this.chart1.Series.Add(series3);
        this.chart1.Size = new Size(1131, 548);
        this.chart1.TabIndex = 0;
        // 
        // ChartPanel
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.Controls.Add(this.chart1);
        this.Controls.Add(this.radioDays);
        this.Controls.Add(this.radioWeeks);
        this.Name = "ChartPanel";
        this.Size = new Size(1131, 572);
        ((ISupportInitialize)(this.bindingData)).EndInit();
        ((ISupportInitialize)(this.chart1)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
