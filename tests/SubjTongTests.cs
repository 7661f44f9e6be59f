extern alias program;
using System;
using System.IO;
using program::System.Data.OleDb;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Pop = dravalio.schoolmaster.subj_tong.popup_subj_edit;

namespace ssmain.Tests
{
    // 026: the theme-integration editor, as 004 opens it (전과목편집) and in its theme mode (whose launcher is missing).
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

        // Answers whatever modal window comes up: Mono's file dialog gets the path, 026's own dialogs their OK button, messages OK.
        static Timer Dialogs(string path)
        {
            var t = new Timer { Interval = 200 };
            var asked = new System.Collections.Generic.Dictionary<Form, int>();
            t.Tick += (o, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Visible || f is Pop || f.Modal == false) continue;
                    var owner = f.GetType().GetField("owner", Any)?.GetValue(f) as FileDialog;
                    if (owner != null)
                    {
                        asked[f] = asked.TryGetValue(f, out int n) ? n + 1 : 1;
                        if (asked[f] % 8 == 4) TestData.Settle(f);
                        if (asked[f] % 8 == 4) f.BeginInvoke((Action)(() => typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Any).Invoke(owner, new object[] { null, EventArgs.Empty })));
                        if (asked[f] != 1) continue;
                        var view = typeof(FileDialog).GetField("mwfFileView", Any).GetValue(owner);
                        view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) }).Invoke(view, new object[] { null, Path.GetDirectoryName(path) });
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(owner)).Text = Path.GetFileName(path);
                    }
                    else if (f is dravalio.schoolmaster.subj_tong.pop_base) f.BeginInvoke((Action)(() => ((Button)f.AcceptButton).PerformClick()));
                    else if (f.GetType().Name == "MessageBoxForm") f.BeginInvoke((Action)(() => f.GetType().GetMethod("OkClick", Any).Invoke(f, new object[] { null, EventArgs.Empty })));
                    else if (!(f is dravalio.schoolmaster.apply_alldata.Form1)) f.DialogResult = DialogResult.OK;
                }
            };
            t.Start();
            return t;
        }

        static void Exec(string db, string sql)
        {
            using (var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db))
            {
                con.Open();
                new OleDbCommand(sql, con).ExecuteNonQuery();
            }
        }

        [Fact]
        public void AnExportedSmjtImportsItsThemeBack()
        {
            string file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "smjt-" + Guid.NewGuid().ToString("N"))).FullName, "주제통합.smjt");
            TestData.NewFolder();
            Exec("sj1.mdb", "insert into tong (ano, big_title, sigi, hakgi, bigo) values (1, '봄 이야기', '3월', '1학기', '')");
            Exec("sj1.mdb", "insert into tongnae (ano, sgno, mmdd, yuil, gyosi, subj, sno, sdan, ssub, so_title, big_title) values (1, '0100', '3.2', '월', '0', '국', 1, '1. 느낌을 살려 읽기', '단원 도입', '봄 노래', '봄 이야기')");
            try
            {
                using (new ProgressEditorTests.Beside())
                using (var p = new Pop("주제 통합 학습", "", "1"))
                {
                    p.Show();
                    using (Dialogs(file))
                        ProgressEditorTests.Call(p, "button5_Click", null, EventArgs.Empty);
                    Assert.True(File.Exists(file));
                    Exec("sj1.mdb", "delete from tong");
                    Exec("sj1.mdb", "delete from tongnae");
                    using (Dialogs(file))
                        ProgressEditorTests.Call(p, "button6_Click", null, EventArgs.Empty);
                }
            }
            finally { Directory.Delete(Path.GetDirectoryName(file), true); }
            Assert.Equal(new[] { "봄 이야기" }, ProgressEditorTests.Rows("sj1.mdb", "tong", "big_title", "ano"));
            Assert.Contains("봄 노래", ProgressEditorTests.Rows("sj1.mdb", "tongnae", "so_title", "seno"));
        }

        [Fact]
        public void SearchSelectsTheSlotOfTheLessonFound()
        {
            TestData.NewFolder();
            ProgressEditorTests.Timetable();
            int found = -1;
            FromEditor((p, g) =>
            {
                g.ClearSelection();
                ((TextBox)typeof(Pop).GetField("textBox1", Any).GetValue(p)).Text = "낭독";
                ProgressEditorTests.Call(p, "button1_Click", null, EventArgs.Empty);
                found = g.SelectedCells.Count > 0 ? g.SelectedCells[0].RowIndex : -1;
            });
            Assert.Equal(18, found); // 3.5(목) 1교시: 실감 나게 낭독하기
        }

        [Fact]
        public void DeletingALessonOnItsSlotRemovesItFromItsSubject()
        {
            TestData.NewFolder();
            ProgressEditorTests.Timetable();
            FromEditor((p, g) =>
            {
                g.ClearSelection();
                g.Rows[12].Cells["Column6"].Selected = true;
                using (Dialogs(""))
                    ProgressEditorTests.Call(p, "선택한진도삭제ToolStripMenuItem_Click", null, EventArgs.Empty);
            });
            var l = ProgressEditorTests.Rows("sj1.mdb", "국");
            Assert.DoesNotContain("인물의 마음 짐작하기", l);
            Assert.Contains("실감 나게 낭독하기", l);
        }
    }
}
