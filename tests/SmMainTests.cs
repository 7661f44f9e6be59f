/*
 * Drives the event planner form and its day cells by reflection, then checks what lands in
 * sm_md.mdb, in its list views and labels, and in saved copies. Besides its tests it holds helpers
 * that the base editor tests reuse through a static import. Get and Call reach private fields and
 * handlers, Cell and CellMenu find a day cell and click its context menu, and FillEvent answers
 * the event dialog. Any handler that opens a modal dialog must run inside a Dialogs scope, because
 * the dialog's message loop blocks the test until the timer answers it. Each test calls
 * TestData.NewFolder first, and most start from one event added on 5.6.
 */
extern alias program;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using program::System.Data.OleDb;
using Xunit;

namespace ssmain.Tests
{
    // 023: the event planner (행사 편성) that the main window opens, and its day cell (011's haksa_com).
    public class SmMainTests
    {
        /// <summary>
        /// Lookups with these flags see public and non-public instance members, so private controls
        /// and handlers can be reached.
        /// </summary>
        const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        internal static object Scalar(string db, string sql, params object[] args) => TestData.Scalar(db, sql, args);

        internal static void Exec(string db, string sql, params object[] args) => TestData.Exec(db, sql, args);

        /// <summary>
        /// Reads an instance field by name and casts it; for a name that does not exist GetField
        /// returns null, so GetValue throws.
        /// </summary>
        internal static T Get<T>(object o, string name) { return (T)o.GetType().GetField(name, F).GetValue(o); }
        internal static object Call(object o, string name, params object[] args)
        {
            // Takes the first method with this name and this many parameters, so overloads with
            // the same count are not told apart; First throws when none matches.
            return o.GetType().GetMethods(F).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
        }


        /// <summary>Answers the modal dialogs that open while it lives: act handles one (true) or it is closed with OK (a confirm with its first button, Yes).</summary>
        internal sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread's message loop, which a modal dialog
            /// keeps pumping, so the tick handler runs while ShowDialog is still blocking the test.
            /// </summary>
            readonly Timer t = new Timer { Interval = 100 };
            /// <summary>
            /// Dialogs that act has taken over are remembered, so that act is not applied to them
            /// again on later ticks while they close.
            /// </summary>
            readonly System.Collections.Generic.HashSet<Form> done = new System.Collections.Generic.HashSet<Form>();
            public Dialogs(Func<Form, bool> act)
            {
                t.Tick += (s, e) =>
                {
                    // Each tick takes a snapshot of the visible modal forms not yet handled;
                    // ToArray keeps the loop from enumerating OpenForms while forms close.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !done.Contains(f)).ToArray())
                        if (act != null && act(f)) done.Add(f);
                        else
                        {
                            // When act is null or declines, a button whose DialogResult is Yes
                            // marks a confirm box, which is closed with Yes; any other form is
                            // closed with OK. Setting DialogResult ends the modal loop, so these
                            // forms are not added to done.
                            var b = f.Controls.OfType<Button>().FirstOrDefault(x => x.DialogResult == DialogResult.Yes);
                            f.DialogResult = b != null ? DialogResult.Yes : DialogResult.OK;
                        }
                };
                t.Start();
            }
            /// <summary>
            /// Stopping the timer ends the answering; dialogs opened after disposal stay open.
            /// </summary>
            public void Dispose() { t.Stop(); t.Dispose(); }
        }

        /// <summary>
        /// Matches a direct child by its exact text, spaces included as in 확 인; nested controls are
        /// not searched, and First throws on no match.
        /// </summary>
        internal static Control Find(Control p, string text) { return p.Controls.Cast<Control>().First(c => c.Text == text); }
        internal static T Field<T>(Type t, object o, string name) { return (T)t.GetField(name, F).GetValue(o); }

        /// <summary>Fills the event dialog (011's pop_hangsa): name, grades, all-day or first periods; then OK.</summary>
        internal static bool FillEvent(Form f, string name, int[] grades, bool allday)
        {
            var pt = typeof(haksa_com1.pop_hangsa);
            // Returns false for any other dialog, so Dialogs confirms that dialog instead.
            if (!pt.IsInstanceOfType(f)) return false;
            Field<TextBox>(pt, f, "tb_nae").Text = name;
            var ys = Field<CheckBox[]>(pt, f, "years");
            // years holds six check boxes, index i for grade i + 1; for example, grades {3, 4}
            // checks indexes 2 and 3 and clears the rest.
            for (int i = 0; i < 6; i++) ys[i].Checked = grades.Contains(i + 1);
            Field<CheckBox>(pt, f, "cb_all").Checked = allday;
            // A part-day event gets its first period box checked, so that it covers at least one
            // period.
            if (!allday) Field<CheckBox[]>(pt, f, "chasis")[0].Checked = true;
            ((Button)Find(f, "확 인")).PerformClick();
            return true;
        }

        internal static haksa_com1.haksa_com Cell(Form f, string md)
        {
            // Searches only the children of the form's direct children and takes the first cell
            // whose Month_day equals md, such as '5.6'.
            return f.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<haksa_com1.haksa_com>().First(c => c.Month_day == md);
        }

        internal static void CellMenu(haksa_com1.haksa_com c, string item)
        {
            // Reads the cell's private menu field and clicks the item with the given text;
            // PerformClick raises Click without showing the menu.
            var m = (ContextMenuStrip)typeof(haksa_com1.haksa_com).GetField("menu", F).GetValue(c);
            m.Items.Cast<ToolStripItem>().First(i => i.Text == item).PerformClick();
        }

        static sm_main.Form_haksa WithEvent(string md, string name, int[] grades, bool allday)
        {
            var f = Open();
            // The Dialogs scope covers the menu click, so FillEvent fills the event dialog that
            // the click opens.
            using (new Dialogs(d => FillEvent(d, name, grades, allday))) CellMenu(Cell(f, md), "행사 추가");
            return f;
        }

        static void Select(sm_main.Form_haksa f, int row)
        {
            // Tests select a listView2 row before calling the handlers that act on an existing
            // event.
            var v = Get<ListView>(f, "listView2");
            v.Items[row].Selected = true;
        }

        static void Click(object f, string item) { Call(f, item, f, EventArgs.Empty); }

        static sm_main.Form_haksa Open()
        {
            // Constructs the planner directly, not through Program.FormFor, then shows it and
            // pumps messages so that loading has run.
            var f = new sm_main.Form_haksa();
            f.Show();
            Application.DoEvents();
            return f;
        }

        [Fact]
        public void ThePlannerOpensWithTheCalendarAndItsClassDayCounts()
        {
            TestData.NewFolder();
            using (var f = Open())
            {
                Assert.Equal("103", Get<Label>(f, "label_1ilsu3").Text);
                Assert.Equal("200", Get<Label>(f, "label_tilsu3").Text);
                Assert.Equal("3.2", Get<Label>(f, "label_si").Text);
            }
        }

        [Fact]
        public void AnEventAddedThroughADayCellIsStoredAndCountedAsAWholeDay()
        {
            TestData.NewFolder();
            using (var f = WithEvent("5.6", "운동회", new[] { 3 }, true))
            {
                // A whole-day event for grade 3 is stored with huha '6'. The day's bcolor becomes
                // '6', the list shows one row, and u1_3 counts one.
                Assert.Equal("6", Scalar("sm_md.mdb", "select huha from huhangsa where shmd = '5.6' and nayoung = '운동회' and huyear = '3'"));
                Assert.Equal("6", Scalar("sm_md.mdb", "select bcolor from sm_md where amd = '5.6'"));
                Assert.Equal(1, Get<ListView>(f, "listView2").Items.Count);
                Assert.Equal("1", Get<Label>(f, "u1_3").Text);
            }
        }

        [Fact]
        public void AClosureDaySetThroughADayCellTakesAClassDayOff()
        {
            TestData.NewFolder();
            using (var f = Open())
            {
                CellMenu(Cell(f, "5.6"), "재량휴업일 지정");
                Assert.Equal("3", Scalar("sm_md.mdb", "select huha from huhangsa where shmd = '5.6'"));
                Assert.Equal("3", Scalar("sm_md.mdb", "select bcolor from sm_md where amd = '5.6'"));
                // One closure day takes the first-semester count from 103 to 102 and the total
                // from 200 to 199.
                Assert.Equal("102", Get<Label>(f, "label_1ilsu3").Text);
                Assert.Equal("199", Get<Label>(f, "label_tilsu3").Text);
            }
        }

        [Fact]
        public void EditingAnEventRenamesItsRows()
        {
            TestData.NewFolder();
            using (var f = WithEvent("5.6", "운동회", new[] { 3 }, false))
            {
                Select(f, 0);
                using (new Dialogs(d => FillEvent(d, "체육대회", new[] { 3 }, false))) Click(f, "수정ToolStripMenuItem_Click");
                // Editing replaces the name: no row keeps 운동회, and the 체육대회 row stays on 5.6.
                Assert.Equal(0L, Convert.ToInt64(Scalar("sm_md.mdb", "select count(*) from huhangsa where nayoung = '운동회'")));
                Assert.Equal("5.6", Scalar("sm_md.mdb", "select shmd from huhangsa where nayoung = '체육대회'"));
            }
        }

        [Fact]
        public void DeletingAnEventRemovesItAndItsCount()
        {
            TestData.NewFolder();
            using (var f = WithEvent("5.6", "운동회", new[] { 3 }, true))
            {
                Select(f, 0);
                using (new Dialogs(null)) Click(f, "삭제ToolStripMenuItem_Click");
                // Both huha codes '4' and '6' are counted, so no event row of either code may be
                // left.
                Assert.Equal(0L, Convert.ToInt64(Scalar("sm_md.mdb", "select count(*) from huhangsa where huha in ('4', '6')")));
                Assert.Equal("1", Scalar("sm_md.mdb", "select bcolor from sm_md where amd = '5.6'"));
                Assert.Equal("0", Get<Label>(f, "u1_3").Text);
            }
        }

        [Fact]
        public void AnEventCopiedToAnotherDayIsStoredThere()
        {
            TestData.NewFolder();
            using (var f = WithEvent("5.6", "운동회", new[] { 3 }, false))
            {
                Select(f, 0);
                using (new Dialogs(d =>
                {
                    if (!(d is sm_main.pop_daycalender)) return false;
                    var list = d.Controls.OfType<CheckedListBox>().First();
                    // Items start with the date and a space, so the prefix '5.7 ' finds the 5.7
                    // entry; if it is absent, FindIndex gives -1 and SetItemChecked throws.
                    list.SetItemChecked(list.Items.Cast<string>().ToList().FindIndex(x => x.StartsWith("5.7 ")), true);
                    ((Button)Find(d, "확 인")).PerformClick();
                    return true;
                })) Click(f, "다른날로복사하기ToolStripMenuItem_Click");
                Assert.Equal("운동회", Scalar("sm_md.mdb", "select nayoung from huhangsa where shmd = '5.7'"));
                // The copy adds a second row to listView2 beside the original.
                Assert.Equal(2, Get<ListView>(f, "listView2").Items.Count);
            }
        }

        [Fact]
        public void SplittingAGradeOffAnEventMakesItsOwnRow()
        {
            TestData.NewFolder();
            using (var f = WithEvent("5.6", "운동회", new[] { 3, 4 }, false))
            {
                Select(f, 0);
                var item = Get<ToolStripMenuItem>(f, "학년행사분리하기ToolStripMenuItem3");
                // The split handler is called with item 3 as its sender. Afterwards the grade 3
                // and 4 event is two rows, one of them with huyear '3'.
                Call(f, "학년행사분리하기ToolStripMenuItem_Click", item, EventArgs.Empty);
                Assert.Equal("3", Scalar("sm_md.mdb", "select huyear from huhangsa where nayoung = '운동회' and huyear <> '4'"));
                Assert.Equal(2L, Convert.ToInt64(Scalar("sm_md.mdb", "select count(*) from huhangsa where nayoung = '운동회'")));
            }
        }

        [Fact]
        public void AShortenedDayIsAddedAndDeletedForItsGrade()
        {
            TestData.NewFolder();
            using (var f = Open())
            {
                using (new Dialogs(d =>
                {
                    if (!(d is sm_main.pop_danchuk)) return false;
                    Field<TextBox>(typeof(sm_main.pop_danchuk), d, "tb_md").Text = "5.7";
                    // BeginInvoke holds the click until act has returned. After 추 가 the dialog is
                    // closed with Cancel, since act took it over and Dialogs will not close it.
                    d.BeginInvoke(new Action(() => { ((Button)Find(d, "추 가")).PerformClick(); d.DialogResult = DialogResult.Cancel; }));
                    return true;
                })) Click(f, "button2_Click");
                // The shortened day for 5.7 is stored with y0 '3' and listed once in listView1.
                // Its delete then leaves no dan row.
                Assert.Equal("3", Scalar("sm_md.mdb", "select y0 from dan where md = '5.7'"));
                var v = Get<ListView>(f, "listView1");
                Assert.Equal(1, v.Items.Count);
                v.Items[0].Selected = true;
                using (new Dialogs(null)) Click(f, "삭제ToolStripMenuItem1_Click");
                Assert.Equal(0L, Convert.ToInt64(Scalar("sm_md.mdb", "select count(*) from dan")));
            }
        }

        [Fact]
        public void DeletingAllEventsEmptiesTheEventTables()
        {
            TestData.NewFolder();
            using (var f = WithEvent("5.6", "운동회", new[] { 3 }, true))
            {
                // button1 removes all events once its confirm is answered: the event rows, the
                // day's colour and listView2 are all cleared.
                using (new Dialogs(null)) Click(f, "button1_Click");
                Assert.Equal(0L, Convert.ToInt64(Scalar("sm_md.mdb", "select count(*) from huhangsa where huha in ('4', '6')")));
                Assert.Equal("1", Scalar("sm_md.mdb", "select bcolor from sm_md where amd = '5.6'"));
                Assert.Equal(0, Get<ListView>(f, "listView2").Items.Count);
            }
        }

        [Fact]
        public void SavingCopiesTheCalendarToTheUsersFolder()
        {
            string dir = TestData.NewFolder();
            using (var f = WithEvent("5.6", "운동회", new[] { 3 }, true))
            {
                // Saving through button4 copies the event into demo_1/sm_md.mdb as well as keeping
                // the working copy.
                using (new Dialogs(null)) Click(f, "button4_Click");
                Assert.Equal(1L, Convert.ToInt64(Scalar(System.IO.Path.Combine("demo_1", "sm_md.mdb"), "select count(*) from huhangsa where nayoung = '운동회'")));
            }
        }

        [Fact]
        public void UndoTakesBackTheLastChangeAndRedoMakesItAgain()
        {
            TestData.NewFolder();
            using (var f = WithEvent("5.6", "운동회", new[] { 3 }, true))
            {
                var up = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
                // The MouseUp of pictureBox29 undoes the event add, emptying the table and the
                // list; the MouseUp of pictureBox30 redoes it.
                Call(f, "pictureBox29_MouseUp", f, up);
                Assert.Equal(0L, Convert.ToInt64(Scalar("sm_md.mdb", "select count(*) from huhangsa where nayoung = '운동회'")));
                Assert.Equal(0, Get<ListView>(f, "listView2").Items.Count);
                Call(f, "pictureBox30_MouseUp", f, up);
                Assert.Equal(1L, Convert.ToInt64(Scalar("sm_md.mdb", "select count(*) from huhangsa where nayoung = '운동회'")));
            }
        }

        [Fact]
        public void WeekdayBaseHoursAreStoredAndTheHourBalanceFollows()
        {
            TestData.NewFolder();
            using (var f = Open())
            {
                // The hour balance label is read before the change so the test can see that it
                // moves.
                string before = Get<Label>(f, "label_sc13").Text;
                using (new Dialogs(d =>
                {
                    if (!(d is dravalio.schoolmaster.sisucan_form.Form1)) return false;
                    var g = d.Controls.OfType<DataGridView>().First();
                    // The five cells of the first grid row get 6 hours each; the row for ayear '3'
                    // and hakgi '1' then stores y1 '6'.
                    for (int i = 0; i < 5; i++) g.Rows[0].Cells[i].Value = "6";
                    ((Button)Find(d, "저 장")).PerformClick();
                    return true;
                })) Click(f, "button3_Click");
                Assert.Equal("6", Scalar("sm_md.mdb", "select y1 from yuiltime where ayear = '3' and hakgi = '1'"));
                Assert.NotEqual(before, Get<Label>(f, "label_sc13").Text);
            }
        }

        [Fact]
        public void AClassGetsItsOwnDateForAGradeEvent()
        {
            TestData.NewFolder();
            using (var f = WithEvent("5.6", "현장학습", new[] { 3 }, false))
            {
                using (new Dialogs(d =>
                {
                    if (!(d is dravalio.schoolmaster.ban_hangsa.Form1)) return false;
                    // The first class in the list gets the date 5.8, saved with 반 날짜 저장; banh
                    // stores it as '1_5.8_0' under the event's name.
                    d.Controls.OfType<ListBox>().First().SelectedIndex = 0;
                    d.Controls.OfType<TextBox>().First().Text = "5.8";
                    ((Button)Find(d, "반 날짜 저장")).PerformClick();
                    return true;
                })) Click(f, "button_banh_Click");
                Assert.Equal("1_5.8_0", Scalar("sm_md.mdb", "select ban from banh where hname = '현장학습'"));
            }
        }

        [Fact]
        public void ClosingAfterSavingAppliesTheEventsToTheProgress()
        {
            TestData.NewFolder();
            ApplyAllDataTests.Seed();
            // Seeded and run progress data gives year_table and sj1.mdb rows for the closing
            // planner to apply events to.
            ApplyAllDataTests.Run(502);
            var f = WithEvent("3.9", "진단평가", new[] { 3 }, false);
            using (new Dialogs(null)) Click(f, "button4_Click");
            // The form is closed outside a using and its prompts are confirmed. Then 3.9 carries
            // ailsu '4' in year_table, and the 3.16 anow value matches the second 국 slot in
            // sj1.mdb.
            using (new Dialogs(null)) f.Close();
            Assert.Equal("4", Scalar("year_table.mdb", "select ailsu from year_table where adate = '3.9' and achasi = '0'"));
            Assert.Equal(Scalar("year_table.mdb", "select anow from year_table where adate = '3.16' and achasi = '0'").ToString(), ApplyAllDataTests.Slots("sj1.mdb", "국")[1]);
        }

        [Fact]
        public void ALeapYearFillsItsLastDayCellInBothCalendars()
        {
            TestData.NewFolder();
            // inis.ini gets ayear 2027 and yun 1. A 366th day row for 2.29 is also inserted into
            // both sm_md and sm_md_haksa.
            dravalio.schoolmaster.inicls.IniControl.setIni(".\\inis.ini", "ayear", "ayear", "2027");
            dravalio.schoolmaster.inicls.IniControl.setIni(".\\inis.ini", "ayear", "yun", "1");
            foreach (string t in new[] { "sm_md", "sm_md_haksa" })
                Exec("sm_md.mdb", "insert into " + t + " (mdno, amd, ay, atweek, bcolor, toolnaeyoung) values (366, '2.29', '화', '53', '13', '')");
            using (var f = Open())
                Assert.Equal("2.29", Get<haksa_com1.haksa_com[]>(f, "hk")[365].Month_day);
            using (var f = ssmain.Program.FormFor("sm_main_hak"))
            {
                f.Show();
                Assert.Equal("2.29", Get<haksa_com1.haksa_com[]>(f, "days")[365].Month_day);
            }
        }

        [Fact]
        public void ACloudCalendarWhoseVacationRunsToTheLastDayIsNotTheSame()
        {
            TestData.NewFolder();
            using (var f = Open())
            {
                // The copy of sm_md.mdb in bin gets bcolor '13' on 2.28. It is compared by passing
                // bin as the folder, with grade list {"3"} and false, and the call must return a
                // list holding exactly one entry.
                string cloud = System.IO.Path.Combine("bin", "sm_md.mdb");
                System.IO.File.Copy("sm_md.mdb", cloud);
                Exec(cloud, "update sm_md_haksa set bcolor = '13' where amd = '2.28'");
                Assert.Equal(new[] { "ロ" }, (System.Collections.Generic.List<string>)Call(f, "edit_year_hangsa_sm_md", new System.Collections.Generic.List<string> { "3" }, false, "bin"));
            }
        }

        [Fact]
        public void TheAdminMergesTheSameEventOfTwoGradesIntoOne()
        {
            TestData.NewFolder();
            // The login aban value in usd.ini is set before the form opens. With it, and a second
            // 운동회 event for grade 4 on the same day, button_hap becomes visible.
            dravalio.schoolmaster.inicls.IniControl.setIni(".\\usd.ini", "login", "aban", "교육과정담당자");
            using (var f = WithEvent("5.6", "운동회", new[] { 3 }, true))
            {
                using (new Dialogs(d => FillEvent(d, "운동회", new[] { 4 }, true))) CellMenu(Cell(f, "5.6"), "행사 추가");
                Assert.True(Get<Button>(f, "button_hap").Visible);
                using (new Dialogs(null)) Click(f, "button_hap_Click");
                // After the merge a single 운동회 row remains, with huyear '3,4'.
                Assert.Equal(1L, Convert.ToInt64(Scalar("sm_md.mdb", "select count(*) from huhangsa where nayoung = '운동회'")));
                Assert.Equal("3,4", Scalar("sm_md.mdb", "select huyear from huhangsa where nayoung = '운동회'"));
            }
        }

        internal static ssmain.WebServer Serve() => TestData.Serve();

        [Fact]
        public void TheCalendarGoesUpToTheSchoolCloudAndComesBackDown()
        {
            TestData.NewFolder();
            var web = Serve();
            try
            {
                using (var f = WithEvent("5.6", "운동회", new[] { 3 }, true))
                {
                    using (new Dialogs(null)) Click(f, "학교공부방에자료올리기ToolStripMenuItem_Click");
                    // The upload leaves exactly one file matching smmd* under web. Deleting and
                    // then downloading restores the event row.
                    Assert.Equal(1, System.IO.Directory.GetFiles("web", "smmd*", System.IO.SearchOption.AllDirectories).Length);
                    Select(f, 0);
                    using (new Dialogs(null)) Click(f, "삭제ToolStripMenuItem_Click");
                    Assert.Equal(0L, Convert.ToInt64(Scalar("sm_md.mdb", "select count(*) from huhangsa where nayoung = '운동회'")));
                    using (new Dialogs(null)) Click(f, "공유자료내려받기ToolStripMenuItem_Click");
                    Assert.Equal(1L, Convert.ToInt64(Scalar("sm_md.mdb", "select count(*) from huhangsa where nayoung = '운동회'")));
                }
            }
            finally { web.Stop(); }
        }

        [Fact]
        public void LastYearsEventsComeInFromTheCloud()
        {
            TestData.NewFolder();
            var web = Serve();
            try
            {
                using (var f = WithEvent("5.6", "운동회", new[] { 3 }, true))
                {
                    // Last year's server (lijuso_old.uuu) is the same test server: this year's upload stands for last year's calendar.
                    using (new Dialogs(null)) Click(f, "학교공부방에자료올리기ToolStripMenuItem_Click");
                    Select(f, 0);
                    using (new Dialogs(null)) Click(f, "삭제ToolStripMenuItem_Click");
                    using (new Dialogs(d =>
                    {
                        if (!(d is sm_main.Form_load_lastyearhangsa)) return false;
                        ((Button)Find(d, "확 인")).PerformClick();
                        return true;
                    })) Click(f, "button_loadlastyear_Click");
                    // The reloaded event row has y3 '1' and is listed again in listView2.
                    Assert.Equal(1L, Convert.ToInt64(Scalar("sm_md.mdb", "select count(*) from huhangsa where nayoung = '운동회' and y3 = '1'")));
                    Assert.Equal(1, Get<ListView>(f, "listView2").Items.Count);
                }
            }
            finally { web.Stop(); }
        }

        // As 025 and 002 call it after a download, for a grade other than the login grade (usd.ini: 3).
        [Fact]
        public void KeepingAnotherGradesEventsKeepsThatGradesClassDates()
        {
            TestData.NewFolder();
            foreach (string y in new[] { "2", "3" })
                Exec("sm_md.mdb", "insert into banh (ayear, mdno, ban, mmdd, chasi, hname, yuil) values (?, 66, '1_5.8_0', '5.6', '0', '현장학습', '수')", y);
            using (var f = new sm_main.Form_haksa(1))
                f.delete_otherYear_hangsa("2");
            Assert.Equal(1L, Convert.ToInt64(Scalar("sm_md.mdb", "select count(*) from banh where ayear = '2'")));
            Assert.Equal(0L, Convert.ToInt64(Scalar("sm_md.mdb", "select count(*) from banh where ayear <> '2'")));
        }
    }
}
