/*
 * Drives the theme-integration editor form (Pop) through its private handlers, reached by
 * reflection, and checks both what its grids show and what it writes to the test folder's Access
 * databases. Each test starts a fresh data folder and fills a timetable. It then opens the editor,
 * either modally through 004's button (FromEditor) or shown directly in theme mode (Theme), and
 * acts on dataGridView2, whose rows are timetable slots. Modal windows raised by a handler are
 * answered by polling WinForms timers (Dialogs, When) whose ticks run inside that modal loop. The
 * timers must therefore exist before the handler call and be disposed after it so they stop
 * answering.
 */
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
    // 026: the theme-integration editor, as 004 opens it (전과목편집) and in its theme mode (the main window's 주제 통합 button).
    public class SubjTongTests
    {
        /// <summary>
        /// Reaches private fields and event handlers, which the tests call directly instead of
        /// clicking.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        // Opens 026 from 004's 전과목편집 button and runs the action in it, then closes it.
        static void FromEditor(Action<Pop, DataGridView> act)
        {
            // Disposing 004's form only after the modal editor has closed keeps the editor's owner
            // alive while it runs.
            using (var f = ProgressEditorTests.Open())
            {
                // The timer is started before button9_Click because that click shows 026 modally
                // and does not return until 026 closes; ticks still run inside that modal loop.
                var t = new Timer { Interval = 200 };
                Exception err = null;
                t.Tick += (o, e) =>
                {
                    // Only a visible editor counts, so one that NewFolder hid after an earlier
                    // test is not picked up.
                    var p = Application.OpenForms.OfType<Pop>().FirstOrDefault(x => x.Visible);
                    if (p == null) return;
                    // Stopping first keeps a later tick from running act a second time while act
                    // itself pumps messages.
                    t.Stop();
                    // An exception thrown inside a tick would go to WinForms' thread exception
                    // handling, not to xUnit. It is kept and rethrown after the modal call
                    // returns, so a failed assertion inside act fails the test.
                    try { act(p, (DataGridView)typeof(Pop).GetField("dataGridView2", Any).GetValue(p)); }
                    catch (Exception x) { err = x; }
                    // Closing happens even after a failure, so the blocked button9_Click call can
                    // return.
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
                // Row 12 is the slot whose cells are expected to show 인물의 마음 짐작하기; the formatted
                // values are joined so the check does not depend on which column holds it.
                shown = string.Join(",", g.Rows[12].Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue));
                g.ClearSelection();
                g.Rows[12].Cells["Column6"].Selected = true;
                ProgressEditorTests.Call(p, "날짜진도고정시키기ToolStripMenuItem_Click", null, EventArgs.Empty);
            });
            Assert.Contains("인물의 마음 짐작하기", shown);
            // The third row of table 국 is the lesson on slot 12, and "g" in its sp1 column is what
            // the pin writes.
            Assert.Equal("g", ProgressEditorTests.Rows("sj1.mdb", "국", "sp1")[2]);
        }

        // Answers whatever modal window comes up: Mono's file dialog gets the path, 026's own dialogs their OK button, messages OK.
        static Timer Dialogs(string path)
        {
            // Keyed by window, the counter tells the first tick on a file dialog, which fills it
            // in, from the later ones, which only press its button.
            var t = new Timer { Interval = 200 };
            var asked = new System.Collections.Generic.Dictionary<Form, int>();
            t.Tick += (o, e) =>
            {
                // Copied to a list because answering a dialog can open or close forms while the
                // collection is walked; 026's own dialogs (pop_base) are answered through their
                // AcceptButton, Mono's message box through OkClick, apply_alldata's Form1 is left
                // alone, and any other modal form is closed with OK.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The editor itself is skipped, and so is any form not shown modally, such as
                    // the editor opened with Show.
                    if (!f.Visible || f is Pop || f.Modal == false) continue;
                    // Mono's file dialog form keeps its FileDialog in a private owner field; for
                    // any other form this is null.
                    var owner = f.GetType().GetField("owner", Any)?.GetValue(f) as FileDialog;
                    if (owner != null)
                    {
                        asked[f] = asked.TryGetValue(f, out int n) ? n + 1 : 1;
                        // Pressing happens on ticks 4, 12, 20 and so on (about 0.8 s after the
                        // dialog appears, then every 1.6 s), repeating while the dialog stays up;
                        // each press is preceded by Settle so the folder-listing worker is not cut
                        // off.
                        if (asked[f] % 8 == 4) TestData.Settle(f);
                        // Posted with BeginInvoke so the tick returns first; the press may open a
                        // further modal window, which later ticks then answer.
                        if (asked[f] % 8 == 4) f.BeginInvoke((Action)(() => typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Any).Invoke(owner, new object[] { null, EventArgs.Empty })));
                        if (asked[f] != 1) continue;
                        var view = typeof(FileDialog).GetField("mwfFileView", Any).GetValue(owner);
                        // Moves the dialog's view into the target file's folder before the name is
                        // typed, so Save or Open acts on that full path.
                        view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) }).Invoke(view, new object[] { null, Path.GetDirectoryName(path) });
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(owner)).Text = Path.GetFileName(path);
                    }
                    else if (f is dravalio.schoolmaster.subj_tong.pop_base) f.BeginInvoke((Action)(() => ((Button)f.AcceptButton).PerformClick()));
                    else if (f.GetType().Name == "MessageBoxForm") f.BeginInvoke((Action)(() => f.GetType().GetMethod("OkClick", Any).Invoke(f, new object[] { null, EventArgs.Empty })));
                    else if (!(f is dravalio.schoolmaster.apply_alldata.Form1)) f.DialogResult = DialogResult.OK;
                }
            };
            t.Start();
            // Callers dispose the timer with using, which ends the answering once the handler call
            // returns.
            return t;
        }

        static void Exec(string db, string sql) => TestData.Exec(db, sql);

        [Fact]
        public void AnExportedSmjtImportsItsThemeBack()
        {
            // The export goes to a folder of its own in the temp folder, made before NewFolder and
            // removed in finally whether or not the test passes.
            string file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "smjt-" + Guid.NewGuid().ToString("N"))).FullName, "주제통합.smjt");
            TestData.NewFolder();
            TestData.SixPeriods();
            // One theme (ano 1) with one lesson on slot 100 is the content that must survive the
            // round trip.
            Exec("sj1.mdb", "insert into tong (ano, big_title, sigi, hakgi, bigo) values (1, '봄 이야기', '3월', '1학기', '')");
            Exec("sj1.mdb", "insert into tongnae (ano, sgno, mmdd, yuil, gyosi, subj, sno, sdan, ssub, so_title, big_title) values (1, '100', '3.2', '월', '0', '국', 1, '1. 느낌을 살려 읽기', '단원 도입', '봄 노래', '봄 이야기')");
            try
            {
                using (new ProgressEditorTests.Beside())
                using (var p = new Pop("주제 통합 학습", "", "1"))
                {
                    // Show rather than ShowDialog, so this test keeps control and can call the
                    // handlers itself.
                    p.Show();
                    // button5 exports; Dialogs answers its save dialog with the path of file.
                    using (Dialogs(file))
                        ProgressEditorTests.Call(p, "button5_Click", null, EventArgs.Empty);
                    Assert.True(File.Exists(file));
                    // Both theme tables are emptied after the export, so any rows found at the end
                    // can only come from the import.
                    Exec("sj1.mdb", "delete from tong");
                    Exec("sj1.mdb", "delete from tongnae");
                    // button6 imports the same file through the open dialog.
                    using (Dialogs(file))
                        ProgressEditorTests.Call(p, "button6_Click", null, EventArgs.Empty);
                }
            }
            finally { Directory.Delete(Path.GetDirectoryName(file), true); }
            // Exactly one theme, ordered by ano, shows the import neither lost nor duplicated it.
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
                // Stays -1 when the search selects nothing, which fails the assertion.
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
                // Dialogs("") answers the confirmation that deleting raises.
                using (Dialogs(""))
                    ProgressEditorTests.Call(p, "선택한진도삭제ToolStripMenuItem_Click", null, EventArgs.Empty);
            });
            var l = ProgressEditorTests.Rows("sj1.mdb", "국");
            Assert.DoesNotContain("인물의 마음 짐작하기", l);
            // The other 국 lesson remains, so only the selected slot's lesson is removed.
            Assert.Contains("실감 나게 낭독하기", l);
        }
    
        // Opens 026 in its theme mode on the term's first theme (봄 이야기), with 국 on six slots, and runs the action in it.
        static void Theme(Action<Pop, DataGridView> act, string sj2 = null)
        {
            TestData.NewFolder();
            ProgressEditorTests.Timetable();
            // The optional statement runs on the second term's database before the editor opens
            // and loads its lists.
            if (sj2 != null) Exec("sj2.mdb", sj2);
            // No ano is given, so the database assigns the theme's key.
            Exec("sj1.mdb", "insert into tong (big_title, sigi, hakgi, bigo) values ('봄 이야기', '3월', '1학기', '')");
            using (new ProgressEditorTests.Beside())
            using (var p = new Pop("주제 통합 학습", "", "1"))
            {
                p.Show();
                // Lets the work queued while the editor is shown finish before act reads its
                // grids.
                Application.DoEvents();
                act(p, (DataGridView)typeof(Pop).GetField("dataGridView2", Any).GetValue(p));
            }
        }

        /// <summary>
        /// Same reflection as Field below, with the editor's type fixed.
        /// </summary>
        static T Get<T>(Pop p, string name) => (T)typeof(Pop).GetField(name, Any).GetValue(p);

        static void Select(DataGridView g, int row)
        {
            // Clearing first leaves exactly one selected cell, in Column6, which the slot handlers
            // read as the chosen slot.
            g.ClearSelection();
            g.Rows[row].Cells["Column6"].Selected = true;
        }

        // Runs the action, via BeginInvoke, on each modal window of type T that comes up, and then clicks its OK button if it has one.
        static Timer When<T>(Action<T> act) where T : Form
        {
            var t = new Timer { Interval = 200 };
            // Each window is handed to act once; without this a window still open at the next tick
            // would be acted on again.
            var done = new System.Collections.Generic.HashSet<Form>();
            t.Tick += (o, e) =>
            {
                foreach (var f in Application.OpenForms.OfType<T>().Where(x => x.Visible && !done.Contains(x)).ToList())
                {
                    done.Add(f);
                    // act runs after the tick returns, inside the window's own modal loop. OK is
                    // then the AcceptButton or, failing that, the first button labelled 확 인
                    // anywhere in it. If neither exists the window is left for act to close, as
                    // the theme manager test does.
                    f.BeginInvoke((Action)(() => { act(f); (f.AcceptButton as Button ?? Buttons(f).FirstOrDefault(b => b.Text == "확 인"))?.PerformClick(); }));
                }
            };
            t.Start();
            return t;
        }

        /// <summary>
        /// Depth-first: a control's own buttons come before those of its children.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Button> Buttons(Control c) => c.Controls.OfType<Button>().Concat(c.Controls.Cast<Control>().SelectMany(Buttons));
        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);

        [Fact]
        public void PickingTermThemeAndSubjectShowsTheirLessons()
        {
            Theme((p, g) =>
            {
                var c2 = Get<ComboBox>(p, "comboBox2");
                // 국어 fills the grid with 국's six slots from Timetable.
                c2.SelectedIndex = c2.Items.IndexOf("국어");
                Assert.Equal(6, g.Rows.Count);
                // Switching to the second term lists only the theme inserted into sj2.mdb,
                // prefixed with its term.
                Get<ComboBox>(p, "comboBox3").SelectedIndex = 1;
                Assert.Equal(new object[] { "2학기 - 가을 이야기" }, Get<ComboBox>(p, "comboBox1").Items.Cast<object>());
            }, "insert into tong (big_title, sigi, hakgi, bigo) values ('가을 이야기', '9월', '2학기', '')");
        }

        [Fact]
        public void TheMainWindowOpensItInItsThemeModeOnTheProgramsTerm()
        {
            TestData.NewFolder();
            // Term 2 in usd.ini is what the main window passes, so the editor should open on
            // sj2.mdb's theme.
            dravalio.schoolmaster.inicls.IniControl.setIni(".\\usd.ini", "login", "hakgi", "2");
            Exec("sj2.mdb", "insert into tong (big_title, sigi, hakgi, bigo) values ('가을 이야기', '9월', '2학기', '')");
            Exec("year_table.mdb", "update time_table set a0 = '국'");
            object[] themes = null;
            using (new ProgressEditorTests.Beside())
            using (var main = new ssmain.Form_main(false))
            {
                main.Show();
                // Only the theme-mode editor (Ee_subjedit_all false) has its theme list recorded;
                // every dialog that comes up is closed so the click returns.
                Ui.Dialogs(d => { if (d is Pop p && !p.Ee_subjedit_all) themes = Get<ComboBox>(p, "comboBox1").Items.Cast<object>().ToArray(); d.Close(); },
                    () => main.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().First(b => b.Text == "주제 통합").PerformClick());
            }
            Assert.Equal(new object[] { "2학기 - 가을 이야기" }, themes);
        }

        [Fact]
        public void TheBigThemeManagerRenamesAndAddsThemes()
        {
            Theme((p, g) =>
            {
                using (When<dravalio.schoolmaster.tonghap_grid.Form1>(f =>
                {
                    var fg = Field<DataGridView>(f, "grid");
                    // Renames the existing first theme, then adds a row and names it 가족 before
                    // saving.
                    fg[1, 0].Value = "봄과 여름";
                    f.Controls.OfType<FlowLayoutPanel>().First().Controls.OfType<Button>().First(b => b.Text == "추가").PerformClick();
                    fg[1, 1].Value = "가족";
                    f.Controls.OfType<FlowLayoutPanel>().First().Controls.OfType<Button>().First(b => b.Text == "저장").PerformClick();
                    f.Close();
                }))
                    ProgressEditorTests.Call(p, "button2_Click", null, EventArgs.Empty);
                // The combo lists 가족 first, while the table ordered by ano keeps 봄과 여름 first, so
                // the rename kept its row and key.
                Assert.Equal(new object[] { "1학기 - 가족", "1학기 - 봄과 여름" }, Get<ComboBox>(p, "comboBox1").Items.Cast<object>());
            });
            Assert.Equal(new[] { "봄과 여름", "가족" }, ProgressEditorTests.Rows("sj1.mdb", "tong", "big_title", "ano"));
        }

        [Fact]
        public void ALessonAndAnEventJoinTheThemeAndTheLessonLeavesIt()
        {
            Theme((p, g) =>
            {
                Select(g, 12);
                ProgressEditorTests.Call(p, "주제통합으로선택ToolStripMenuItem_Click", null, EventArgs.Empty);
                // Only the third 국 row, the lesson of slot 12, gets sp_i "1", and tongnae gains
                // that lesson.
                Assert.Equal(new[] { "", "", "1", "", "", "" }, ProgressEditorTests.Rows("sj1.mdb", "국", "sp_i"));
                Assert.Equal(new[] { "인물의 마음 짐작하기" }, ProgressEditorTests.Rows("sj1.mdb", "tongnae", "ssub", "seno"));
                // Slot 101 gets ailsu '4' before button7 opens pop_addHangsail; the entry picked
                // there must land in tong_h as sgno 101.
                Exec("year_table.mdb", "update year_table set ailsu = '4' where anow = '101'");
                // The first ListBox, whether a direct child of the window or one level below, gets
                // its first entry picked.
                using (When<dravalio.schoolmaster.subj_tong.pop_addHangsail>(f => f.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<ListBox>().Concat(new[] { c as ListBox })).First(x => x != null).SelectedIndex = 0))
                    ProgressEditorTests.Call(p, "button7_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "101" }, ProgressEditorTests.Rows("sj1.mdb", "tong_h", "sgno", "seno"));
                Select(g, 12);
                // Dialogs("") answers the confirmation of removing the lesson from the theme.
                using (Dialogs(""))
                    ProgressEditorTests.Call(p, "주제통합학습에서제외ToolStripMenuItem_Click", null, EventArgs.Empty);
            });
            Assert.Empty(ProgressEditorTests.Rows("sj1.mdb", "tongnae", "ssub", "seno"));
            // Leaving the theme clears sp_i on every 국 row, not just the one that was set.
            Assert.All(ProgressEditorTests.Rows("sj1.mdb", "국", "sp_i"), v => Assert.Equal("", v));
        }

        [Fact]
        public void AThemesEventOpensInTheEditorWithItsOwnDate()
        {
            Theme((p, g) =>
            {
                Select(g, 12);
                ProgressEditorTests.Call(p, "주제통합으로선택ToolStripMenuItem_Click", null, EventArgs.Empty);
                Exec("year_table.mdb", "update year_table set ailsu = '4' where anow = '101'");
                using (When<dravalio.schoolmaster.subj_tong.pop_addHangsail>(f => f.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<ListBox>().Concat(new[] { c as ListBox })).First(x => x != null).SelectedIndex = 0))
                    ProgressEditorTests.Call(p, "button7_Click", null, EventArgs.Empty);
                var g1 = Get<DataGridView>(p, "dataGridView1");
                // Column9 of the theme grid holds the slot number, so this finds the event added
                // for slot 101.
                int row = g1.Rows.Cast<DataGridViewRow>().First(r => r.Cells["Column9"].Value.ToString() == "101").Index;
                g1.CurrentCell = g1[2, row];
                // CurrentCell is set first because the click handler is given arguments for that
                // same cell and the menu acts on the current row.
                ProgressEditorTests.Call(p, "dataGridView1_CellMouseClick", g1, new DataGridViewCellMouseEventArgs(2, row, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
                string mmdd = null;
                using (When<dravalio.schoolmaster.edjindo2_form.pop_edit_nae>(f => mmdd = f.Mmdd))
                    ProgressEditorTests.Call(p, "진도표수정ToolStripMenuItem_Click", null, EventArgs.Empty);
                // The edit window's Mmdd must be built from the event's own first-column value
                // plus 교시, not from a lesson slot.
                Assert.Equal(g1[0, row].FormattedValue + "교시", mmdd);
            });
        }

        [Fact]
        public void DraggingALessonToAnotherSlotMovesItThere()
        {
            Theme((p, g) =>
            {
                // Sets the state a mouse-down on row 12 leaves (dragging on, source row 12), so
                // only the mouse-up on row 13 has to be simulated.
                typeof(Pop).GetField("dragging", Any).SetValue(p, true);
                typeof(Pop).GetField("downsell_X", Any).SetValue(p, 12);
                Select(g, 13);
                ProgressEditorTests.Call(p, "dataGridView2_CellMouseUp", g, new DataGridViewCellMouseEventArgs(5, 13, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
                Assert.Equal("인물의 마음 짐작하기", g[3, 13].FormattedValue);
            });
            // Moving the third lesson from slot 120 to the next slot changes only its sgno, to
            // 121.
            Assert.Equal(new[] { "100", "110", "121", "130", "140", "200" }, ProgressEditorTests.Rows("sj1.mdb", "국", "sgno"));
        }

        [Fact]
        public void UndoTakesBackAThemeLessonAndRedoPutsItAgain()
        {
            Theme((p, g) =>
            {
                Select(g, 12);
                ProgressEditorTests.Call(p, "주제통합으로선택ToolStripMenuItem_Click", null, EventArgs.Empty);
                ProgressEditorTests.Call(p, "pictureBox_undo_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                // Undo removes the lesson from tongnae; redo must put the same row back.
                Assert.Empty(ProgressEditorTests.Rows("sj1.mdb", "tongnae", "ssub", "seno"));
                ProgressEditorTests.Call(p, "pictureBox_redo_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            });
            Assert.Equal(new[] { "인물의 마음 짐작하기" }, ProgressEditorTests.Rows("sj1.mdb", "tongnae", "ssub", "seno"));
        }

        [Fact]
        public void HoursPerSubjectCountTheThemeLessons()
        {
            string label = null;
            Theme((p, g) =>
            {
                Select(g, 12);
                ProgressEditorTests.Call(p, "주제통합으로선택ToolStripMenuItem_Click", null, EventArgs.Empty);
                ProgressEditorTests.Call(p, "toolStripMenuItem2_Click", null, EventArgs.Empty);
                label = Get<ToolStripStatusLabel>(p, "toolStripStatusLabel_newsisu").Text;
            });
            // The count covers only the one 국 lesson joined to the theme.
            Assert.Equal("국(1) ●총계: 1", label);
        }

        [Fact]
        public void MergingTwoThemeLessonsMakesOne()
        {
            Theme((p, g) =>
            {
                foreach (int r in new[] { 12, 18 })
                {
                    Select(g, r);
                    ProgressEditorTests.Call(p, "주제통합으로선택ToolStripMenuItem_Click", null, EventArgs.Empty);
                }
                var g1 = Get<DataGridView>(p, "dataGridView1");
                g1.ClearSelection();
                // Column 4 of the second theme row, the lesson from slot 18, is what gets merged
                // into the row before it.
                g1[4, 1].Selected = true;
                using (Dialogs(""))
                    ProgressEditorTests.Call(p, "이전차시와합치기ToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(1, g1.Rows.Count);
            });
            Assert.Equal(new[] { "인물의 마음 짐작하기, 실감 나게 낭독하기" }, ProgressEditorTests.Rows("sj1.mdb", "tongnae", "ssub", "seno"));
            // The merged lesson leaves table 국 and survives only inside the joined text.
            Assert.DoesNotContain("실감 나게 낭독하기", ProgressEditorTests.Rows("sj1.mdb", "국"));
        }

        [Fact]
        public void InsertingANewLessonAtASlotPutsItBeforeTheSlotsLesson()
        {
            Theme((p, g) =>
            {
                Select(g, 12);
                // pop_insert_newSj's text box nae takes the new lesson's text; Dialogs answers any
                // message that follows.
                using (When<dravalio.schoolmaster.subj_tong.pop_insert_newSj>(f => Field<TextBox>(f, "nae").Text = "새 차시"))
                using (Dialogs(""))
                    ProgressEditorTests.Call(p, "선택한시간에새차시삽입ToolStripMenuItem_Click", null, EventArgs.Empty);
            });
            // The new lesson takes the third place in 국, ahead of the lesson that was on slot 12.
            Assert.Equal(new[] { "단원 도입", "시를 읽고 느낌 말하기", "새 차시", "인물의 마음 짐작하기" }, ProgressEditorTests.Rows("sj1.mdb", "국").Take(4));
        }

        [Fact]
        public void ThemesDownloadedFromTheServerComeIntoTheTerm()
        {
            Theme((p, g) =>
            {
                Exec("sj1.mdb", "insert into tongnae (ano, sgno, mmdd, yuil, gyosi, subj, sno, sdan, ssub, so_title, big_title) values (1, '100', '3.2', '월', '0', '국', 1, '1. 느낌을 살려 읽기', '단원 도입', '봄 노래', '봄 이야기')");
                Directory.CreateDirectory("up");
                // Packs the two databases and usd.ini into up/봄.smjt while they still hold the
                // seeded theme.
                new dravalio.schoolmaster.kju_zip_class.kju_zip().zip_files(new[] { "sj1.mdb", "sj2.mdb", "usd.ini" }, Path.Combine("up", "봄.smjt"), "ok" + "scm" + "g" + "ood" + "scm" + "~!");
                // The theme tables are emptied after packing, so only the download can bring the
                // theme back.
                Exec("sj1.mdb", "delete from tong");
                Exec("sj1.mdb", "delete from tongnae");
                var web = SchoolScheduleTests.Serve();
                try
                {
                    // The school shares its file (placed where an upload to jujae3/ lands).
                    Assert.True(new dravalio.web_hamsu.Form1(1).up_one_file_zip("jujae3/", "usd.ini", "", "봄.smjt", "", ""));
                    // The file that the upload left anywhere under web/ must be exactly one, and
                    // is replaced by the prepared archive so the download serves it.
                    File.Copy(Path.Combine("up", "봄.smjt"), Directory.GetFiles("web", "봄.smjt", SearchOption.AllDirectories).Single(), true);
                    // The first file pop_cloud lists is picked, and Dialogs answers any messages
                    // the import raises.
                    using (When<dravalio.schoolmaster.subj_tong.pop_cloud>(f => Field<ListBox>(f, "lb").SelectedIndex = 0))
                    using (Dialogs(""))
                        ProgressEditorTests.Call(p, "button_cloud_Click", null, EventArgs.Empty);
                }
                finally { web.Stop(); }
            });
            Assert.Equal(new[] { "봄 이야기" }, ProgressEditorTests.Rows("sj1.mdb", "tong", "big_title", "ano"));
            Assert.Contains("봄 노래", ProgressEditorTests.Rows("sj1.mdb", "tongnae", "so_title", "seno"));
        }

        [Fact]
        public void EditingALessonOnItsSlotSavesItsText()
        {
            Theme((p, g) =>
            {
                Select(g, 12);
                // pop_edit_nae's combo cnae takes the new text, and the window's OK saves it.
                using (When<dravalio.schoolmaster.edjindo2_form.pop_edit_nae>(f => Field<ComboBox>(f, "cnae").Text = "인물의 마음 헤아리기"))
                    ProgressEditorTests.Call(p, "진ToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal("인물의 마음 헤아리기", g[3, 12].FormattedValue);
            });
            // The edited text replaces the third row of 국 without moving it to another slot.
            Assert.Equal("인물의 마음 헤아리기", ProgressEditorTests.Rows("sj1.mdb", "국")[2]); // still on its slot 3.4(수)
        }

        [Fact]
        public void MovingAThemeLessonUpSwapsItsPeriodWithThePreviousOne()
        {
            Theme((p, g) =>
            {
                foreach (int r in new[] { 12, 18 })
                {
                    Select(g, r);
                    ProgressEditorTests.Call(p, "주제통합으로선택ToolStripMenuItem_Click", null, EventArgs.Empty);
                }
                var g1 = Get<DataGridView>(p, "dataGridView1");
                g1.ClearSelection();
                // Selects the second theme lesson (from slot 18) so button8 moves it above the
                // first.
                g1[4, 1].Selected = true;
                using (Dialogs(""))
                    ProgressEditorTests.Call(p, "button8_Click", null, EventArgs.Empty);
                Assert.Equal("실감 나게 낭독하기", g1[4, 0].FormattedValue);
            });
            // Ordered by slot, the two lessons have traded slots in tongnae.
            Assert.Equal(new[] { "실감 나게 낭독하기", "인물의 마음 짐작하기" }, ProgressEditorTests.Rows("sj1.mdb", "tongnae", "ssub", "sgno"));
        }

        // The HWP writer (hf_save_subjyearplan) is a stand-in that writes nothing: checks the copies it is given, where theme periods read 주.
        [Fact]
        public void PrintingMarksTheThemePeriodsInTheCopiesThePrintReads()
        {
            Theme((p, g) =>
            {
                Select(g, 12);
                ProgressEditorTests.Call(p, "주제통합으로선택ToolStripMenuItem_Click", null, EventArgs.Empty);
                using (Dialogs(""))
                    ProgressEditorTests.Call(p, "button_print_Click", null, EventArgs.Empty);
            });
            // The copies under bin/ are what is read for printing; the 21st row by ano holds 주
            // there.
            Assert.Equal("주", ProgressEditorTests.Rows(Path.Combine("bin", "year_table.mdb"), "year_table", "asubj", "ano")[20]); // 120
            // The copy in bin/ gains a table 주 that holds the theme's title.
            Assert.Equal(new[] { "봄 이야기" }, ProgressEditorTests.Rows(Path.Combine("bin", "sj1.mdb"), "주", "big_title", "seno"));
        }

        [Fact]
        public void ALessonEditedInTheHwpControlIsSavedInItsTheme()
        {
            Theme((p, g) =>
            {
                Select(g, 12);
                ProgressEditorTests.Call(p, "주제통합으로선택ToolStripMenuItem_Click", null, EventArgs.Empty);
                // Every field of the HWP control gets the new text, and the window's OK then saves
                // it.
                using (When<dravalio.schoolmaster.subj_tong.pop_edit_hwp>(f => { var h = Field<AxHWPCONTROLLib.AxHwpCtrl>(f, "hwp"); h.PutFieldText(h.GetFieldList(), "인물의 마음 헤아리기"); }))
                using (Dialogs(""))
                    ProgressEditorTests.Call(p, "button_hwpedit_Click", null, EventArgs.Empty);
            });
            // The text is saved in the theme's tongnae row, and 국's third row keeps its slot while
            // taking the same text.
            Assert.Equal(new[] { "인물의 마음 헤아리기" }, ProgressEditorTests.Rows("sj1.mdb", "tongnae", "ssub", "seno"));
            Assert.Equal("인물의 마음 헤아리기", ProgressEditorTests.Rows("sj1.mdb", "국")[2]); // still on its slot 3.4(수)
        }
}
}
