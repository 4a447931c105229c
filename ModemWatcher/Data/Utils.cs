namespace ModemWatcher.Data {
    public class Utils {
        /// <summary>
        /// Repairs the configured SQL Server Compact database, deleting any corrupted rows it
        /// finds.
        /// </summary>
        public void RepairDB() {
            // The using block disposes the engine whether the repair returns or throws.
            using (System.Data.SqlServerCe.SqlCeEngine e = new System.Data.SqlServerCe.SqlCeEngine(ModemWatcher.Data.Properties.Settings.Default.DatabaseConnectionString))
            e.Repair(null, System.Data.SqlServerCe.RepairOption.DeleteCorruptedRows);
        }
    }
}
