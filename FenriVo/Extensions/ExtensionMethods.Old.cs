/*
 * Extension methods that format dates as text, check a numeric string against optional bounds, and
 * fetch the data row behind a grid's first selected row.
 */
using System;

namespace Extensions
{
    static public class ExtensionMethods
    {
        public static string DateOnly(this DateTime dt)
        {
            return string.Format("{0:d-MMM-yy}", dt);
        }

        public static string DateToWords(this DateTime dt)
        {
            return string.Format("{0:d MMMM yyyy}", dt);
        }

        /// <summary>
        /// Text that does not parse as an int passes, and a null bound sets no limit; so "  7 "
        /// with MinValue 1 and MaxValue 5 fails the upper check, while "abc" returns true.
        /// </summary>
        public static bool IsInRange(this string StringValue, int? MinValue = null, int? MaxValue = null)
        {
            StringValue = StringValue.Trim();

            int NumericValue;
            if (int.TryParse(StringValue, out NumericValue))
            {
                if ((NumericValue < MinValue) && (MinValue != null)) { return (false); }
                if ((NumericValue > MaxValue) && (MaxValue != null)) { return (false); }
            }
            return true;
        }

        public static object SelectedRow(this System.Windows.Forms.DataGridView grid)
        {
            if (grid.CurrentCell != null && grid.SelectedRows.Count > 0)
            {
                // The grid must be bound to a DataTable or DataView, because any other bound item
                // fails this cast.
                return ((System.Data.DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
            }
            else
            {
                return null;
            }
        }
    }
}
