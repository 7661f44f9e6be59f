/*
 * Exercises the progress-table editor on copies of the shipped databases. The tests start from a
 * fresh folder, open the editor through the program's form lookup, drive its private handlers and
 * menu items by reflection, and check the rows left in the Access tables with Rows. Modal dialogs
 * are answered by timers (Answer, Confirm) or by SchoolScheduleTests.Answering through Fill. The
 * timer or helper has to be in place before the call that shows the dialog, or that call blocks.
 * Tests that need dated lessons run Timetable first, and work whose code reads files beside the
 * executable is wrapped in Beside.
 */
extern alias program;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using program::System.Data.OleDb;
using Xunit;
using Editor = dravalio.schoolmaster.edjindo2_form.edjindo;

namespace ssmain.Tests
{
    // 004: the subject progress-table editor (진도표, edjindo2_form.dll) on the shipped 3학년 국어 table; 007 its reset; 011 pop_sj.
    public class ProgressEditorTests
    {
        /// <summary>
        /// Covers both public and private instance members, so Get and Call can reach the editor's
        /// private fields and event handlers.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        /// <summary>
        /// Reads one column of a table, ordered by the given expression, and returns each value as
        /// a string, so a database null comes back as an empty string. The table name is bracketed,
        /// but col and order go into the SQL as written, so they can be expressions.
        /// </summary>
        internal static List<string> Rows(string db, string table, string col = "ssub", string order = "sno")
        {
            using (var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db))
            {
                con.Open();
                var rd = new OleDbCommand("select " + col + " from [" + table + "] order by " + order, con).ExecuteReader();
                var l = new List<string>();
                while (rd.Read()) l.Add(rd[0].ToString());
                return l;
            }
        }

        internal static Editor Open()
        {
            // Gets the form the program itself maps to the module name. Show followed by DoEvents
            // lets Load and the queued messages run before the test reads the grid.
            var f = (Editor)Program.FormFor("edjindo2_form");
            f.Show();
            Application.DoEvents();
            return f;
        }

        static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);
        /// <summary>
        /// Picks the first method with that name and parameter count, so among overloads of the
        /// same arity the first one returned wins. Handlers are called with a null sender.
        /// </summary>
        internal static object Call(object o, string name, params object[] a) =>
            o.GetType().GetMethods(Any).First(m => m.Name == name && m.GetParameters().Length == a.Length).Invoke(o, a);

        static DataGridView Grid(Editor f) => Get<DataGridView>(f, "dataGridView1");

        /// <summary>
        /// The editor's commands work on the selected cell. The selection is cleared first so that
        /// only one cell of the given row is selected.
        /// </summary>
        static void Select(Editor f, int row)
        {
            var g = Grid(f);
            g.ClearSelection();
            g.Rows[row].Cells["Column2"].Selected = true;
        }

        /// <summary>
        /// Saving goes through the save button's MouseUp handler, with null arguments.
        /// </summary>
        static void Save(Editor f) => Call(f, "button_save_MouseUp", null, null);

        [Fact]
        public void TheEditorOpensOnTheShippedTable()
        {
            TestData.NewFolder();
            using (var f = Open())
            {
                Assert.Equal("국어", Get<ComboBox>(f, "comboBox1").Text);
                // The grid shows the lessons of sj1 국 in sno order, one row per lesson, six in
                // all.
                Assert.Equal(Rows("sj1.mdb", "국"), Grid(f).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Column2"].Value.ToString()));
                Assert.Equal(6, Grid(f).Rows.Count);
            }
        }

        // Gives 국 the first period of the first six school days in year_table (a timetable applied), so lessons get dates.
        internal static void Timetable()
        {
            // The lessons need school days with periods, so six periods are laid in first. Six
            // year_table slots are then given to 국.
            TestData.SixPeriods();
            using (var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb"))
            {
                con.Open();
                // The six anow codes become 국 periods. Later tests expect the third of these
                // codes, "120", on the third lesson.
                new OleDbCommand("update year_table set asubj = '국' where anow in ('100', '110', '120', '130', '140', '200')", con).ExecuteNonQuery();
            }
            // The program's own timetable step is then run for 국 with the argument "1", so the
            // lessons take their slots.
            new dravalio.schoolmaster.apply_alldata.Form1("1").set_jucha_jindo_new_subj("1", "국");
        }

        // Answers the next popups of the program's own message box (kjuclass.Form1) with the given buttons, in turn.
        internal static Timer Answer(params DialogResult[] rs)
        {
            var t = new Timer { Interval = 200 };
            // done records each popup once it has been answered, so a popup that stays visible
            // until its loop ends is not counted twice.
            var done = new HashSet<Form>();
            t.Tick += (o, e) =>
            {
                var p = Application.OpenForms.OfType<dravalio.schoolmaster.kjuclass.Form1>().FirstOrDefault(x => x.Visible && !done.Contains(x));
                if (p == null) return;
                done.Add(p);
                // The n-th new popup gets the n-th result. Setting DialogResult on a modal form
                // closes it. Once every result has been used the timer stops, and the using block
                // that disposes it also stops it.
                p.DialogResult = rs[done.Count - 1];
                if (done.Count == rs.Length) t.Stop();
            };
            t.Start();
            return t;
        }

        // 001's period numbering reads its settings, sm_md.mdb and year_table.mdb beside the program (Application.StartupPath), which a program run
        // has as its folder and a test run has not: copies them there for the test.
        internal sealed class Beside : IDisposable
        {
            /// <summary>
            /// The files the numbering code reads beside the executable.
            /// </summary>
            readonly string[] files = { "smm.ini", "usd.ini", "orid.ini", "sm_md.mdb", "year_table.mdb" };
            string At(string f) => System.IO.Path.Combine(Application.StartupPath, f);
            /// <summary>
            /// The copies overwrite whatever is already beside the executable, so this test's data
            /// is the data read there.
            /// </summary>
            public Beside() { Rows("sm_md.mdb", "sm_md", "1", "1"); Rows("year_table.mdb", "casear", "1", "1"); foreach (var f in files) System.IO.File.Copy(f, At(f), true); }
            /// <summary>
            /// The copies are deleted on dispose, so the next test does not read them.
            /// </summary>
            public void Dispose() { foreach (var f in files) System.IO.File.Delete(At(f)); }
        }

        // Clicks 확 인 on the next lesson dialogs of the editor (pop_makeone, ...).
        static Timer Confirm()
        {
            var t = new Timer { Interval = 200 };
            t.Tick += (o, e) =>
            {
                // Only visible modal forms are looked at, and only their direct child buttons, not
                // those inside panels.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Visible && x.Modal).ToList())
                {
                    var b = f.Controls.OfType<Button>().FirstOrDefault(x => x.Text == "확 인");
                    // BeginInvoke queues the click, so it runs after the tick returns and not
                    // inside it. The timer keeps clicking until it is disposed.
                    if (b != null) f.BeginInvoke((Action)(() => b.PerformClick()));
                }
            };
            t.Start();
            return t;
        }

        /// <summary>
        /// Clicks a menu item held in a private field of the editor.
        /// </summary>
        static void Menu(Editor f, string item) => Get<ToolStripMenuItem>(f, item).PerformClick();

        [Fact]
        public void ChoosingSemesterAndSubjectLoadsThatTableAndRemembersIt()
        {
            TestData.NewFolder();
            using (var f = Open())
            {
                // Choosing term 2 is written to usd.ini at once.
                Get<RadioButton>(f, "radioButton_hak2").Checked = true;
                Assert.Equal("2", dravalio.schoolmaster.inicls.IniControl.getIni(@".\usd.ini", "login", "hakgi"));
                var cb = Get<ComboBox>(f, "comboBox1");
                cb.SelectedIndex = cb.Items.IndexOf("수학");
                // The subject is stored by its short table name, so 수학 is stored as 수.
                Assert.Equal("수", dravalio.schoolmaster.inicls.IniControl.getIni(@".\sj.ini", "subjindo", "subj"));
                Assert.Equal(Enumerable.Repeat("학기말 총정리", 5), Rows("sj2.mdb", "수", "sdan")); // an empty table gets at least 5 lessons
                Assert.Equal(5, Grid(f).Rows.Count);
                // Switching back to term 1 and 국어 reloads the six shipped lessons.
                Get<RadioButton>(f, "radioButton_hak1").Checked = true;
                cb.SelectedIndex = cb.Items.IndexOf("국어");
                Assert.Equal(6, Grid(f).Rows.Count);
            }
        }

        [Fact]
        public void ARowAddedBelowTheSelectionIsSavedAsAnEmptyLesson()
        {
            TestData.NewFolder();
            using (var f = Open())
            {
                Select(f, 1);
                // The new row goes in at index 2, right below the selected row 1, and every later
                // row moves down one place.
                Menu(f, "선택된셀아래에행추가ToolStripMenuItem");
                Grid(f).Rows[2].Cells["Column2"].Value = "새 차시";
                Save(f);
                var l = Rows("sj1.mdb", "국");
                Assert.Equal(7, l.Count);
                Assert.Equal("새 차시", l[2]);
                // The lesson that was third before the insert is now fourth.
                Assert.Equal("인물의 마음 짐작하기", l[3]);
            }
        }

        [Fact]
        public void DeletingTheClickedRowRemovesThatLesson()
        {
            TestData.NewFolder();
            using (var f = Open())
            {
                Select(f, 1);
                // The MouseUp on the grid records the clicked row. The delete that follows removes
                // that row.
                Call(f, "dataGridView1_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                Call(f, "button_dell_Click", null, EventArgs.Empty);
                Save(f);
                var l = Rows("sj1.mdb", "국");
                Assert.True(l.Count == 5, string.Join("|", l));
                Assert.DoesNotContain("시를 읽고 느낌 말하기", l);
            }
        }

        [Fact]
        public void MovingARowDownAndBackUpChangesTheLessonOrder()
        {
            TestData.NewFolder();
            using (var f = Open())
            {
                Select(f, 0);
                // button3 swaps the selected first row with the second one. button2 then moves it
                // back up from row 1 to row 0.
                Call(f, "button3_Click", null, EventArgs.Empty);
                Save(f);
                Assert.Equal(new[] { "시를 읽고 느낌 말하기", "단원 도입" }, Rows("sj1.mdb", "국").Take(2));
                Select(f, 1);
                Call(f, "button2_Click", null, EventArgs.Empty);
                Save(f);
                Assert.Equal(new[] { "단원 도입", "시를 읽고 느낌 말하기" }, Rows("sj1.mdb", "국").Take(2));
            }
        }

        [Fact]
        public void UndoBringsBackADeletedRowAndRedoDeletesItAgain()
        {
            TestData.NewFolder();
            using (var f = Open())
            {
                Select(f, 1);
                Call(f, "button_dell_Click", null, EventArgs.Empty);
                // The delete is saved before undo, so undo has to write the six rows back to the
                // table, not just to the grid.
                Save(f);
                Call(f, "do_undo");
                Assert.Equal(6, Rows("sj1.mdb", "국").Count);
                Assert.Equal(6, Grid(f).Rows.Count);
                // Redo deletes the lesson again and writes that to the table too, leaving 5.
                Call(f, "do_redo");
                Assert.Equal(5, Rows("sj1.mdb", "국").Count);
            }
        }

        [Fact]
        public void AutoOrderGivesLessonsTheirPeriodsAndDates()
        {
            TestData.NewFolder();
            Timetable();
            using (var f = Open())
            {
                // The one confirmation the button asks for is answered Yes. Without it the call
                // would block.
                using (Answer(DialogResult.Yes))
                    Call(f, "button6_Click", null, EventArgs.Empty);
                // scs is a lesson's number within its unit and sct the unit's size. Five lessons
                // form the first unit (1-5 of 5), and the sixth is a unit of its own (1 of 1).
                Assert.Equal(new[] { "1", "2", "3", "4", "5", "1" }, Rows("sj1.mdb", "국", "scs"));
                Assert.Equal(new[] { "5", "5", "5", "5", "5", "1" }, Rows("sj1.mdb", "국", "sct"));
                // Lessons take the slots in order, so the third lesson gets the third slot, "120".
                Assert.Equal("120", Rows("sj1.mdb", "국", "sgno")[2]);
                // The row header shows the week, the date with its weekday, and the period.
                Assert.StartsWith("1주 3.4(수)-1", (string)Grid(f).Rows[2].HeaderCell.Value);
            }
        }

        [Fact]
        public void DateLockMarksTheLessonAndUnlockClearsIt()
        {
            TestData.NewFolder();
            Timetable();
            using (var f = Open())
            {
                Select(f, 2);
                // Locking a lesson's date stores "g" in sp1, and unlocking stores an empty string.
                Menu(f, "날짜고정시키기ToolStripMenuItem");
                Save(f);
                Assert.Equal("g", Rows("sj1.mdb", "국", "sp1")[2]);
                Select(f, 2);
                Call(f, "날짜진도고정해제ToolStripMenuItem_Click", null, EventArgs.Empty);
                Save(f);
                Assert.Equal("", Rows("sj1.mdb", "국", "sp1")[2]);
            }
        }

        [Fact]
        public void UploadFromTheCloudWindowSendsTheCurrentSubjectTable()
        {
            TestData.NewFolder();
            Rows("sj1.mdb", "국");
            // The cloud window asks two questions, answered Yes and then OK.
            using (var cloud = new dravalio.schoolmaster.cloud_sisuhak_form.Form2("0"))
            using (Answer(DialogResult.Yes, DialogResult.OK))
                Call(cloud, "button_yu2_Click", null, EventArgs.Empty);
            // The uploaded copy is named after the term, grade and subject, and it holds the same
            // lessons as the local 국 table.
            Assert.Equal(Rows("sj1.mdb", "국"), Rows(System.IO.Path.Combine("webup", "1학기-3-국어"), "국"));
        }

        [Fact]
        public void ResetRestoresThePublishedTable()
        {
            TestData.NewFolder();
            using (var f = Open())
            {
                // A lesson is deleted and saved first, so the reset has a change to undo.
                Select(f, 1);
                Call(f, "button_dell_Click", null, EventArgs.Empty);
                Save(f);
            }
            using (var reset = new dravalio.schoolmaster.edjindoini.Form1("3"))
            {
                var clb = (CheckedListBox)reset.GetType().GetField("checkedListBox1", Any).GetValue(reset);
                clb.SetItemChecked(clb.Items.IndexOf("국어"), true);
                // set_ini_selectsubj turns the ticked subjects into the selection string the reset
                // reads.
                Call(reset, "set_ini_selectsubj");
                Assert.Contains("국어レ1", reset.Ee_nae);
            }
            // After the reset, the term-1 국 table equals the grade-3 published table "3국".
            Assert.Equal(Rows("sjall1.mdb", "3국"), Rows("sj1.mdb", "국"));
        }

        [Fact]
        public void PopSjHandsTheChosenLessonAndItsPlaceToTheNewLessonForm()
        {
            TestData.NewFolder();
            // The popup is opened for term 1, subject 국어, with text already typed.
            using (var p = new haksa_com1.pop_sj { Ee_jj = "1", Ee_hh = "1", Ee_nn = "국어", Ee_nae = "직접 쓴 내용" })
            {
                p.Show();
                var g = Get<DataGridView>(p, "dataGridView1");
                // The popup lists the six lessons of 국.
                Assert.Equal(6, g.Rows.Count);
                g.Rows[2].Selected = true;
                using (Answer(DialogResult.Yes)) // 삭제: the lesson moves to the new place
                    Call(p, "행사진도로적용ToolStripMenuItem_Click", null, EventArgs.Empty);
                // Confirming hands back the chosen third row: its content, its pages, a place that
                // ends in lesson number 3, and a string that holds both the chosen lesson and the
                // lesson it moves from.
                Call(p, "button1_Click", null, EventArgs.Empty);
                Assert.Equal("인물의 마음 짐작하기", p.Ee_nae);
                Assert.Equal("14-17", p.Ee_page);
                Assert.Equal("1レ국レ3", p.Ee_sno2);
                Assert.StartsWith("1よ국よ1. 느낌을 살려 읽기の인물의 마음 짐작하기の", p.Ee_wnae);
                Assert.EndsWith("よ3よ1. 느낌을 살려 읽기よ시를 읽고 느낌 말하기", p.Ee_wnae);
            }
        }

        [Fact]
        public void ResetTakesThePublishersTableThatTheSettingsChose()
        {
            TestData.NewFolder();
            dravalio.schoolmaster.inicls.IniControl.setIni(@".\smm.ini", "gumjung", "subj", "BAAAAAA_AAAAAAA_AAAAAAAA_AAAAAAAA"); // as 환경설정's 검정교과 writes it
            using (var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sjall1.mdb"))
            {
                con.Open();
                // With the setting written above, the reset is expected to read the 3음a table. Its
                // one lesson becomes the whole of sj1 음.
                new OleDbCommand("insert into [3음a] (sno, sdan, ssub) values (1, '1. 노래해요', '봄 노래 부르기')", con).ExecuteNonQuery();
            }
            using (var reset = new dravalio.schoolmaster.edjindoini.Form1("3"))
            {
                var clb = (CheckedListBox)reset.GetType().GetField("checkedListBox1", Any).GetValue(reset);
                clb.SetItemChecked(clb.Items.IndexOf("음악"), true);
                using (Answer(DialogResult.OK)) // OK first asks 025 for newer published tables (none here), then resets
                    Call(reset, "button1_Click", null, EventArgs.Empty);
            }
            Assert.Equal(new[] { "봄 노래 부르기" }, Rows("sj1.mdb", "음"));
        }

        // The 검정교과 box lists a subject's publishers from schooldata.mdb subjlist as shipped; choosing one loads its table.
        [Fact]
        public void ThePublisherBoxListsTheShippedPublishersAndChoosingOneLoadsItsTable()
        {
            TestData.NewFolder();
            // One lesson is placed in the 3체a table so that choosing publisher A has a table to
            // load.
            TestData.Exec("sjall1.mdb", "insert into [3체a] (sno, sdan, ssub) values (1, '1. 몸 풀기', '걷기와 달리기')");
            using (new Beside())
            using (var f = Open())
            {
                var cb = Get<ComboBox>(f, "comboBox1");
                cb.SelectedIndex = cb.Items.IndexOf("체육");
                Assert.Equal(new[] { "A" }, Get<ComboBox>(f, "comboBox_gumjung").Items.Cast<string>());
                // The box's handlers are called in the order a user's click and then a choice
                // would fire them.
                Call(f, "comboBox_gumjung_Click", null, EventArgs.Empty);
                Call(f, "comboBox_gumjung_SelectedIndexChanged", null, EventArgs.Empty);
            }
            Assert.Equal(new[] { "걷기와 달리기" }, Rows("sj1.mdb", "체"));
        }

        [Fact]
        public void MergingTwoPeriodsMakesOneAndSplittingMakesTwoAgain()
        {
            TestData.NewFolder();
            Timetable();
            using (new Beside())
            using (var f = Open())
            {
                Select(f, 0);
                // Merging opens a lesson dialog, and Confirm clicks its 확 인.
                using (Confirm())
                    Call(f, "다음차시와합치기ToolStripMenuItem_Click", null, EventArgs.Empty);
                var l = Rows("sj1.mdb", "국");
                // The two lessons become one row whose text is both titles joined by ", ".
                Assert.Equal(new[] { "단원 도입, 시를 읽고 느낌 말하기", "인물의 마음 짐작하기" }, l.Take(2));
                Assert.Equal("한 학기 동안 배운 내용 총정리하기", l[5]); // the freed slot gets a review lesson
                Call(f, "do_undo");
                // Undo restores the two separate lessons, and redo merges them again before the
                // split.
                Assert.Equal(new[] { "단원 도입", "시를 읽고 느낌 말하기" }, Rows("sj1.mdb", "국").Take(2));
                Call(f, "do_redo");
                Select(f, 0);
                using (Confirm())
                    Call(f, "차시늘리기ToolStripMenuItem_Click", null, EventArgs.Empty);
                l = Rows("sj1.mdb", "국");
                // Splitting the merged row makes two rows again, so the third lesson is back in
                // third place.
                Assert.True(l[2] == "인물의 마음 짐작하기", string.Join("|", l));
            }
        }

        [Fact]
        public void TheUnitEditedWhenSplittingIsSavedToTheFirstPart()
        {
            TestData.NewFolder();
            Timetable();
            using (new Beside())
            using (var f = Open())
            {
                Select(f, 0);
                // The split dialog's first-part unit is set to 새 단원 before its 확 인.
                Fill<dravalio.schoolmaster.edjindo2_form.pop_makeone>(() => Call(f, "차시늘리기ToolStripMenuItem_Click", null, EventArgs.Empty), p => p.Ee_dan1 = "새 단원");
                var l = Rows("sj1.mdb", "국", "sdan");
                // Splitting one lesson leaves seven rows, and the edited unit is saved to the
                // first of the two.
                Assert.Equal(7, l.Count);
                Assert.Equal("새 단원", l[0]);
            }
        }

        [Fact]
        public void EventCountsAreSavedToTheirOwnEventRow()
        {
            TestData.NewFolder();
            // Two events of 국 and one of 수 whose date has no period in year_table: stored without sgno.
            TestData.Exec("sj1.mdb", "insert into 행 (sno, sgno, subj, sub, nae, scs, sct) values (1, '', '국', '운동회', '운동회', '1', '2'), (2, '', '국', '현장학습', '현장학습', '3', '4'), (3, '', '수', '학예회', '학예회', '4', '4')");
            using (var f = Open())
            {
                // The event rows appear in the same grid, found here by their text.
                var row = Grid(f).Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Column2"].Value == "운동회");
                row.Cells["Column5"].Value = "2";
                Save(f);
                // Only 운동회's scs changes, from 1 to 2. The other 국 event keeps 3, and the 수 event
                // keeps 4.
                Assert.Equal(new[] { "2", "3", "4" }, Rows("sj1.mdb", "행", "scs"));
            }
        }

        [Fact]
        public void ClosingWithoutSavingPutsTheTableBackAsItWasOpened()
        {
            TestData.NewFolder();
            // The form is left out of using because closing it is the step under test.
            var f = Open();
            Select(f, 1);
            Call(f, "button_dell_Click", null, EventArgs.Empty);
            // The delete is written to the table at once, before any save.
            Assert.Equal(5, Rows("sj1.mdb", "국").Count);
            using (new Beside())
            using (Answer(DialogResult.No))
                f.Close();
            Assert.Equal(6, Rows("sj1.mdb", "국").Count);
        }

        [Fact]
        public void ChoosingTheReducedVariantLoadsItsPublishedTable()
        {
            TestData.NewFolder();
            using (var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sjall1.mdb"))
            {
                con.Open();
                // The reduced-variant table is created with the columns of a published lesson
                // table, and two lessons are placed in it.
                new OleDbCommand("create table [3국_감축] (sno number, sgs text, sdan text, ssub text, sjun text, stjun text, sgt text, sp_t text, sp1 text, sp3 text, ayoung text)", con).ExecuteNonQuery();
                new OleDbCommand("insert into [3국_감축] (sno, sdan, ssub) values (1, '1. 느낌을 살려 읽기', '시 읽고 낭독하기'), (2, '2. 문단의 짜임', '문단 알기')", con).ExecuteNonQuery();
            }
            using (new Beside())
            using (var f = Open())
            {
                // Choosing the reduced variant replaces the 국 table with those two lessons and
                // shows them in the grid.
                Menu(f, "감축ToolStripMenuItem");
                Assert.Equal(new[] { "시 읽고 낭독하기", "문단 알기" }, Rows("sj1.mdb", "국").Take(2));
                Assert.Equal("시 읽고 낭독하기", Grid(f).Rows[0].Cells["Column2"].Value);
            }
        }
    
        // Answers the editor's own dialog T: sets it up, then clicks 확 인; other popups are answered by SchoolScheduleTests.Answering.
        static List<string> Fill<T>(Action act, Action<T> set) where T : Form => SchoolScheduleTests.Answering(act, d =>
        {
            // Only a dialog of type T is set up. Any other popup is just confirmed or closed.
            if (d is T t) set(t);
            // A dialog is confirmed with 확 인 or 가져오기 when it has either button, and closed
            // otherwise.
            var ok = d.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "확 인" || b.Text == "가져오기");
            if (ok != null) ok.PerformClick(); else d.Close();
        });

        [Fact]
        public void MovingALessonToAnotherDateGivesItThatSlot()
        {
            TestData.NewFolder();
            Timetable();
            using (new Beside())
            using (var f = Open())
            {
                Select(f, 2);
                // The lesson is moved by picking a date in the dialog's calendar.
                Fill<dravalio.schoolmaster.edjindo2_form.pop_change_mmdd>(() => Menu(f, "날짜교시옮기기ToolStripMenuItem"),
                    p => Get<MonthCalendar>(p, "cal").SetDate(new DateTime(2026, 3, 9)));
                var l = Rows("sj1.mdb", "국");
                // The moved lesson takes the slot code of the picked date, "200", which Timetable
                // gave to 국.
                Assert.Equal("200", Rows("sj1.mdb", "국", "sgno")[l.IndexOf("인물의 마음 짐작하기")]);
            }
        }

        [Fact]
        public void ANewLessonIsAddedAtTheChosenDateAndLocked()
        {
            TestData.NewFolder();
            Timetable();
            using (var f = Open())
            {
                Fill<dravalio.schoolmaster.edjindo2_form.pop_add_new_jindo>(() => Call(f, "button_addsj_Click", null, EventArgs.Empty), p =>
                {
                    // The dialog needs a subject, a date and a text before 확 인.
                    Get<ComboBox>(p, "subj").SelectedIndex = Get<ComboBox>(p, "subj").Items.IndexOf("국어");
                    Get<MonthCalendar>(p, "cal").SetDate(new DateTime(2026, 3, 4));
                    Get<TextBox>(p, "tnae").Text = "새로 넣은 차시";
                });
                int i = Rows("sj1.mdb", "국").IndexOf("새로 넣은 차시");
                // A lesson added this way is locked ("g") and takes its date's slot, "120".
                Assert.Equal("g", Rows("sj1.mdb", "국", "sp1")[i]);
                Assert.Equal("120", Rows("sj1.mdb", "국", "sgno")[i]);
                Assert.Contains("새로 넣은 차시", Grid(f).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Column2"].Value));
            }
        }

        [Fact]
        public void KeywordsEnteredAreSavedWithTheirLessons()
        {
            TestData.NewFolder();
            using (var f = Open())
                Fill<dravalio.schoolmaster.edjindo2_form.pop_jujae_editform>(() => Call(f, "button_jujae_Click", null, EventArgs.Empty),
                    p => Get<DataGridView>(p, "grid").Rows[1].Cells[2].Value = "시 낭송");
            Assert.Equal("시 낭송", Rows("sj1.mdb", "국", "sp_t")[1]);
        }

        // 주제어 일괄 입력 from the keyword editor: the example's registered keywords into 국어 and 수학 of term 1, then all deleted.
        [Fact]
        public void BulkKeywordsGoIntoTheTickedSubjectsAndAreDeleted()
        {
            TestData.NewFolder();
            // Keywords are seeded into the keyword tables of 국 and 수, and a 수 lesson with matching
            // pages is added for them to land on.
            TestData.Exec("sjall1_j.mdb", "insert into [3국] (sno, sgs, ssub, sp_t) values (1, '8-9', '단원 도입', '독도교육, 인권교육, 미술관')");
            TestData.Exec("sjall1_j.mdb", "insert into [3수a] (sno, sgs, ssub, sp_t) values (1, '6-7', '덧셈', '통일교육')");
            TestData.Exec("sj1.mdb", "insert into 수 (sno, sdan, ssub, sgs) values (1, '1. 덧셈과 뺄셈', '덧셈', '6-7')");
            // delete decides whether the copy dialog is set to delete. It is false for the first
            // press and true for the second.
            bool delete = false;
            var put = new List<string>();
            using (var f = Open())
                SchoolScheduleTests.Answering(() => Call(f, "button_jujae_Click", null, EventArgs.Empty), d =>
                {
                    // The copy dialog is answered the same way each time: 국어 and 수학 are ticked,
                    // term 1 is chosen, and the delete option follows delete.
                    if (d is dravalio.schoolmaster.edjindo2_form.pop_copy_jujaeall c)
                    {
                        foreach (ListViewItem i in Get<ListView>(c, "listView_subjlist").Items) i.Checked = i.Text == "국어" || i.Text == "수학";
                        Get<RadioButton>(c, "radioButton_1hak").Checked = true;
                        Get<RadioButton>(c, "radioButton_o3").Checked = delete;
                        Get<Button>(c, "button1").PerformClick();
                        return;
                    }
                    // Any other popup is the keyword editor. The bulk button is pressed twice in
                    // it, first to put the keywords in and then to delete them, and the values are
                    // recorded in between.
                    var bulk = d.Controls.OfType<Button>().First(b => b.Text == "주제어 일괄 입력");
                    bulk.PerformClick();
                    put.Add(Get<DataGridView>(d, "grid").Rows[0].Cells[2].Value.ToString());
                    put.AddRange(Rows("sj1.mdb", "수", "sp_t"));
                    delete = true;
                    bulk.PerformClick();
                    d.Close();
                });
            // The first 국 lesson carries two of the three seeded keywords, and the 수 lesson
            // carries its one.
            Assert.Equal(new[] { "독도교육, 인권교육", "통일교육" }, put);
            Assert.All(Rows("sj1.mdb", "국", "sp_t").Concat(Rows("sj1.mdb", "수", "sp_t")), v => Assert.Equal("", v));
        }

        [Fact]
        public void TheTwoSemesterViewSavesAnEditedSecondSemesterLesson()
        {
            TestData.NewFolder();
            // One second-term lesson is added, so the two-term view shows 6+1=7 rows.
            SchoolScheduleTests.Sql("sj2.mdb", "insert into 국 (sno, sno2, sdan, ssub) values (1, 1, ?, ?)", "1. 생각을 나누어요", "단원 도입");
            int shown = 0;
            using (var f = Open())
                Fill<dravalio.schoolmaster.edjindo2_form.Form_12hakgiview>(() => Call(f, "button12hak_Click", null, EventArgs.Empty), p =>
                {
                    var g = (DataGridView[])p.GetType().GetField("grids", Any).GetValue(p);
                    shown = g[0].Rows.Count + g[1].Rows.Count;
                    // grids[1] holds the second term, so editing its first row and confirming
                    // saves that text to sj2.
                    g[1].Rows[0].Cells[2].Value = "2학기 첫 차시";
                });
            Assert.Equal(7, shown);
            Assert.Equal("2학기 첫 차시", Rows("sj2.mdb", "국")[0]);
        }

        [Fact]
        public void ReorganisationStatusListsTheReorganisedLessons()
        {
            TestData.NewFolder();
            // Only lesson 2 is marked as reorganised, so the status list holds that lesson alone.
            SchoolScheduleTests.Sql("sj1.mdb", "update 국 set stjun = ? where sno = 2", "◆재구성(통합)");
            var seen = new List<string>();
            using (var f = Open())
                SchoolScheduleTests.Answering(() => Call(f, "button5_Click", null, EventArgs.Empty), d =>
                {
                    seen.AddRange(d.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Select(r => r.Cells[3].Value.ToString()));
                    d.Close();
                });
            Assert.Equal(new[] { "시를 읽고 느낌 말하기" }, seen);
        }

        [Fact]
        public void EditingInTheHwpWindowWritesTheEditedLines()
        {
            TestData.NewFolder();
            using (var f = Open())
            {
                Fill<dravalio.schoolmaster.edjindo2_form.Form_sj>(() => Call(f, "button_hwpedit_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)), p =>
                {
                    var t = Get<TextBox>(p, "t1");
                    // The text box holds the lessons as lines. After the replace is confirmed, the
                    // edited line is written to the table.
                    t.Text = t.Text.Replace("시를 읽고 느낌 말하기", "시를 소리 내어 읽기");
                });
                Assert.Contains("시를 소리 내어 읽기", Rows("sj1.mdb", "국"));
            }
        }

        [Fact]
        public void PrintMakesTheTableDocument()
        {
            TestData.NewFolder();
            Timetable();
            using (var f = Open())
            {
                Call(f, "button_print_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                Application.DoEvents();
                // Printing opens exactly one document window, whose text box holds the lesson
                // text. It is closed here so later tests do not see it.
                var doc = Application.OpenForms.OfType<dravalio.schoolmaster.simple_hy.Form1>().Single();
                Assert.Contains("인물의 마음 짐작하기", doc.Controls.OfType<TextBox>().Single().Text);
                doc.Close();
            }
        }

        [Fact]
        public void ASubjectSavedToExcelComesBackWhenLoaded()
        {
            TestData.NewFolder();
            // The dialog gets a full path, so the file's place does not depend on the dialog's
            // current folder.
            string file = System.IO.Path.GetFullPath("jindo.xlsx");
            using (var f = Open())
            {
                SchoolScheduleTests.Answering(() => Menu(f, "선택과목저장ToolStripMenuItem"), d => CommentBuilderTests.FileDialog(d, file));
                Assert.True(System.IO.File.Exists(file));
                // The table is emptied between saving and loading, so every row it holds
                // afterwards comes from the file.
                SchoolScheduleTests.Sql("sj1.mdb", "delete from 국");
                SchoolScheduleTests.Answering(() => Menu(f, "선택과목불러오기ToolStripMenuItem"), d => CommentBuilderTests.FileDialog(d, file));
                Assert.Equal(6, Grid(f).Rows.Count);
            }
            // The loaded table matches the published "3국", as the shipped 국 table did before it
            // was saved.
            Assert.Equal(Rows("sjall1.mdb", "3국"), Rows("sj1.mdb", "국"));
        }

        [Fact]
        public void ImportingTheSpecialistsTableTakesItIntoTheSubject()
        {
            TestData.NewFolder();
            // A local server is started for the upload and the import, and it is stopped in
            // finally.
            var s = SchoolScheduleTests.Serve();
            try
            {
                // An empty table named [3음_1] is made with the columns of 음, and it is given one
                // lesson.
                SchoolScheduleTests.Sql("sj1.mdb", "select * into [3음_1] from 음 where 1 = 0");
                SchoolScheduleTests.Sql("sj1.mdb", "insert into [3음_1] (sno, sdan, ssub) values (1, ?, ?)", "1. 노래해요", "리코더 불기");
                System.IO.File.Copy("sj1.mdb", "1학기-3-음악"); // as the specialist's 002 uploads it
                // The database copy is uploaded under gong/time/, where the import reads it.
                Assert.True(new dravalio.web_hamsu.Form1(1).up_one_file_zip("gong/time/", "1학기-3-음악", "0", "1학기-3-음악", "", ""));
                using (var f = Open())
                    Fill<Form>(() => Call(f, "button_damimload_Click", null, EventArgs.Empty), p => { });
                Assert.Equal(new[] { "리코더 불기" }, Rows("sj1.mdb", "음"));
            }
            finally { s.Stop(); }
        }

        [Fact]
        public void LastYearsTableReplacesTheSubject()
        {
            TestData.NewFolder();
            var s = SchoolScheduleTests.Serve();
            try
            {
                Rows("sj1.mdb", "국");
                System.IO.Directory.CreateDirectory("last");
                System.IO.File.Copy("sj1.mdb", System.IO.Path.Combine("last", "sj1.mdb"));
                SchoolScheduleTests.Sql(System.IO.Path.Combine("last", "sj1.mdb"), "update 국 set ssub = ? where sno = 1", "작년 단원 도입");
                // The changed copy is uploaded as the last year's class file "b_1_a" under ban/3/.
                Assert.True(new dravalio.web_hamsu.Form1(1) { Ee_lastyear = true }.up_file_zip("ban/3/", new List<string> { System.IO.Path.Combine("last", "sj1.mdb") }, "0", new List<string> { "b_1_a" }, true, "", ""));
                using (var f = Open())
                {
                    // The first entry in the last-year list is chosen. Its first lesson replaces
                    // the current one in both the grid and the table.
                    Fill<dravalio.schoolmaster.edjindo2_form.pop_lastdb>(() => Call(f, "button_lastyear_Click", null, EventArgs.Empty), p => Get<ListBox>(p, "list").SelectedIndex = 0);
                    Assert.Equal("작년 단원 도입", Grid(f).Rows[0].Cells["Column2"].Value);
                }
                Assert.Equal("작년 단원 도입", Rows("sj1.mdb", "국")[0]);
            }
            finally { s.Stop(); }
        }
    }
}
