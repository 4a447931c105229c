using System;
using System.Globalization;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ModemWatcher.Data;
using ModemWatcher.CommonClasses;
using ModemWatcher.Properties;
using ModemWatcher.Messaging;

/// <summary>
/// Charts logged modem DSL statistics
/// </summary>
public sealed partial class ChartPanel : BaseUserControl
{
    private IContainer components;

    private BindingSource bindingData;
    private ModemWatcher.Data.DatabaseDataSetTableAdapters.LineStatsTableAdapter lineStatsTableAdapter;
    private CheckBox radioDays;
    public DatabaseDataSet DataSet;
    private SaveFileDialog saveFileDialog1;
    private CheckBox radioWeeks;
    private Chart chart1;

    /// <summary>
    /// Initializes and binds chart for modem line statistics logged to database
    /// </summary>
    public ChartPanel(DatabaseDataSet dataSource)
    {
        InitializeComponent();

        // This field is public, so other code can reach the same data set the chart is bound to.
        this.DataSet = dataSource;
        // The chart binds to the shared data set passed in, not to one of its own.
        bindingData.DataSource = dataSource;
    }

    /// <summary>
    /// Binds the chart to the readings again, limited to the last day or week when one of those
    /// boxes is ticked, and redraws it.
    /// </summary>
    public void RefreshChart()
    {
        DateTime? since = radioDays.Checked ? DateTime.Now.AddDays(-1) : radioWeeks.Checked ? DateTime.Now.AddDays(-7) : (DateTime?)null;
        bindingData.Filter = since == null ? null : string.Format(CultureInfo.InvariantCulture, "StatsDate >= #{0:MM/dd/yyyy HH:mm:ss}#", since.Value);
        chart1.DataBind();
    }

    /// <summary>
    /// Saves the chart as an image where the user chooses.
    /// </summary>
    public void ExportChart()
    {
        saveFileDialog1.FileName = "Line Statistics Chart";
        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
        {
            chart1.SaveImage(saveFileDialog1.FileName, ChartImageFormat.Png);
        }
    }

    private void radioDays_CheckedChanged(object sender, EventArgs e)
    {
        if (radioDays.Checked)
        {
            radioWeeks.Checked = false;
        }
        RefreshChart();
    }

    private void radioWeeks_CheckedChanged(object sender, EventArgs e)
    {
        if (radioWeeks.Checked)
        {
            radioDays.Checked = false;
        }
        RefreshChart();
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
}
