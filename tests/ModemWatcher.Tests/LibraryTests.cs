/*
 * Tests the libraries the program builds on, each on its own: message boxes and the busy window,
 * the log file, string encryption, extension methods for dates, number ranges, counting and grid
 * rows, the HTML info panel and the FileZilla listing parser. Anything that opens a window goes
 * through Ui.Run, so it happens on the one Windows Forms thread, where a timer answers boxes with
 * whatever Ui.Answer queued beforehand. Ui.TakeShown is called before a box opens to throw away
 * texts that earlier tests left behind. Tests run one at a time, so no test sees another's queued
 * answers or its swapped Encryption key.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Extensions;
using FenriVo.HTMLUtils;
using FenriVo.Logging;
using FenriVo.Messaging;
using FenriVo.Messaging.Globals;
using FenriVo.Security;
using ZALBEMEX;
using Xunit;

namespace ModemWatcher.Tests
{
    public class MessagingTests
    {
        [Fact]
        public void EachMessageBoxShowsItsTextAndReturnsTheButtonPressed()
        {
            Messages<FormBaseMessageBox> messages = new Messages<FormBaseMessageBox>();
            // Clearing here leaves the final assertion with only the six texts this test produces.
            Ui.TakeShown();
            Ui.Answer(DialogResult.Yes);
            // The queued Yes makes the answerer press btOK, so the Yes that comes back is that
            // button's DialogResult.
            Assert.Equal(DialogResult.Yes, Ui.Run(() => messages.Info_YesNo("Go on?")));
            Ui.Answer(DialogResult.No);
            Assert.Equal(DialogResult.No, Ui.Run(() => messages.Info_YesNo("Go on?")));
            // No answer is queued for these four boxes, so each closes with OK when its cancel
            // button is hidden and with cancel otherwise; only their texts are checked.
            Ui.Run(() => messages.Error("Failed", "because"));
            Ui.Run(() => messages.Error_Log("Errors", "", "/tmp/x.log"));
            Ui.Run(() => messages.Info_OK("Info"));
            Ui.Run(() => messages.OK_OK("Done"));
            string nl = Environment.NewLine;
            // Error puts two line breaks between its two parts; Error_Log with an empty middle
            // argument shows the title and the log path, also two line breaks apart.
            Assert.Equal(new[] { "Go on?", "Go on?", "Failed" + nl + nl + "because", "Errors" + nl + nl + "/tmp/x.log", "Info", "Done" }, Ui.TakeShown());
        }

        [Fact]
        public void ABoxAskedForOffTheWindowsThreadShowsOnIt()
        {
            Form owner = Ui.Run(() => { Form f = new Form(); f.Show(); return f; });
            Ui.TakeShown();
            Ui.Answer(DialogResult.Yes);
            // Called straight from the test thread, not through Ui.Run; the answer can only arrive
            // because the box opens on the Windows Forms thread, where the answering timer runs.
            Assert.Equal(DialogResult.Yes, new Messages<FormBaseMessageBox>().Info_YesNo("From a worker"));
            Assert.Equal(new[] { "From a worker" }, Ui.TakeShown());
            Ui.Run(() => owner.Close());
        }

        [Fact]
        public void BusyShowsWithoutBlockingAndCloses()
        {
            Busy<FormBaseBusy> busy = new Busy<FormBaseBusy>();
            Ui.Run(() => busy.Show("Working"));
            // Show must return without waiting for the window to close, or this Run would never
            // return; Single also shows that just one busy form is open.
            Assert.True(Ui.Run(() => Application.OpenForms.OfType<FormBaseBusy>().Single().Visible));
            Ui.Run(() => busy.Close());
            Assert.Empty(Ui.Run(() => Application.OpenForms.OfType<FormBaseBusy>().ToList()));
        }

        [Fact]
        public void MessagePartsRepeatTheirEscapes()
        {
            // NewLine(0) gives the empty string rather than failing.
            Assert.Equal("\n\n\n", MessageParts.NewLine(3));
            Assert.Equal("\b\b", MessageParts.BackSpace(2));
            Assert.Equal("", MessageParts.NewLine(0));
        }
    }

    public class LoggingTests : IDisposable
    {
        /// <summary>
        /// A new file name for each test, because xUnit makes a new instance per test and calls
        /// Dispose after it.
        /// </summary>
        readonly string path = Path.Combine(Path.GetTempPath(), "log-" + Guid.NewGuid().ToString("N") + ".txt");

        public void Dispose()
        {
            File.Delete(path);
        }

        [Fact]
        public void WritesEntriesAndFlagsErrors()
        {
            // With both flags false the log file is kept and no box is shown; the next test sets
            // both to true.
            Logging log = new Logging(path, false, false);
            Assert.True(log.OpenLog());
            log.WriteStdInfo("first");
            Assert.False(log.ThereWereErrors);
            log.WriteStdError("second");
            Assert.True(log.ThereWereErrors);
            log.CloseLog();
            // CloseLog clears ThereWereErrors, so the flag only covers the log while it is open.
            Assert.False(log.ThereWereErrors);
            string text = File.ReadAllText(path);
            // Both prefixes are padded to 11 characters: "INFO:" is 5 characters plus 6 spaces,
            // and "ERROR:" is 6 plus 5.
            Assert.Contains("INFO:      first", text);
            Assert.Contains("ERROR:     second", text);
            Assert.Contains("---Log closed at", text);
        }

        [Fact]
        public void DeletesTheFileOnlyWhenNoErrorsAndSaysWhenThereWere()
        {
            Logging clean = new Logging(path, true, true);
            clean.OpenLog();
            clean.WriteStdInfo("fine");
            clean.CloseLog();
            // A log that holds only info entries is deleted when it closes.
            Assert.False(File.Exists(path));

            Ui.TakeShown();
            Logging failed = new Logging(path, true, true);
            failed.OpenLog();
            failed.WriteStdError("broken");
            // Run through Ui.Run because closing a log that holds errors opens a box, and that
            // box's text names the log path.
            Ui.Run(() => failed.CloseLog());
            Assert.True(File.Exists(path));
            Assert.Contains(path, Ui.TakeShown().Single());
        }

        [Fact]
        public void AnUnwritablePathIsReported()
        {
            Ui.TakeShown();
            // The path under /proc cannot be created, so OpenLog returns false and reports it in a
            // box.
            Assert.False(Ui.Run(() => new Logging("/proc/none/log.txt", false, false).OpenLog()));
            Assert.StartsWith("Couldn't open a logfile at /proc/none/log.txt", Ui.TakeShown().Single());
        }
    }

    public class EncryptionTests
    {
        [Fact]
        public void RoundTripsWithTheKeyAndWithANewOne()
        {
            string secret = Encryption.Encrypt("modem password");
            Assert.NotEqual("modem password", secret);
            Assert.Equal("modem password", Encryption.Decrypt(secret));
            // An empty string decrypts to empty, and null encrypts to null.
            Assert.Equal(string.Empty, Encryption.Decrypt(string.Empty));
            Assert.Null(Encryption.Encrypt(null));

            // The key is a static field shared by every caller, so it is put back in finally even
            // when an assertion fails.
            string original = Encryption.key;
            try
            {
                Encryption.key = Encryption.NewKey();
                Assert.Equal(24, Encryption.key.Length);
                // The key's bytes above 127 are kept, not turned into '?'.
                Assert.Contains(Enumerable.Range(0, 4).Select(i => Encryption.NewKey()), k => k.Any(c => c > 127));
                // A new key gives different cipher text for the same words.
                Assert.NotEqual(secret, Encryption.Encrypt("modem password"));
                Assert.Equal("modem password", Encryption.Decrypt(Encryption.Encrypt("modem password")));
            }
            finally
            {
                Encryption.key = original;
            }
        }
    }

    public class ExtensionTests
    {
        [Fact]
        public void DatesFollowTheirPatterns()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The invariant culture fixes the month names to English whatever the machine's
            // culture is.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                DateTime date = new DateTime(2024, 3, 5);
                // For 5 March 2024, DateOnly gives a two-digit day and a short month with no space
                // after the comma; DateToWords drops the leading zero and writes the month in
                // full.
                Assert.Equal("05 Mar,2024", date.DateOnly());
                Assert.Equal("5 March,2024", date.DateToWords());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void IsInRangeTakesBothLimitsAndOpenSides()
        {
            // Both limits are inclusive: 5 and 999 pass, while 4, 1000 and text that is no number
            // fail; the spaces around " 5 " do not stop it passing.
            Assert.True(" 5 ".IsInRange(5, 999));
            Assert.True("999".IsInRange(5, 999));
            Assert.False("4".IsInRange(5, 999));
            Assert.False("1000".IsInRange(5, 999));
            Assert.False("five".IsInRange(5, 999));
            // Only MaxValue is given, so there is no lower limit and -7 ≤ 0 passes.
            Assert.True("-7".IsInRange(MaxValue: 0));
        }

        [Fact]
        public void CountOccuranceIgnoresCaseAndCountsTheTextAsItStands()
        {
            // "Ras", "ras" and "RAS" all count, which gives 3.
            Assert.Equal(3, "Ras> ras> RAS>".CountOccurance("ras"));
            // "." is taken as plain text: "a.b." gives 2, not one match for every character as a
            // regular expression would.
            Assert.Equal(2, "a.b.".CountOccurance("."));
            Assert.Equal(1, "f(x)".CountOccurance("("));
        }

        [Fact]
        public void GridRowHelpersFollowTheCurrentCell()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Value", typeof(int));
            table.Rows.Add(10);
            table.Rows.Add(20);
            Ui.Run(() =>
            {
                using (Form form = new Form())
                {
                    // The grid is placed on a form that is shown so that it binds the table and
                    // has rows before cells are set.
                    DataGridView grid = new DataGridView { DataSource = table, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
                    form.Controls.Add(grid);
                    form.Show();
                    // The Focused helpers follow CurrentCell, while SelectedRow follows the
                    // selection.
                    grid.CurrentCell = grid.Rows[1].Cells[0];
                    grid.Rows[1].Selected = true;
                    Assert.Equal(1, grid.FocusedIndex());
                    Assert.Same(grid.Rows[1], grid.FocusedRow());
                    Assert.Equal(20, ((DataRowView)grid.FocusedRowObject())["Value"]);
                    // SelectedRow returns the table's DataRow, not the grid row.
                    Assert.Same(table.Rows[1], grid.SelectedRow());
                    grid.Rows[1].Selected = false;
                    // The current cell is still on row 1, yet SelectedRow is null once that row is
                    // no longer selected.
                    Assert.Null(grid.SelectedRow());
                    grid.CurrentCell = null;
                    // With no current cell, the index is -1 and both row helpers give null.
                    Assert.Equal(-1, grid.FocusedIndex());
                    Assert.Null(grid.FocusedRow());
                    Assert.Null(grid.SelectedRow());
                }
            });
        }
    }

    public class HtmlAndListingTests
    {
        [Fact]
        public void HtmlInfoPanelBuildsAWholeDocument()
        {
            // The first argument becomes font-family and the third becomes background-color; the
            // second is not checked here.
            HTMLInfoPanel panel = new HTMLInfoPanel("Arial", "#111111", "#EEEEEE");
            panel.Start();
            panel.AddTitle("Line");
            panel.AddContent("Speed");
            panel.AddHorizontalLine();
            panel.End();
            Assert.StartsWith("<html><head>", panel.HTMLBody);
            Assert.Contains("background-color: #EEEEEE;", panel.HTMLBody);
            Assert.Contains("font-family: Arial;", panel.HTMLBody);
            Assert.Contains("<p class=\"title\">Line</p>", panel.HTMLBody);
            Assert.Contains("<p class=\"content\">Speed</p><hr>", panel.HTMLBody);
            Assert.EndsWith("</body ></html>", panel.HTMLBody);
        }

        [Fact]
        public void FileZillaListingLinesAreParsed()
        {
            FTPFileDetail_FileZilla parser = new FTPFileDetail_FileZilla();
            // The first field becomes Attributes and the last becomes Name; the size is trimmed
            // before the comparison because it may keep the listing's padding.
            FTPFileDetailRecord_FileZilla file = parser.FieldsFromListingDetail("-rwxr-xr-x 1 ftp ftp          52335 May  1  2003 junk.pl");
            Assert.Equal(FileType.File, file.FileType);
            Assert.Equal("-rwxr-xr-x", file.Attributes);
            Assert.Equal("52335", file.FileSize.Trim());
            Assert.Equal("junk.pl", file.Name);
            // A leading 'd' in the attributes marks a directory.
            Assert.Equal(FileType.Dir, parser.FieldsFromListingDetail("drwxr-xr-x 1 ftp ftp              0 May  1  2003 docs").FileType);
        }
    }
}
