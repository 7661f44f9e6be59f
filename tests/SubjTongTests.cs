using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Pop = dravalio.schoolmaster.subj_tong.popup_subj_edit;

namespace ssmain.Tests
{
    // 026: the all-subject (theme-integration) editor, as 004's 전과목편집 opens it.
    public class SubjTongTests
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        // Opens 026 from 004's 전과목편집 button and runs the action in it, then closes it.
        static void FromEditor(Action<Pop, DataGridView> act)
        {
            using (var f = ProgressEditorTests.Open())
            {
                var t = new Timer { Interval = 200 };
                Exception err = null;
                t.Tick += (o, e) =>
                {
                    var p = Application.OpenForms.OfType<Pop>().FirstOrDefault(x => x.Visible);
                    if (p == null) return;
                    t.Stop();
                    try { act(p, (DataGridView)typeof(Pop).GetField("dataGridView2", Any).GetValue(p)); }
                    catch (Exception x) { err = x; }
                    p.Close();
                };
                t.Start();
                ProgressEditorTests.Call(f, "button9_Click", null, EventArgs.Empty);
                t.Dispose();
                if (err != null) throw err;
            }
        }

        [Fact]
        public void OpenedFrom004ItShowsTheLessonsOnTheirSlotsAndPinsOne()
        {
            TestData.NewFolder();
            ProgressEditorTests.Timetable();
            string shown = null;
            FromEditor((p, g) =>
            {
                shown = string.Join(",", g.Rows[12].Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue));
                g.ClearSelection();
                g.Rows[12].Cells["Column6"].Selected = true;
                ProgressEditorTests.Call(p, "날짜진도고정시키기ToolStripMenuItem_Click", null, EventArgs.Empty);
            });
            Assert.Contains("인물의 마음 짐작하기", shown);
            Assert.Equal("g", ProgressEditorTests.Rows("sj1.mdb", "국", "sp1")[2]);
        }
    }
}
