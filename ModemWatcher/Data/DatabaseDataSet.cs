/*
 * Holds the program's readings and log in memory as two typed tables built in the constructor.
 * Each table overrides GetRowType and NewRowFromBuilder so that NewRow returns its own row class.
 * That is what lets the casts in AddLineStatsRow, NewMessageLogRow and the indexer succeed. The
 * adapters fill these tables by column name, so the names here must match the database's columns.
 */
using System;
using System.Data;

namespace ModemWatcher.Data
{
    /// <summary>
    /// The program's data: line readings (LineStats) and the message log (MessageLog).
    /// </summary>
    public partial class DatabaseDataSet : DataSet
    {
        private LineStatsDataTable tableLineStats;
        private MessageLogDataTable tableMessageLog;

        public DatabaseDataSet()
        {
            this.DataSetName = "DatabaseDataSet";
            this.tableLineStats = new LineStatsDataTable();
            this.tableMessageLog = new MessageLogDataTable();
            // Once added, both tables can be reached by name through Tables as well as through the
            // two properties below.
            this.Tables.Add(this.tableLineStats);
            this.Tables.Add(this.tableMessageLog);
        }

        public LineStatsDataTable LineStats
        {
            get { return this.tableLineStats; }
        }

        public MessageLogDataTable MessageLog
        {
            get { return this.tableMessageLog; }
        }

        #region LineStats

        public partial class LineStatsDataTable : DataTable
        {
            public LineStatsDataTable()
            {
                this.TableName = "LineStats";
                // This column order fixes the positions 0 to 5 that AddLineStatsRow fills through
                // ItemArray: StatsDate, Latency, SNR, Attenuation, LineStatsID, DataType.
                // Inserting or moving a column shifts every value after it.
                this.Columns.Add("StatsDate", typeof(DateTime));
                this.Columns.Add("Latency", typeof(int));
                this.Columns.Add("SNR", typeof(int));
                this.Columns.Add("Attenuation", typeof(int));
                // Columns.Add returns the new column, so LineStatsID is both the fifth column and
                // the key. Adding a second row with the same Guid throws a ConstraintException.
                this.PrimaryKey = new DataColumn[] { this.Columns.Add("LineStatsID", typeof(Guid)) };
                this.Columns.Add("DataType", typeof(int));
            }

            public int Count
            {
                get { return this.Rows.Count; }
            }

            public LineStatsRow this[int index]
            {
                // The cast holds because NewRowFromBuilder makes every row; an index outside 0 to
                // Count-1 throws.
                get { return (LineStatsRow)this.Rows[index]; }
            }

            public LineStatsRow AddLineStatsRow(DateTime StatsDate, int Latency, int SNR, int Attenuation, Guid LineStatsID, int DataType)
            {
                LineStatsRow row = (LineStatsRow)this.NewRow();
                row.ItemArray = new object[] { StatsDate, Latency, SNR, Attenuation, LineStatsID, DataType };
                this.Rows.Add(row);
                return row;
            }

            protected override Type GetRowType()
            {
                return typeof(LineStatsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new LineStatsRow(builder);
            }
        }

        public partial class LineStatsRow : DataRow
        {
            internal LineStatsRow(DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// Read-only; if DataType holds DBNull, the cast throws InvalidCastException.
            /// </summary>
            public int DataType { get { return (int)this["DataType"]; } }
        }

        #endregion LineStats

        #region MessageLog

        public partial class MessageLogDataTable : DataTable
        {
            public MessageLogDataTable()
            {
                this.TableName = "MessageLog";
                // Here the key column is added first, so MessageLogID is at position 0.
                this.PrimaryKey = new DataColumn[] { this.Columns.Add("MessageLogID", typeof(Guid)) };
                this.Columns.Add("LogDate", typeof(DateTime));
                this.Columns.Add("LogType", typeof(int));
                this.Columns.Add("LogMessage", typeof(string));
            }

            public MessageLogRow NewMessageLogRow()
            {
                // The row is detached: it has the table's columns but is not in Rows until it is
                // passed to Rows.Add.
                return (MessageLogRow)this.NewRow();
            }

            protected override Type GetRowType()
            {
                return typeof(MessageLogRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new MessageLogRow(builder);
            }
        }

        public partial class MessageLogRow : DataRow
        {
            internal MessageLogRow(DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// Each getter casts the stored value, so reading a field that was never set (DBNull)
            /// throws InvalidCastException.
            /// </summary>
            public Guid MessageLogID { get { return (Guid)this["MessageLogID"]; } set { this["MessageLogID"] = value; } }
            public DateTime LogDate { get { return (DateTime)this["LogDate"]; } set { this["LogDate"] = value; } }
            public int LogType { get { return (int)this["LogType"]; } set { this["LogType"] = value; } }
            public string LogMessage { get { return (string)this["LogMessage"]; } set { this["LogMessage"] = value; } }
        }

        #endregion MessageLog
    }
}
