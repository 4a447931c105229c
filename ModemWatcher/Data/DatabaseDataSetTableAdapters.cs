/*
 * Reads and writes the LineStats and MessageLog tables of the database through two helpers. Each
 * helper call opens a fresh connection and disposes of it afterwards. The adapter classes only
 * build SQL text: fills pass a query to Database.Fill, and inserts and deletes pass statements
 * with numbered @p parameters to Database.Execute. No connection stays open between calls, so each
 * method stands alone.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;

namespace ModemWatcher.Data.DatabaseDataSetTableAdapters
{
    /// <summary>
    /// Runs the adapters' SQL on the database that the DatabaseConnectionString setting names.
    /// </summary>
    internal static class Database
    {
        internal static int Fill(DataTable table, bool clearBeforeFill, string sql)
        {
            // With ClearBeforeFill false, rows are merged in; because both tables have primary
            // keys, a row whose key is already present is refreshed rather than added twice.
            if (clearBeforeFill)
            {
                table.Clear();
            }
            using (SqlCeConnection connection = new SqlCeConnection(Properties.Settings.Default.DatabaseConnectionString))
            using (SqlCeCommand command = new SqlCeCommand(sql, connection))
            using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(command))
            {
                // The adapter opens and closes the connection itself and returns the number of
                // rows added or refreshed.
                return adapter.Fill(table);
            }
        }

        /// <summary>
        /// Values go in as the parameters @p0, @p1 ... in the order given.
        /// </summary>
        internal static int Execute(string sql, params object[] values)
        {
            using (SqlCeConnection connection = new SqlCeConnection(Properties.Settings.Default.DatabaseConnectionString))
            using (SqlCeCommand command = new SqlCeCommand(sql, connection))
            {
                // Names follow position, so Insert's six values become @p0 to @p5. With no values,
                // as in the delete queries, the loop is skipped.
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                // ExecuteNonQuery needs an open connection, unlike Fill; it returns the count of
                // rows affected.
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }
    }

    public partial class LineStatsTableAdapter : Component
    {
        const string Columns = "StatsDate, Latency, SNR, Attenuation, LineStatsID, DataType";

        public bool ClearBeforeFill { get; set; } = true;

        /// <summary>
        /// Every reading, oldest first.
        /// </summary>
        public virtual int Fill(DatabaseDataSet.LineStatsDataTable dataTable)
        {
            return Database.Fill(dataTable, ClearBeforeFill, "SELECT " + Columns + " FROM LineStats ORDER BY StatsDate");
        }

        /// <summary>
        /// The latest 100 readings, oldest first.
        /// </summary>
        public virtual int FillBy100(DatabaseDataSet.LineStatsDataTable dataTable)
        {
            // The inner query takes the 100 newest readings and the outer one re-sorts them by
            // date. With 250 readings this returns readings 151 to 250, oldest first; with fewer
            // than 100 it returns all of them.
            return Database.Fill(dataTable, ClearBeforeFill, "SELECT " + Columns + " FROM (SELECT " + Columns + " FROM LineStats ORDER BY StatsDate DESC LIMIT 100) ORDER BY StatsDate");
        }

        public virtual int Insert(DateTime StatsDate, int Latency, int SNR, int Attenuation, Guid LineStatsID, int DataType)
        {
            return Database.Execute("INSERT INTO LineStats (" + Columns + ") VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", StatsDate, Latency, SNR, Attenuation, LineStatsID, DataType);
        }
    }

    public partial class MessageLogTableAdapter : Component
    {
        public bool ClearBeforeFill { get; set; } = true;

        /// <summary>
        /// The whole log, newest first.
        /// </summary>
        public virtual int Fill(DatabaseDataSet.MessageLogDataTable dataTable)
        {
            return Database.Fill(dataTable, ClearBeforeFill, "SELECT MessageLogID, LogDate, LogType, LogMessage FROM MessageLog ORDER BY LogDate DESC");
        }

        public virtual int Insert(Guid MessageLogID, DateTime LogDate, int LogType, string LogMessage)
        {
            return Database.Execute("INSERT INTO MessageLog (MessageLogID, LogDate, LogType, LogMessage) VALUES (@p0, @p1, @p2, @p3)", MessageLogID, LogDate, LogType, LogMessage);
        }
    }

    public partial class QueriesTableAdaptor : Component
    {
        public virtual int LineStats_DeleteAll()
        {
            return Database.Execute("DELETE FROM LineStats");
        }

        /// <summary>
        /// Keeps the latest 100 readings.
        /// </summary>
        public virtual int LineStats_DeleteToLast100()
        {
            // Removes every reading outside the 100 newest by StatsDate; with 100 rows or fewer it
            // removes nothing and returns 0.
            return Database.Execute("DELETE FROM LineStats WHERE LineStatsID NOT IN (SELECT LineStatsID FROM LineStats ORDER BY StatsDate DESC LIMIT 100)");
        }

        public virtual int MessageLog_DeleteAll()
        {
            return Database.Execute("DELETE FROM MessageLog");
        }
    }
}
