/*
 * Opens the 창체 progress-table editor through Program.FormFor, drives it by reaching its private
 * controls and handlers with reflection, and checks both its grid and the 창 table in sj1.mdb or
 * sj2.mdb. Seed builds a fresh data folder with three 창 rows, Open shows the editor, and Select
 * and Grid work on dataGridView1. Answer is a polling timer that settles whatever modal dialog a
 * click opens, so the click can return. Exec, Rows, Seed, Open, Get, Call, Click and Answer are
 * internal so other test classes can use them.
 */
extern alias program;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using program::System.Data.OleDb;
using Xunit;
using Editor = dravalio.schoolmaster.edjindo2_form2.edjindo;

namespace ssmain.Tests
{
    // 005: the 창체 progress-table editor, opened as the program edjindo2_form2.dll (Program.FormFor), on rows put into sj1.mdb.
    public class ChangcheEditorTests
    {
        /// <summary>
        /// Covers public and non-public instance members, so Get and Call reach designer fields and
        /// private handlers alike.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        internal static void Exec(string db, string sql, params object[] values) => TestData.Exec(db, sql, values);

        /// <summary>
        /// Returns the first column of every row as text; the reader is closed before the
        /// connection is disposed.
        /// </summary>
        internal static List<string> Rows(string db, string sql)
        {
            var l = new List<string>();
            using (var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db))
            {
                con.Open();
                var r = new OleDbCommand(sql, con).ExecuteReader();
                while (r.Read()) l.Add(r[0].ToString());
                r.Close();
            }
            return l;
        }

        // Semester 1 of grade 3: three 창체 lessons (two 자율, one 동아리) on the first three 창체 slots of week 1.
        internal static void Seed()
        {
            // Seed resets the folder itself, which is why no test in this class calls NewFolder.
            TestData.NewFolder();
            TestData.SixPeriods();
            // anow 101 and 103 take 자 and 102 takes 동; the inserted rows get sno 1 to 3 and an
            // empty sgno.
            Exec("year_table.mdb", "update year_table set asubj = '자' where anow in ('101', '103')");
            Exec("year_table.mdb", "update year_table set asubj = '동' where anow = '102'");
            string[][] rows = { new[] { "자율⋅자치활동", "적응", "학급 세우기" }, new[] { "동아리활동", "조직", "동아리 조직" }, new[] { "자율⋅자치활동", "자치", "학급 회의" } };
            for (int i = 0; i < rows.Length; i++)
                Exec("sj1.mdb", "insert into 창 (sno, sgs, sdan, ssub, scs, sct, sjun, stjun, sp_t, ayoung, sgt, sgno, sp1, sp2, sp3, h) values (?, ?, ?, ?, '1', '1', '', '', '', '', '', '', '', '', '', '')",
                    i + 1, rows[i][0], rows[i][1], rows[i][2]);
        }

        internal static Editor Open()
        {
            var f = (Editor)Program.FormFor("edjindo2_form2");
            f.Show();
            // DoEvents processes the messages that Show queued before the test reads the form's
            // controls.
            Application.DoEvents();
            return f;
        }

        internal static T Get<T>(object o, string field) { return (T)o.GetType().GetField(field, Any).GetValue(o); }

        internal static object Call(object o, string method, params object[] args)
        {
            // Picks the first method whose name and parameter count match, so overloads that have
            // the same count are not told apart by type.
            return o.GetType().GetMethods(Any).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(o, args);
        }

        internal static void Click(object o, string item) { Get<ToolStripMenuItem>(o, item).PerformClick(); }

        // Answers each modal dialog that opens while it runs: a question (kjuclass.Form1) with Yes, any other with ok.
        internal static Timer Answer(DialogResult ok = DialogResult.OK)
        {
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                // Takes the last modal form in OpenForms, which is the innermost one when dialogs
                // stack; setting its DialogResult closes it.
                Form d = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (d != null) d.DialogResult = d is dravalio.schoolmaster.kjuclass.Form1 ? DialogResult.Yes : ok;
            };
            // Returned already started; disposing it at the end of a using block stops the polling
            // once the guarded call returns.
            t.Start();
            return t;
        }

        static List<string> Grid(Editor f, string col)
        {
            var g = Get<DataGridView>(f, "dataGridView1");
            return g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[col].FormattedValue.ToString()).ToList();
        }

        static void Select(Editor f, params int[] rows)
        {
            var g = Get<DataGridView>(f, "dataGridView1");
            // Setting CurrentCell also selects that cell, so the selection is cleared before the
            // listed rows of Column2 are selected; rows[0] must exist.
            g.CurrentCell = g["Column2", rows[0]];
            g.ClearSelection();
            foreach (int r in rows) g["Column2", r].Selected = true;
        }

        /// <summary>
        /// ssub of every 창 row in sno order, read from sj1.mdb or from the file passed in.
        /// </summary>
        static List<string> Table(string db = "sj1.mdb") { return Rows(db, "select ssub from 창 order by sno"); }

        [Fact]
        public void TheEditorShowsTheSemestersRowsAndOneAreaAtATime()
        {
            Seed();
            using (Editor f = Open())
            {
                Assert.Equal(new[] { "학급 세우기", "동아리 조직", "학급 회의" }, Grid(f, "Column2"));
                Get<ComboBox>(f, "comboBox2").SelectedItem = "동아리활동";
                Assert.Equal(new[] { "동아리 조직" }, Grid(f, "Column2"));
                Get<ComboBox>(f, "comboBox2").SelectedItem = "자율⋅자치활동";
                Assert.Equal(new[] { "학급 세우기", "학급 회의" }, Grid(f, "Column2"));
                Get<ComboBox>(f, "comboBox2").SelectedItem = "진로활동";
                // An area with no rows still leaves one grid row whose Column2 is empty.
                Assert.Equal(new[] { "" }, Grid(f, "Column2"));
            }
        }

        [Fact]
        public void AnEditedActivityIsSavedByTheSaveButton()
        {
            Seed();
            using (Editor f = Open())
            {
                Get<DataGridView>(f, "dataGridView1")["Column2", 0].Value = "학급 규칙 만들기";
                Get<Button>(f, "button_save").PerformClick();
                Assert.Equal(new[] { "학급 규칙 만들기", "동아리 조직", "학급 회의" }, Table());
            }
        }

        [Fact]
        public void ARowMovedUpKeepsItsPlaceAfterSaving()
        {
            Seed();
            using (Editor f = Open())
            {
                Get<ComboBox>(f, "comboBox2").SelectedItem = "자율⋅자치활동";
                Select(f, 1);
                Get<Button>(f, "button2").PerformClick();
                Get<Button>(f, "button_save").PerformClick();
                // In the 자율 view row 1 is 학급 회의 (sno 3); moving it up and saving swaps it with 학급
                // 세우기, while 동아리 조직 keeps sno 2.
                Assert.Equal(new[] { "학급 회의", "동아리 조직", "학급 세우기" }, Table());
            }
        }

        [Fact]
        public void ClosingWithYesSavesTheEdits()
        {
            Seed();
            Editor f = Open();
            Select(f, 2);
            Get<DataGridView>(f, "dataGridView1")["Column2", 2].Value = "전교 회의";
            // The editor is not in a using block: Close raises the save question, Answer replies
            // Yes to it, and the edit in row 2 is written.
            using (Answer()) f.Close();
            Assert.Equal(new[] { "학급 세우기", "동아리 조직", "전교 회의" }, Table());
        }

        [Fact]
        public void UndoPutsBackTheRowsBeforeASend()
        {
            Seed();
            using (Editor f = Open())
            {
                Select(f, 0);
                Click(f, "다른학기로보내기ToolStripMenuItem");
                Assert.DoesNotContain("학급 세우기", Table());
                // The undo handler is called directly with a null sender; it must put the sent row
                // back in sj1 and restore the grid's three rows.
                Call(f, "pictureBox_undo_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "학급 세우기", "동아리 조직", "학급 회의" }, Table());
                Assert.Equal(3, Grid(f, "Column2").Count);
            }
        }

        [Fact]
        public void EventHoursEditedInTheirWindowShowInTheTable()
        {
            Seed();
            // A 행 row on slot 104 shows its nae in the editor's grid next to the 창 rows.
            Exec("sj1.mdb", "insert into 행 (sno, sgno, subj, sub, nae) values (1, '104', '자', '입학식', '입학식 참석')");
            using (Editor f = Open())
            {
                Assert.Contains("입학식 참석", Grid(f, "Column2"));
                var t = new Timer { Interval = 200 };
                // Waits for the edit_hangsasubjform window, stops itself, edits column 3 of the
                // window's first row and clicks the window's first button.
                t.Tick += (s, e) =>
                {
                    var d = Application.OpenForms.OfType<dravalio.schoolmaster.edit_hangsasubjform.Form1>().FirstOrDefault();
                    if (d == null) return;
                    t.Stop();
                    var g = d.Controls.OfType<DataGridView>().First();
                    g[3, 0].Value = "입학식 안내";
                    d.Controls.OfType<Button>().First().PerformClick();
                };
                t.Start();
                Get<Button>(f, "button5").PerformClick();
                Assert.Contains("입학식 안내", Grid(f, "Column2"));
            }
            Assert.Equal(new[] { "입학식 안내" }, Rows("sj1.mdb", "select nae from 행"));
        }

        [Fact]
        public void RowsAreCopiedAndSentToTheOtherSemester()
        {
            Seed();
            using (Editor f = Open())
            {
                Select(f, 0);
                // Copying row 0 leaves sj1 with three rows; sending row 1 then removes 동아리 조직 from
                // sj1, and sj2 ends with the copy followed by the sent row.
                Click(f, "다른학기로복사하기ToolStripMenuItem");
                Assert.Equal(3, Table().Count);
                Select(f, 1);
                Click(f, "다른학기로보내기ToolStripMenuItem");
                Assert.Contains("학급 세우기", Table());
                Assert.DoesNotContain("동아리 조직", Table());
            }
            Assert.Equal(new[] { "학급 세우기", "동아리 조직" }, Table("sj2.mdb"));
        }

        [Fact]
        public void TheExamplesOfTheAreaAreShownBesideTheTable()
        {
            Seed();
            // One example row in the 동아리활동 table of changche.mdb; button_ex must show it in
            // dataGridView2 and record chang_ex as 1 in smm.ini.
            Exec("changche.mdb", "insert into 동아리활동 (sno, sgs, sdan, ssub, y_h, y3, sun) values (1, '동아리활동', '조직', '동아리 만들기', '0', '1', 1)");
            using (Editor f = Open())
            {
                Get<ComboBox>(f, "comboBox2").SelectedItem = "동아리활동";
                Get<Button>(f, "button_ex").PerformClick();
                var g = Get<DataGridView>(f, "dataGridView2");
                Assert.Equal("동아리 만들기", g[3, 0].FormattedValue);
            }
            Assert.Equal("1", dravalio.schoolmaster.inicls.IniControl.getIni(".\\smm.ini", "setm", "chang_ex"));
        }

        static string Document()
        {
            // Joins every document in hwp into one string, so a test need not know the file name
            // that a print writes.
            return string.Concat(Directory.GetFiles("hwp").Select(File.ReadAllText));
        }

        [Fact]
        public void TheWeeklyPrintWritesADocumentWithTheRows()
        {
            Seed();
            using (Editor f = Open())
            using (Answer())
                Click(f, "양식1주별ToolStripMenuItem");
            Assert.Contains("학급 세우기", Document());
            Assert.Contains("동아리 조직", Document());
        }

        [Fact]
        public void ThePrintByDateWritesADocumentWithTheRows()
        {
            Seed();
            using (Editor f = Open())
            using (Answer())
                Click(f, "양식2날짜별ToolStripMenuItem");
            Assert.Contains("학급 회의", Document());
        }

        [Fact]
        public void AClickOnARowWithNothingOnTheClipboardOffersItsMenu()
        {
            Seed();
            using (Editor f = Open())
            {
                Clipboard.Clear();
                Select(f, 1);
                // A left-button MouseUp with an empty clipboard must enable 차시늘리기 and disable
                // 붙여넣기.
                Call(f, "dataGridView1_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.True(Get<ToolStripMenuItem>(f, "차시늘리기ToolStripMenuItem").Enabled);
                Assert.False(Get<ToolStripMenuItem>(f, "붙여넣기ToolStripMenuItem").Enabled);
            }
        }
    

        [Fact]
        public void ASplitLessonBecomesTwoNumberedHalvesAndAMergeJoinsThemAgain()
        {
            Seed();
            // anow 104 also becomes 동, which gives the split lesson a second 동 slot.
            Exec("year_table.mdb", "update year_table set asubj = '동' where anow = '104'");
            using (new ProgressEditorTests.Beside())
            using (Editor f = Open())
            {
                Select(f, 1);
                Call(f, "dataGridView1_MouseUp", null, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                using (Answer()) Click(f, "차시늘리기ToolStripMenuItem");
                // Splitting row 1 appends its second half after 학급 회의 with sno 4, and the two
                // halves sit on slots 102 and 104.
                Assert.Equal(new[] { "학급 세우기", "동아리 조직 -1-", "학급 회의", "동아리 조직 -2-" }, Table());
                Assert.Equal(new[] { "102", "104" }, Rows("sj1.mdb", "select sgno from 창 where sgs = '동아리활동' order by sno"));
                Select(f, 1, 3);
                Call(f, "dataGridView1_MouseUp", null, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                // Rows 1 and 3 are the two halves; merging them restores the title 동아리 조직, and row
                // 4 then reads 동아리활동하기.
                using (Answer()) Click(f, "선택한차시합치기감축ToolStripMenuItem");
                Assert.Equal(new[] { "학급 세우기", "동아리 조직", "학급 회의", "동아리활동하기" }, Table());
            }
        }

        // In one area's view the merge (made in 창) shows at once: the view's copy 창y is taken again.
        [Fact]
        public void AMergeInOneAreasViewShowsInItsGrid()
        {
            Seed();
            Exec("year_table.mdb", "update year_table set asubj = '동' where anow = '104'");
            // The split is built directly in sj1: the existing 동아리 row is renamed -1-, and a
            // fourth row named -2- is added.
            Exec("sj1.mdb", "update 창 set ssub = '동아리 조직 -1-' where sgs = '동아리활동'");
            Exec("sj1.mdb", "insert into 창 (sno, sgs, sdan, ssub, scs, sct, sjun, stjun, sp_t, ayoung, sgt, sgno, sp1, sp2, sp3, h) values (4, '동아리활동', '조직', '동아리 조직 -2-', '1', '1', '', '', '', '', '', '', '', '', '', '')");
            using (new ProgressEditorTests.Beside())
            using (Editor f = Open())
            {
                Get<ComboBox>(f, "comboBox2").SelectedItem = "동아리활동";
                Assert.Equal(new[] { "동아리 조직 -1-", "동아리 조직 -2-" }, Grid(f, "Column2"));
                Select(f, 0);
                Call(f, "dataGridView1_MouseUp", null, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                using (Answer()) Click(f, "다음차시와합치기ToolStripMenuItem");
                // The grid of the 동아리활동 view shows the merged title at once, without switching
                // areas.
                Assert.Equal("동아리 조직", Grid(f, "Column2")[0]);
            }
        }
    }
}
