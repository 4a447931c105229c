// Stand-in for SQL Server Compact (System.Data.SqlServerCe), which is native Windows code. Only the
// members the program uses, doing the work on an SQLite file through Mono.Data.Sqlite; database
// errors surface as SqlCeException.
using System;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public enum RepairOption
    {
        DeleteCorruptedRows = 0
    }

    public class SqlCeException : Exception
    {
        public SqlCeException(string message, Exception inner) : base(message, inner) { }

        internal static SqlCeException From(SqliteException ex)
        {
            // SQLite's "corrupt" (11) and "not a database" (26).
            int code = (int)ex.ErrorCode;
            if (code == 11 || code == 26)
                return new SqlCeException("The database file may have been corrupted. " + ex.Message, ex);
            return new SqlCeException(ex.Message, ex);
        }
    }

    public class SqlCeConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public SqlCeConnection(string connectionString)
        {
            DataSource = FileOf(connectionString);
            Inner = new SqliteConnection("Data Source=" + DataSource + ";FailIfMissing=True");
        }

        /// <summary>The database file, |DataDirectory| resolved to the program's folder.</summary>
        public string DataSource { get; private set; }

        public void Open()
        {
            try { Inner.Open(); }
            catch (SqliteException ex) { throw SqlCeException.From(ex); }
        }

        public void Dispose() { Inner.Dispose(); }

        internal static string FileOf(string connectionString)
        {
            var builder = new System.Data.Common.DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            string file = (string)builder["Data Source"];
            const string dataDirectory = "|DataDirectory|";
            if (file.StartsWith(dataDirectory, StringComparison.OrdinalIgnoreCase))
                file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file.Substring(dataDirectory.Length).TrimStart('\\', '/'));
            return file;
        }
    }

    public class SqlCeCommand : IDisposable
    {
        internal readonly SqliteCommand Inner;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            Inner = new SqliteCommand(commandText, connection.Inner);
            Parameters = new SqlCeParameterCollection(Inner);
        }

        public SqlCeParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            try { return Inner.ExecuteNonQuery(); }
            catch (SqliteException ex) { throw SqlCeException.From(ex); }
        }

        public void Dispose() { Inner.Dispose(); }
    }

    public class SqlCeParameterCollection
    {
        readonly SqliteCommand _command;

        internal SqlCeParameterCollection(SqliteCommand command) { _command = command; }

        public void AddWithValue(string parameterName, object value)
        {
            _command.Parameters.AddWithValue(parameterName, value);
        }
    }

    public class SqlCeDataAdapter : IDisposable
    {
        readonly SqliteDataAdapter _inner;

        public SqlCeDataAdapter(SqlCeCommand selectCommand) { _inner = new SqliteDataAdapter(selectCommand.Inner); }

        public int Fill(DataTable dataTable)
        {
            try { return _inner.Fill(dataTable); }
            catch (SqliteException ex) { throw SqlCeException.From(ex); }
        }

        public void Dispose() { _inner.Dispose(); }
    }

    public class SqlCeEngine : IDisposable
    {
        readonly string _file;

        public SqlCeEngine(string connectionString) { _file = SqlCeConnection.FileOf(connectionString); }

        /// <summary>Makes a new, empty database file.</summary>
        public void CreateDatabase()
        {
            if (File.Exists(_file))
                throw new SqlCeException("The database file already exists: " + _file, null);
            SqliteConnection.CreateFile(_file);
        }

        /// <summary>
        /// Checks the file; a file that is no database any more, or fails SQLite's integrity
        /// check, is set aside (renamed with ".corrupt") so that the next start makes a new one.
        /// </summary>
        public void Repair(string connectionString, RepairOption options)
        {
            // Unlike SQL Server Compact, whose Repair mends the file in place and, with
            // DeleteCorruptedRows, keeps the rows it can read, this stub ignores both arguments.
            // It only runs SQLite's integrity check, and when that fails it leaves no database
            // behind: the file is copied to ".corrupt" and deleted.
            bool sound;
            try
            {
                using (var connection = new SqliteConnection("Data Source=" + _file))
                using (var check = new SqliteCommand("PRAGMA integrity_check", connection))
                {
                    connection.Open();
                    sound = "ok".Equals(check.ExecuteScalar() as string, StringComparison.OrdinalIgnoreCase);
                }
            }
            catch (SqliteException)
            {
                sound = false;
            }
            if (!sound)
            {
                SqliteConnection.ClearAllPools();
                File.Copy(_file, _file + ".corrupt", true);
                File.Delete(_file);
            }
        }

        /// <summary>Nothing is held open between calls.</summary>
        public void Dispose() { }
    }
}
