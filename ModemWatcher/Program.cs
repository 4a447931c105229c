using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Modem Watcher application entry point.
/// </summary>
public static class Program
{
    [STAThread]
    public static void Main()
    {
        CreateDatabaseIfMissing();
        Application.EnableVisualStyles();
        Application.Run(new MainForm());
    }

    /// <summary>
    /// Makes the database file and its tables, from the schema shipped with the program, when
    /// the file named by the connection string is not there.
    /// </summary>
    public static void CreateDatabaseIfMissing()
    {
        string connectionString = ModemWatcher.Data.Properties.Settings.Default.DatabaseConnectionString;
        using (SqlCeConnection connection = new SqlCeConnection(connectionString))
        {
            if (File.Exists(connection.DataSource))
                return;
            using (SqlCeEngine engine = new SqlCeEngine(connectionString))
                engine.CreateDatabase();
            string schema;
            using (StreamReader reader = new StreamReader(typeof(Program).Assembly.GetManifestResourceStream("ModemWatcher.Data.Schema.sql")))
            {
                schema = reader.ReadToEnd();
            }
            connection.Open();
            foreach (string statement in schema.Split(';'))
            {
                if (statement.Trim().Length > 0)
                {
                    using (SqlCeCommand command = new SqlCeCommand(statement, connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}
