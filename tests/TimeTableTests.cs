extern alias program;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using program::System.Data.OleDb;
using Xunit;

namespace ssmain.Tests
{
    // 029: a cell of the base timetable, as the main window's 기초시간표 shows it.
    public class TimeTableTests
    {
        static string Stored(string col, string term)
        {
            using (var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb"))
            {
                con.Open();
                var cmd = new OleDbCommand("select " + col + " from time_table where u1 = ?", con);
                cmd.Parameters.AddWithValue("?", term);
                return cmd.ExecuteScalar().ToString();
            }
        }

        static void Click(time_table.time_table cell, string item)
        {
            ((ToolStripMenuItem)typeof(time_table.time_table).GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cell)).PerformClick();
        }

        [Fact]
        public void ASubjectChosenForAPeriodIsStoredAsItsCodeAndClearedAgain()
        {
            TestData.NewFolder();
            using (var form = new time_table.time_table_form())
            {
                var cell = form.Controls.OfType<time_table.time_table>().First(c => c.Hakgi == '2' && c.Ttime == "b3");
                Click(cell, "수학ToolStripMenuItem");
                Assert.Equal("수", Stored("b3", "2"));
                Assert.Equal("", Stored("b3", "1"));
                Assert.True(form.Changed);
                Click(cell, "삭제ToolStripMenuItem");
                Assert.Equal("", Stored("b3", "2"));
            }
        }

        // The drop half of a swap: the dropped subject is stored and the cell's old one goes back to the drag source by the clipboard.
        [Fact]
        public void DroppedSubjectIsStoredAndTheOldOneHandedToTheSource()
        {
            TestData.NewFolder();
            using (var form = new time_table.time_table_form())
            {
                var cell = form.Controls.OfType<time_table.time_table>().First(c => c.Hakgi == '1' && c.Ttime == "a1");
                Click(cell, "국어ToolStripMenuItem");
                var label = (Control)typeof(time_table.time_table).GetField("time_label", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cell);
                var drop = new DragEventArgs(new DataObject(DataFormats.StringFormat, "수학"), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move);
                typeof(time_table.time_table).GetMethod("time_label_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cell, new object[] { label, drop });
                Assert.Equal("수", Stored("a1", "1"));
                Assert.Equal("국어", Clipboard.GetText());
            }
        }
    }
}
