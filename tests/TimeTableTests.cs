/*
 * Tests the base timetable's cells on time_table_form against year_table.mdb. Each test starts
 * from a fresh data folder and picks a cell by its term (Hakgi) and period key (Ttime). It drives
 * the cell through its private menu items, its private drop handler, or real mouse drags sent by
 * xdotool. It then reads the stored value back with a direct OleDb query. The cell's code is read
 * from the column named after its Ttime, in the time_table row whose u1 is its term.
 */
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
        /// <summary>
        /// Reads one cell of the base timetable. col is pasted into the SQL, so it must be a column
        /// name such as "b3"; term is bound as a parameter. A DBNull result turns into "" through
        /// ToString, which is how an empty cell reads in the asserts.
        /// </summary>
        static string Stored(string col, string term)
        {
            // The relative file name resolves against the working directory, which is the folder
            // the test just prepared.
            using (var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb"))
            {
                con.Open();
                var cmd = new OleDbCommand("select " + col + " from time_table where u1 = ?", con);
                cmd.Parameters.AddWithValue("?", term);
                return cmd.ExecuteScalar().ToString();
            }
        }

        /// <summary>
        /// Fetches the private menu-item field named item by reflection and clicks it, so a renamed
        /// field fails here with a null reference.
        /// </summary>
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
                // Picks the term-2 cell for period b3, so the asserts can show that only that
                // term's row is written.
                var cell = form.Controls.OfType<time_table.time_table>().First(c => c.Hakgi == '2' && c.Ttime == "b3");
                Click(cell, "수학ToolStripMenuItem");
                // The menu item 수학 is stored as 수 in the term-2 row, while the term-1 row's b3
                // stays empty.
                Assert.Equal("수", Stored("b3", "2"));
                Assert.Equal("", Stored("b3", "1"));
                // A change through the menu marks the form as changed.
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
                // The label is the sender the drop handler expects, so it is read from the cell's
                // private field.
                var label = (Control)typeof(time_table.time_table).GetField("time_label", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cell);
                // A move drop carrying 수학 as string data, built by hand so that no real drag is
                // needed.
                var drop = new DragEventArgs(new DataObject(DataFormats.StringFormat, "수학"), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move);
                // Calls the private DragDrop handler directly, as a drop on this cell would.
                typeof(time_table.time_table).GetMethod("time_label_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cell, new object[] { label, drop });
                Assert.Equal("수", Stored("a1", "1"));
                // Mono reads the clipboard back through the X server, which under load can answer late.
                for (int t = 0; t < 100 && Clipboard.GetText() != "국어"; t++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                // Once the polling above ends, the cell's previous subject 국어 must be on the
                // clipboard for the drag source to take.
                Assert.Equal("국어", Clipboard.GetText());
            }
        }

        // A real drag (xdotool on the test's X server) of 국어 onto 수학 swaps them: Mono's DoDragDrop returns before the drop.
        [Fact]
        public void DraggingOneFilledCellOntoAnotherSwapsThem()
        {
            TestData.NewFolder();
            using (var form = new time_table.time_table_form())
            {
                // The asserts below read cells[0] and cells[1] back as a0 and a1 of term 1.
                var cells = form.Controls.OfType<time_table.time_table>().Where(c => c.Hakgi == '1').ToList();
                Click(cells[0], "국어ToolStripMenuItem");
                Click(cells[1], "수학ToolStripMenuItem");
                // The form must be shown and its events pumped before PointToScreen gives real
                // positions for xdotool.
                form.Show();
                Application.DoEvents();
                System.Drawing.Point a = cells[0].PointToScreen(new System.Drawing.Point(20, 10)), b = cells[1].PointToScreen(new System.Drawing.Point(20, 10));
                // Each drag swaps the two cells, so the expected contents alternate. Starting from
                // a0 = 국 and a1 = 수, i = 0 gives a0 = 수 and a1 = 국, and i = 1 gives them back.
                for (int i = 0; i < 4; i++)
                {
                    // Presses at a, moves 8 pixels down so a drag begins, moves onto b and
                    // releases. The pauses give the form time to handle each step.
                    var p = System.Diagnostics.Process.Start("xdotool", $"mousemove {a.X} {a.Y} mousedown 1 sleep 0.2 mousemove {a.X} {a.Y + 8} sleep 0.2 mousemove {b.X} {b.Y} sleep 0.2 mouseup 1");
                    string a0 = i % 2 == 0 ? "수" : "국";
                    // Pumps events for up to 250 × 20 ms = 5 s, until xdotool has exited and a0
                    // holds the expected subject.
                    for (int t = 0; t < 250 && (!p.HasExited || Stored("a0", "1") != a0); t++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                    Assert.Equal(a0, Stored("a0", "1"));
                    Assert.Equal(i % 2 == 0 ? "국" : "수", Stored("a1", "1"));
                }
            }
        }

        // A drag onto a window outside these cells that accepts the move hands nothing back: the cell keeps its subject.
        [Fact]
        public void DroppingACellOnAnotherWindowLeavesItAsItWas()
        {
            TestData.NewFolder();
            using (var form = new time_table.time_table_form())
            using (var other = new Form { AllowDrop = true, StartPosition = FormStartPosition.Manual, Location = new System.Drawing.Point(800, 500) })
            {
                var cell = form.Controls.OfType<time_table.time_table>().First(c => c.Hakgi == '1' && c.Ttime == "a0");
                Click(cell, "국어ToolStripMenuItem");
                // Set by the other window's drop handler; the retry loop below stops on it.
                bool dropped = false;
                System.Exception thrown = null;
                other.DragEnter += (o, e) => e.Effect = DragDropEffects.Move;
                other.DragDrop += (o, e) => dropped = true;
                // Exceptions thrown in UI event handlers during the drag are recorded here rather
                // than lost. The handler is removed in the finally block.
                System.Threading.ThreadExceptionEventHandler caught = (o, e) => thrown = e.Exception;
                Application.ThreadException += caught;
                try
                {
                    form.Show();
                    other.Show();
                    Application.DoEvents();
                    System.Drawing.Point a = cell.PointToScreen(new System.Drawing.Point(20, 10)), b = other.PointToScreen(new System.Drawing.Point(50, 50));
                    // In a full run the first drag of the process once came to nothing: a drag that reached no window is tried again.
                    for (int i = 0; i < 3 && !dropped; i++)
                    {
                        // The extra 10-pixel move inside the other window comes before the
                        // release, so the release happens over that window.
                        var p = System.Diagnostics.Process.Start("xdotool", $"mousemove {a.X} {a.Y} mousedown 1 sleep 0.2 mousemove {a.X} {a.Y + 8} sleep 0.2 mousemove {b.X} {b.Y} sleep 0.2 mousemove {b.X + 10} {b.Y + 10} sleep 0.2 mouseup 1");
                        for (int t = 0; t < 250 && (!p.HasExited || !dropped); t++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                    }
                }
                finally { Application.ThreadException -= caught; }
                // The drop reached the other window and no handler threw; the cell still holds 국,
                // so nothing was handed back.
                Assert.True(dropped);
                Assert.Null(thrown);
                Assert.Equal("국", Stored("a0", "1"));
            }
        }
    }
}
