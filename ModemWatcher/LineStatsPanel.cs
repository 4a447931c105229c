using System.ComponentModel;
using System.Windows.Forms;
using ModemWatcher.Data;
using ModemWatcher.CommonClasses;
using System.Data.SqlServerCe;

public sealed partial class LineStatsPanel : BaseUserControl
{
    private IContainer components;

    //Database and Datatables
    private DataGridView dataGrid;
    private BindingSource bindingData;
    private DatabaseDataSet dataSet;
    private ModemWatcher.Data.DatabaseDataSetTableAdapters.LineStatsTableAdapter lineStatsTableAdapter;
    private DataGridViewTextBoxColumn statsDateDataGridViewTextBoxColumn;
    private DataGridViewTextBoxColumn attenuationDataGridViewTextBoxColumn;
    private DataGridViewTextBoxColumn snrDataGridViewTextBoxColumn;
    private DataGridViewTextBoxColumn latencyDataGridViewTextBoxColumn;
    private SaveFileDialog saveFileDialog1;


    /// <summary>
    /// Initializes and binds DataGrid for modem line statistics logged to database
    /// </summary>
    public LineStatsPanel(DatabaseDataSet dataSource)
    {
        InitializeComponent();

        // The panel works on the data set it is given rather than its own copy, so rows filled
        // elsewhere show here without a reload.
        this.dataSet = dataSource;
        // Binding to the data set passed in replaces whatever source the designer set on the
        // binding.
        bindingData.DataSource = dataSource;
    }

    /// <summary>
    /// Writes the grid's rows to the file chosen, one line a row, its cells separated by a
    /// semicolon and three spaces.
    /// </summary>
    public void ExportLineStats()
    {
        saveFileDialog1.FileName = "Line Statistics";
        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
        {
            using (System.IO.StreamWriter file = new System.IO.StreamWriter(saveFileDialog1.FileName, false))
            {
                foreach (DataGridViewRow x in dataGrid.Rows)
                {
                    file.WriteLine(x.Cells[0].Value.ToString() + ";   " + x.Cells[1].Value.ToString() + ";   " + x.Cells[2].Value.ToString() + ";   " + x.Cells[3].Value.ToString());
                }
            }
        }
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
