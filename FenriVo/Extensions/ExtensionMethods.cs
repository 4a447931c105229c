/*
 * Extension helpers that format dates as text, check whether trimmed text parses to an integer
 * within optional bounds, count literal case-insensitive matches, and read the current or selected
 * row of a DataGridView. The grid helpers key off CurrentCell and return null, or -1 from
 * FocusedIndex, when no cell is current; FocusedRow gets its index from FocusedIndex.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Extensions
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Uses the current culture: a two-digit day, abbreviated month name, comma, then the year.
        /// </summary>
        public static string DateOnly(this System.DateTime dt)
        {
            return string.Format("{0:dd MMM,yyyy}", dt);
        }

        /// <summary>
        /// Differs from DateOnly by an unpadded day and the full month name.
        /// </summary>
        public static string DateToWords(this System.DateTime dt)
        {
            return string.Format("{0:d MMMM,yyyy}", dt);
        }

        public static bool IsInRange(this string StringValue, int? MinValue = null, int? MaxValue = null)
        {
            StringValue = StringValue.Trim();
            int Number;
            // Bounds are inclusive and a null bound is skipped: " 7 " with 1 and 10 gives true,
            // while "11" or "x" gives false.
            if (!int.TryParse(StringValue, out Number) || (MinValue != null && Number < MinValue) || (MaxValue != null && Number > MaxValue))
            {
                return false;
            }
            return true;
        }

        public static int CountOccurance(this string SourceString, string ToFindString)
        {
            string Pattern = ToFindString.ToLower();

            // The text is escaped, so characters such as '.' or '*' match literally. Both strings
            // are lower-cased first, so counting ignores case.
            Regex RX = new Regex(Regex.Escape(Pattern));

            // Matches don't overlap, so finding "aa" in "AAA" counts 1.
            return RX.Matches(SourceString.ToLower()).Count;
        }


        public static object SelectedRow(this DataGridView grid)
        {
            if (grid.CurrentCell != null && grid.SelectedRows.Count > 0)
            {
                // The first selected row's bound item must be a DataRowView; otherwise the cast
                // throws. With no row selected there is no row to return.
                System.Data.DataRowView DRV = (System.Data.DataRowView)grid.SelectedRows[0].DataBoundItem;
                // Returns the underlying DataRow rather than the DataRowView.
                System.Data.DataRow row = DRV.Row;
                return row;



            }
            else
                return null;

        }

        public static object FocusedRowObject(this DataGridView grid)
        {
            // Unlike SelectedRow, this returns the current cell's bound item of any type, even
            // where no row is selected.
            if (grid.CurrentCell != null)
                return grid.Rows[grid.CurrentCell.RowIndex].DataBoundItem;
            else
                return null;
        }



        public static DataGridViewRow FocusedRow(this DataGridView grid)
        {
            if (grid.CurrentCell != null)
                return grid.Rows[grid.FocusedIndex()];
            else
                return null;
        }

        public static int FocusedIndex(this DataGridView grid)
        {
            if (grid.CurrentCell != null)
                return grid.CurrentCell.RowIndex;
            else
                return -1;
        }




    }
}
