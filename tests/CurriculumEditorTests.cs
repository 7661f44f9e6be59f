/*
 * Tests the template cloud window Form_cloud, aliased Cloud, and the curriculum editor
 * hmake_hamsu.Form1, aliased Editor, by invoking their private handlers through reflection. Serve
 * prepares a fresh folder, points the program's server settings at a free loopback port, starts
 * the program's WebServer and catalogues two templates in hdb.mdb. Handlers that open modal
 * dialogs block in them, so each test starts a WinForms Timer whose Tick fires inside the modal
 * loop and answers or closes those dialogs. Each timer is stopped in a finally block. Results are
 * checked in the book file, the local folders, the server's web/files and its web/db records.
 */
extern alias program;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using program::dravalio.schoolmaster.inicls;
using Xunit;
using Cloud = dravalio.schoolmaster.edit_smyangsic.Form_cloud;
using Editor = dravalio.schoolmaster.hmake_hamsu.Form1;

namespace ssmain.Tests
{
    // 015's curriculum-book editor (교육과정 편집) and 003's template cloud it opens (기본양식 검색), on the HWP stand-in and the replacement web server.
    public class CurriculumEditorTests
    {
        /// <summary>
        /// The windows' controls and handlers are private instance members, so every lookup needs
        /// these flags.
        /// </summary>
        const BindingFlags Own = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Looks the field up on the object's runtime type, so the same helper reads fields of both
        /// windows.
        /// </summary>
        static T Field<T>(object f, string name) => (T)f.GetType().GetField(name, Own).GetValue(f);

        /// <summary>
        /// The window itself is passed as the sender, with an empty EventArgs.
        /// </summary>
        static void Run(object f, string handler) => f.GetType().GetMethod(handler, Own).Invoke(f, new object[] { f, EventArgs.Empty });

        // A fresh data folder with the web server on a free port; two catalogued templates in hdb\.
        static program::ssmain.WebServer Serve()
        {
            TestData.NewFolder();
            // Binding to port 0 lets the system pick a free port; it is read back and the listener
            // is stopped again so the server can take the port.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string address = "127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            // Both the s1 and w2 entries of the liju serv section get the same address.
            IniControl.setIni(".\\liju", "serv", "s1", address);
            IniControl.setIni(".\\liju", "serv", "w2", address);
            // Every lijuso*.uuu file is rewritten as UTF-16 text: a fixed prefix followed by the
            // address.
            foreach (string f in Directory.GetFiles(".", "lijuso*.uuu"))
                File.WriteAllText(f, "ロヲレ98" + address, Encoding.Unicode);
            var s = new program::ssmain.WebServer("web", program::ssmain.WebServer.Port());
            s.Start();
            Directory.CreateDirectory("hdb");
            // The yname values inserted below, 운영 계획 and 특색 활동, are the names the cloud window's
            // lists show for t1 and t2.
            File.WriteAllText(Path.Combine("hdb", "t1"), "제목=학년 교육과정 운영 계획");
            File.WriteAllText(Path.Combine("hdb", "t2"), "제목=학급 특색 활동");
            WriterTests.Sql("hdb.mdb", "insert into hdb (yid, fname, yname, ve, vy, sun) values ('1', 't1', '운영 계획', '1', '1', '1')");
            WriterTests.Sql("hdb.mdb", "insert into hdb (yid, fname, yname, ve, vy, sun) values ('2', 't2', '특색 활동', '1', '1', '2')");
            return s;
        }

        // Answers each popup of the window with 예 (its confirmations and notices); records the other windows opened.
        static Timer Answer(System.Collections.Generic.List<Form> seen)
        {
            // Ticks every 200 ms, so a dialog stays open for up to that long before it is
            // answered.
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                // OpenForms is copied with ToList, because closing a form while enumerating the
                // live collection would change it mid-loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // seen may be null when a test does not need to count the dialogs.
                    seen?.Add(f);
                    // Dialogs of kjuclass.Form1 get Yes; any other modal window is closed.
                    if (f is program::dravalio.schoolmaster.kjuclass.Form1) f.DialogResult = DialogResult.Yes; else f.Close();
                }
            };
            t.Start();
            return t;
        }

        /// <summary>
        /// IndexOf gives -1 for an item not in the list, so a wrong name throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        static void Check(CheckedListBox l, string item) => l.SetItemChecked(l.Items.IndexOf(item), true);

        [Fact]
        public void SchoolStoreUploadListsDownloadsAndDeletes()
        {
            var s = Serve();
            var t = Answer(null);
            try
            {
                using (var c = new Cloud())
                {
                    c.Show();
                    Application.DoEvents();
                    var mine = Field<CheckedListBox>(c, "checkedListBox_mycom");
                    var school = Field<CheckedListBox>(c, "checkedListBox_hakcloud");
                    // The local catalogue lists both templates; the school store starts empty on a
                    // fresh server.
                    Assert.Equal(new[] { "운영 계획", "특색 활동" }, mine.Items.Cast<string>());
                    Assert.Empty(school.Items);
                    Check(mine, "운영 계획");
                    // button1 uploads the checked local template, which then appears in the school
                    // list.
                    Run(c, "button1_Click");
                    Assert.Equal(new[] { "운영 계획" }, school.Items.Cast<string>());
                    // t1 is emptied, so the text expected after button3 and button2 must come from
                    // the school store.
                    File.WriteAllText(Path.Combine("hdb", "t1"), "");
                    Run(c, "button3_Click");
                    Run(c, "button2_Click");
                    Assert.Equal("제목=학년 교육과정 운영 계획", File.ReadAllText(Path.Combine("hdb", "t1")));
                    // The delete confirmation is answered Yes by the timer, and the item leaves
                    // the school list.
                    Run(c, "삭제ToolStripMenuItem_Click");
                    Assert.Empty(school.Items);
                }
            }
            finally { t.Stop(); s.Stop(); }
        }

        [Fact]
        public void ClassStoreKeepsTheCheckedTemplatesAcrossWindowsAndDeletes()
        {
            var s = Serve();
            var t = Answer(null);
            try
            {
                using (var c = new Cloud())
                {
                    c.Show();
                    Application.DoEvents();
                    // Tab 1 holds the class store.
                    Field<TabControl>(c, "tabControl1").SelectedIndex = 1;
                    Run(c, "button6_Click");
                    Run(c, "button1_Click");
                    c.Close();
                }
                // The local hdbmydown folder is removed and t2 emptied before the second window
                // opens, so its list and the restored t2 text are expected without that folder.
                Directory.Delete("hdbmydown", true);
                File.WriteAllText(Path.Combine("hdb", "t2"), "");
                using (var c = new Cloud())
                {
                    c.Show();
                    Application.DoEvents();
                    Field<TabControl>(c, "tabControl1").SelectedIndex = 1;
                    // Selecting the tab by code raises no Click, so its handler is invoked to fill
                    // checkedListBox_mycloud.
                    Run(c, "tabControl1_Click");
                    var mine = Field<CheckedListBox>(c, "checkedListBox_mycloud");
                    Assert.Equal(new[] { "운영 계획", "특색 활동" }, mine.Items.Cast<string>());
                    Check(mine, "특색 활동");
                    // button11 downloads the checked template, restoring the text of t2.
                    Run(c, "button11_Click");
                    Assert.Equal("제목=학급 특색 활동", File.ReadAllText(Path.Combine("hdb", "t2")));
                    Run(c, "삭제ToolStripMenuItem_Click");
                    Assert.Equal(new[] { "운영 계획" }, mine.Items.Cast<string>());
                }
            }
            finally { t.Stop(); s.Stop(); }
        }

        [Fact]
        public void LastYearsStoreSelectsAllDownloadsAndRefusesDeletion()
        {
            var s = Serve();
            var seen = new System.Collections.Generic.List<Form>();
            var t = Answer(seen);
            try
            {
                // Uploads t2 into folder 7 under the server's gedit path with Ee_lastyear set, and
                // tab 2 of the cloud window then lists it in the last-year store.
                new program::dravalio.web_hamsu.Form1(1) { Ee_lastyear = true }.up_file(IniControl.getIni(".\\inis.ini", "server", "gedit") + "7/", new System.Collections.Generic.List<string> { "hdb\\t2" }, "", "");
                File.WriteAllText(Path.Combine("hdb", "t2"), "");
                using (var c = new Cloud())
                {
                    c.Show();
                    Application.DoEvents();
                    Field<TabControl>(c, "tabControl1").SelectedIndex = 2;
                    var last = Field<CheckedListBox>(c, "checkedListBox_hakcloud_lastyear");
                    Assert.Equal(new[] { "특색 활동" }, last.Items.Cast<string>());
                    // button19 checks every item; with one item listed, one is checked.
                    Field<Button>(c, "button19").PerformClick();
                    Assert.Equal(1, last.CheckedItems.Count);
                    Run(c, "button20_Click");
                    Assert.Equal("제목=학급 특색 활동", File.ReadAllText(Path.Combine("hdb", "t2")));
                    seen.Clear();
                    // The delete is expected to show exactly one dialog and to leave the item in
                    // the list.
                    Run(c, "삭제ToolStripMenuItem_Click");
                    Assert.Single(seen);
                    Assert.Equal(new[] { "특색 활동" }, last.Items.Cast<string>());
                    // button18 clears every check mark.
                    Field<Button>(c, "button18").PerformClick();
                    Assert.Equal(0, last.CheckedItems.Count);
                }
            }
            finally { t.Stop(); s.Stop(); }
        }

        [Fact]
        public void PreviewShowsTheSchoolTemplatesText()
        {
            var s = Serve();
            string shown = null;
            var t = new Timer { Interval = 200 };
            t.Tick += (o, e) =>
            {
                // Polls for the preview window Form3 and joins the text of its text boxes; the
                // test stays unaffected until that window appears.
                var p = Application.OpenForms.OfType<program::dravalio.schoolmaster.hmake_hamsu.Form3>().FirstOrDefault();
                if (p == null) return;
                shown = string.Join("|", p.Controls.OfType<TextBox>().Select(x => x.Text));
                p.Close();
            };
            try
            {
                new program::dravalio.web_hamsu.Form1(1).up_file(IniControl.getIni(".\\inis.ini", "server", "gedit") + "7/", new System.Collections.Generic.List<string> { "hdb\\t1" }, "", "");
                // t1 is emptied, so the expected text can only come from the copy uploaded to the
                // school store.
                File.WriteAllText(Path.Combine("hdb", "t1"), "");
                using (var c = new Cloud())
                {
                    c.Show();
                    Application.DoEvents();
                    Field<CheckedListBox>(c, "checkedListBox_hakcloud").SelectedIndex = 0;
                    t.Start();
                    Run(c, "미리보기ToolStripMenuItem_Click");
                }
            }
            finally { t.Stop(); s.Stop(); }
            // Asserted after the finally block, because shown is set by the timer while the
            // preview handler was running.
            Assert.Contains("제목=학년 교육과정 운영 계획", shown);
        }

        /// <summary>
        /// A two-paragraph HWPML book; tests compare saved files against fragments of this text.
        /// </summary>
        const string Book = "<HWPML><BODY><SECTION><P><TEXT><CHAR>1. 학교 교육 목표</CHAR></TEXT></P><P><TEXT><CHAR>2. 교육과정 편성</CHAR></TEXT></P></SECTION></BODY></HWPML>";

        // The editor on a book, as the main window's 교육과정 편집 opens it; its bookmark list loaded.
        static Editor Open(string book = "book.hwp")
        {
            // Writing the book here overwrites any earlier book.hwp in the folder.
            File.WriteAllText(book, Book);
            var f = new Editor(book);
            f.Show();
            // Waits until the bookmark grid has at least its first row, which shows the window has
            // finished loading the book.
            Pump(() => Field<DataGridView>(f, "dataGridView1").Rows.Count > 0);
            return f;
        }

        static void Pump(Func<bool> done)
        {
            // Gives up after 100 rounds of 20 ms, about two seconds, without failing; the
            // assertion that follows then reports the problem.
            for (int i = 0; i < 100 && !done(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        static AxHWPCONTROLLib.AxHwpCtrl Hwp(Editor f) => Field<AxHWPCONTROLLib.AxHwpCtrl>(f, "axHwpCtrl1");

        static void Bookmarks(Editor f, int row, MouseButtons b) =>
            f.GetType().GetMethod("dataGridView1_CellMouseClick", Own).Invoke(f, new object[] { f, new DataGridViewCellMouseEventArgs(0, row, 0, 0, new MouseEventArgs(b, 1, 0, 0, 0)) });

        [Fact]
        public void EditorOpensTheBookUnderItsNameAndSavesIt()
        {
            TestData.NewFolder();
            using (var f = Open())
            {
                // The title starts with the file name followed by a bracket and ends with the
                // editor's name.
                Assert.StartsWith("book.hwp [", f.Text);
                Assert.Contains("] - 스쿨마스터 교육과정편집", f.Text);
                var hwp = Hwp(f);
                hwp.Run("MoveDocEnd");
                // Inserts text at the end of the document through the control's InsertText action,
                // as typing would.
                var a = hwp.CreateAction("InsertText"); var p = a.CreateSet(); p.SetItem("Text", " 및 중점"); a.Execute(p);
                Run(f, "button_save_Click");
                // The saved file keeps the inserted text as a second CHAR in the last paragraph.
                Assert.Contains("<CHAR>2. 교육과정 편성</CHAR><CHAR> 및 중점</CHAR>", File.ReadAllText("book.hwp"));
                File.WriteAllText("book.hwp", Book.Replace("편성", "운영"));
                // After the file is changed on disk, button4 reloads it; SaveAs to HWPML2X then
                // writes out what the control now holds, so it can be read.
                Run(f, "button4_Click");
                hwp.SaveAs("shown.hwp", "HWPML2X");
                Assert.Contains("2. 교육과정 운영", File.ReadAllText("shown.hwp"));
            }
        }

        [Fact]
        public void BookmarksAreAddedRenamedAndDeletedInTheBook()
        {
            TestData.NewFolder();
            string title = "학교 교육 목표";
            var t = new Timer { Interval = 200 };
            t.Tick += (o, e) =>
            {
                foreach (Form d in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
                {
                    // The bookmark name dialog gets the current title in the first text box of its
                    // first panel and is accepted; other modal dialogs get Yes.
                    if (d is program::dravalio.schoolmaster.hmake_hamsu.pop_bookmarknae)
                    {
                        // title is captured by the lambda, so changing it later changes the next
                        // answer.
                        if (title != null) d.Controls.OfType<FlowLayoutPanel>().First().Controls.OfType<TextBox>().First().Text = title;
                        d.AcceptButton.PerformClick();
                    }
                    else d.DialogResult = DialogResult.Yes;
                }
            };
            t.Start();
            try
            {
                using (var f = Open())
                {
                    var grid = Field<DataGridView>(f, "dataGridView1");
                    // A left click on row 0, the add row, adds a bookmark under the title the
                    // timer enters.
                    Bookmarks(f, 0, MouseButtons.Left);
                    Pump(() => grid.Rows.Count > 1);
                    Assert.Equal(new[] { " 바로가기 추가", "학교 교육 목표" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                    grid.CurrentCell = grid[0, 1];
                    // The next dialog, opened by the rename, receives this new title.
                    title = "교육 목표";
                    Run(f, "수정ToolStripMenuItem_Click");
                    Pump(() => (string)grid[0, 1].Value == "교육 목표");
                    Assert.Equal("교육 목표", grid[0, 1].Value);
                    Run(f, "button_save_Click");
                    // The saved bookmark name wraps the title as shown, with a leading 1.
                    Assert.Contains("<BOOKMARK Name=\"1レ교육 목표レ\" />", File.ReadAllText("book.hwp"));
                    grid.CurrentCell = grid[0, 1];
                    Run(f, "삭제ToolStripMenuItem_Click");
                    // After the delete only the add row remains.
                    Pump(() => grid.Rows.Count == 1);
                    Assert.Equal(1, grid.Rows.Count);
                }
            }
            finally { t.Stop(); }
        }

        // Fills the form dialog's 제목 (null: as proposed) and confirms it; answers popups with 예.
        static Timer FormTitle(string title)
        {
            // Unlike Answer, this leaves modal dialogs of other types open.
            var t = new Timer { Interval = 200 };
            t.Tick += (o, e) =>
            {
                foreach (Form d in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
                {
                    if (d is program::dravalio.schoolmaster.hmake_hamsu.pop_gyangsiccs)
                    {
                        // Null keeps the title the dialog proposes.
                        if (title != null) d.Controls.OfType<FlowLayoutPanel>().First().Controls.OfType<TextBox>().First().Text = title;
                        d.AcceptButton.PerformClick();
                    }
                    else if (d is program::dravalio.schoolmaster.kjuclass.Form1) d.DialogResult = DialogResult.Yes;
                }
            };
            t.Start();
            return t;
        }

        [Fact]
        public void NewUserFormIsListedAndSharedThenFoundInTheCloudAndInserted()
        {
            var s = Serve();
            var t = FormTitle("체험학습 계획");
            string id;
            try
            {
                using (var f = Open())
                {
                    // button6_Click_1 creates a new user form; dataGridView_g3 shows its title in
                    // column 0 and its id in column 2.
                    Run(f, "button6_Click_1");
                    var g3 = Field<DataGridView>(f, "dataGridView_g3");
                    Assert.Equal(1, g3.Rows.Count);
                    Assert.Equal("체험학습 계획", g3[0, 0].Value);
                    id = (string)g3[2, 0].Value;
                    var web = new program::dravalio.web_hamsu.Form1(1);
                    // The upload finishes in the background, so the server is polled until it has
                    // hdbu/id.
                    Pump(() => web.file_exist_data("hdbu/" + id));
                    Assert.True(web.file_exist_data("hdbu/" + id));
                }
                // The local hdbu folder is removed, so the form inserted next must come from the
                // cloud.
                Directory.Delete("hdbu", true);
                using (var f = Open())
                {
                    Run(f, "button2_Click_1");
                    // Form_webgong is found after the handler has returned, so it is open without
                    // blocking the handler; exactly one must be open.
                    var w = Application.OpenForms.OfType<program::dravalio.schoolmaster.hmake_hamsu.Form_webgong>().Single();
                    var list = w.Controls.OfType<FlowLayoutPanel>().First().Controls.OfType<ListBox>().First();
                    list.SelectedItem = id;
                    // The insert button is the one reading 삽 입 in the last panel.
                    w.Controls.OfType<FlowLayoutPanel>().Last().Controls.OfType<Button>().First(b => b.Text == "삽 입").PerformClick();
                    w.Close();
                    // Inserting stores the form locally as id, the separator, and id again.
                    Assert.True(File.Exists(Path.Combine("hdbu", id + "レ" + id)));
                    Run(f, "button_save_Click");
                }
            }
            finally { t.Stop(); s.Stop(); }
            // Asserted after the finally block; the saved book marks the inserted form with a
            // bookmark named by its id.
            Assert.Contains("<BOOKMARK Name=\"" + id + "\" />", File.ReadAllText("book.hwp"));
        }

        [Fact]
        public void CloudEditSaveBacksUpAndUploadsTheBook()
        {
            var s = Serve();
            var t = Answer(null);
            try
            {
                File.WriteAllText("book.hwp", Book);
                // The extra arguments open the book for cloud editing under the id 3_1_plan with
                // the given display title.
                using (var f = new Editor("book.hwp", "3_1_plan", "3학년 1반 교육과정"))
                {
                    f.Show();
                    Pump(() => Field<DataGridView>(f, "dataGridView1").Rows.Count > 0);
                    Assert.StartsWith("클라우드 편집 《 3학년 1반 교육과정 》", f.Text);
                    Run(f, "button_save_Click");
                }
                // Saving leaves one backup named b3_1_plan@ followed by a suffix in hdb_cloud/한빛.
                Assert.Single(Directory.GetFiles(Path.Combine("hdb_cloud", "한빛"), "b3_1_plan@*"));
                Directory.CreateDirectory("down");
                // Downloads the upload for the id into down; the file arrives as book.hwp with the
                // book's text unchanged.
                Assert.True(new program::dravalio.web_hamsu.Form1(1).down_one_file_fromweb(IniControl.getIni(".\\inis.ini", "server", "gedit"), "down\\", "3_1_plan", "3_1_plan", true, "xxxxxxxxxx"));
                Assert.Equal(Book, File.ReadAllText(Path.Combine("down", "book.hwp")));
            }
            finally { t.Stop(); s.Stop(); }
        }

        [Fact]
        public void UserFormIsRenamedRestoredFromTheCloudAndDeleted()
        {
            var s = Serve();
            var t = FormTitle("체험학습 계획");
            var rename = new Timer { Interval = 200 };
            rename.Tick += (o, e) =>
            {
                // The view window's single-line text box gets the new title, and its only button
                // is clicked to apply it.
                var p = Application.OpenForms.OfType<program::dravalio.schoolmaster.hmake_hamsu.preview_Form>().FirstOrDefault();
                if (p == null) return;
                p.Controls.OfType<TextBox>().First(x => !x.Multiline).Text = "현장체험학습 계획";
                p.Controls.OfType<Button>().Single().PerformClick();
            };
            rename.Start();
            try
            {
                using (var f = Open())
                {
                    Run(f, "button6_Click_1");
                    var g3 = Field<DataGridView>(f, "dataGridView_g3");
                    string id = (string)g3[2, 0].Value;
                    Pump(() => new program::dravalio.web_hamsu.Form1(1).file_exist_data("hdbu/" + id));
                    g3.CurrentCell = g3[0, 0];
                    // Viewing the form opens preview_Form, which the rename timer renames; the
                    // grid then shows the new title.
                    Run(f, "양식보기ToolStripMenuItem_Click");
                    Assert.Equal("현장체험학습 계획", g3[0, 0].Value);
                    // The local file name follows the title, so after the rename it is the id, the
                    // separator, and the new title.
                    string file = Path.Combine("hdbu", id + "レ현장체험학습 계획");
                    File.WriteAllText(file, "바뀐 양식");
                    // The hdbw copy of the form is deleted before the restore.
                    File.Delete(Path.Combine("hdbw", id));
                    g3.CurrentCell = g3[0, 0];
                    Run(f, "원래값으로복원ToolStripMenuItem_Click");
                    // After the restore from the cloud the file is expected to be empty again,
                    // replacing the local change.
                    Assert.Equal("", File.ReadAllText(file));
                    g3.CurrentCell = g3[0, 0];
                    Run(f, "삭제하기ToolStripMenuItem_Click");
                    // The delete removes both the local file and the grid row.
                    Assert.False(File.Exists(file));
                    Assert.Equal(0, g3.Rows.Count);
                }
            }
            finally { rename.Stop(); t.Stop(); s.Stop(); }
        }

        [Fact]
        public void EditorsStandardFormSearchOpensTheTemplateCloudOnTheCatalogue()
        {
            var s = Serve();
            string[] listed = null;
            var t = new Timer { Interval = 200 };
            t.Tick += (o, e) =>
            {
                // Records the catalogue list of the cloud window the menu opens, then closes that
                // window so the handler can return.
                var c = Application.OpenForms.OfType<Cloud>().FirstOrDefault();
                if (c == null) return;
                listed = Field<CheckedListBox>(c, "checkedListBox_mycom").Items.Cast<string>().ToArray();
                c.Close();
            };
            try
            {
                using (var f = Open())
                {
                    t.Start();
                    Run(f, "기본양식검색ToolStripMenuItem_Click");
                }
            }
            finally { t.Stop(); s.Stop(); }
            // Asserted after the finally block; the window lists the two templates Serve
            // catalogued.
            Assert.Equal(new[] { "운영 계획", "특색 활동" }, listed);
        }

        [Fact]
        public void StandardFormOfTheGradeIsListedAndInsertedAtTheCaret()
        {
            TestData.NewFolder();
            const string form = "<HWPML><BODY><SECTION><P><TEXT><CHAR>학년 교육과정 운영 방침</CHAR></TEXT></P></SECTION></BODY></HWPML>";
            // The same form is written into hdb and hdb2.
            foreach (string d in new[] { "hdb", "hdb2" }) { Directory.CreateDirectory(d); File.WriteAllText(Path.Combine(d, "g1"), form); }
            // The catalogue row gives pjj gbang, y3 3 and hakgi 1.
            WriterTests.Sql("hdb.mdb", "insert into hdb (yid, fname, yname, pjj, vy, y3, hakgi, allyear, myy, sun) values ('gbang', 'g1', '운영 방침', 'gbang', '1', '3', '1', '1', '1', '1')");
            var t = new Timer { Interval = 200 };
            // Dialogs with an accept button are answered OK, others Yes.
            t.Tick += (o, e) => { foreach (Form d in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList()) d.DialogResult = d.AcceptButton != null ? DialogResult.OK : DialogResult.Yes; };
            t.Start();
            try
            {
                using (var f = Open())
                {
                    var g1 = Field<DataGridView>(f, "dataGridView_g1");
                    // The grid label joins the row's yname with 3학년 and 1학기, the values set in y3
                    // and hakgi.
                    Assert.Equal("운영 방침-3학년-1학기", g1[0, 0].Value);
                    Hwp(f).Run("MoveDocEnd");
                    // Clicking the form's cell inserts it at the caret, placed at the document's
                    // end just before.
                    f.GetType().GetMethod("dataGridView_g1_CellClick", Own).Invoke(f, new object[] { g1, new DataGridViewCellEventArgs(0, 0) });
                    Run(f, "button_save_Click");
                }
            }
            finally { t.Stop(); }
            // The form's paragraph must follow the book's last paragraph, at the end of the
            // section.
            Assert.EndsWith("<P><TEXT><CHAR>2. 교육과정 편성</CHAR></TEXT></P><P><TEXT><CHAR>학년 교육과정 운영 방침</CHAR></TEXT></P></SECTION></BODY></HWPML>", File.ReadAllText("book.hwp"));
        }

        [Fact]
        public void TableSavedAsASharedFormIsBookmarkedListedAndUploaded()
        {
            var s = Serve();
            // Null accepts the title the dialog proposes, which becomes the table cell's text.
            var t = FormTitle(null);
            try
            {
                // A one-cell table whose cell field is named 목표 is added at the end of the book.
                File.WriteAllText("book.hwp", Book.Replace("</SECTION>", "<P><TEXT><TABLE RowCount=\"1\" ColCount=\"1\"><ROW><CELL ColAddr=\"0\" RowAddr=\"0\" Name=\"목표\"><PARALIST><P><TEXT><CHAR>바른 인성을 기르는 교육</CHAR></TEXT></P></PARALIST></CELL></ROW></TABLE></TEXT></P></SECTION>"));
                using (var f = new Editor("book.hwp"))
                {
                    f.Show();
                    Pump(() => Field<DataGridView>(f, "dataGridView1").Rows.Count > 0);
                    // Putting the caret in the table's cell lets button7_Click_1 save that table
                    // as a shared form.
                    Hwp(f).MoveToField("목표");
                    Run(f, "button7_Click_1");
                    var g3 = Field<DataGridView>(f, "dataGridView_g3");
                    Assert.Equal("바른 인성을 기르는 교육", g3[0, 0].Value);
                    string id = (string)g3[2, 0].Value;
                    // The local form file is named by the id and the title and holds the table's
                    // text.
                    Assert.Contains("<CHAR>바른 인성을 기르는 교육</CHAR>", File.ReadAllText(Path.Combine("hdbu", id + "レ바른 인성을 기르는 교육")));
                    Pump(() => new program::dravalio.web_hamsu.Form1(1).file_exist_data("hdbu/" + id));
                    Assert.True(new program::dravalio.web_hamsu.Form1(1).file_exist_data("hdbu/" + id));
                    Run(f, "button_save_Click");
                    // The saved book marks the table with a bookmark named by the form's id.
                    Assert.Contains("<BOOKMARK Name=\"" + id + "\" />", File.ReadAllText("book.hwp"));
                }
            }
            finally { t.Stop(); s.Stop(); }
        }

        [Fact]
        public void StandardFormIsViewedAndRestoredToTheShippedOne()
        {
            TestData.NewFolder();
            foreach (string d in new[] { "hdb", "hdb2" }) { Directory.CreateDirectory(d); File.WriteAllText(Path.Combine(d, "g1"), "방침=학년 교육과정 운영 방침"); }
            // hdb then holds a changed copy, while hdb2 keeps the original text.
            File.WriteAllText(Path.Combine("hdb", "g1"), "방침=고친 방침");
            WriterTests.Sql("hdb.mdb", "insert into hdb (yid, fname, yname, pjj, vy, y3, hakgi, allyear, myy, sun) values ('gbang', 'g1', '운영 방침', 'gbang', '1', '3', '1', '1', '1', '1')");
            string shown = null;
            var t = new Timer { Interval = 200 };
            t.Tick += (o, e) =>
            {
                foreach (Form d in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
                {
                    // The preview's text boxes are joined before it is closed; other modal dialogs
                    // get Yes.
                    if (d is program::dravalio.schoolmaster.hmake_hamsu.preview_Form) { shown = string.Join("|", d.Controls.OfType<TextBox>().Select(x => x.Text)); d.Close(); }
                    else d.DialogResult = DialogResult.Yes;
                }
            };
            t.Start();
            try
            {
                using (var f = Open())
                {
                    var g1 = Field<DataGridView>(f, "dataGridView_g1");
                    g1.CurrentCell = g1[0, 0];
                    Run(f, "미리보기ToolStripMenuItem_Click");
                    // The preview shows the changed hdb text together with the grid label.
                    Assert.Equal("방침=고친 방침|운영 방침-3학년-1학기", shown);
                    Run(f, "원래양식복원ToolStripMenuItem_Click");
                }
            }
            finally { t.Stop(); }
            // Asserted after the editor has closed; restoring copies the hdb2 text back over
            // hdb/g1.
            Assert.Equal("방침=학년 교육과정 운영 방침", File.ReadAllText(Path.Combine("hdb", "g1")));
        }

        [Fact]
        public void BookIsSavedToTheFileChosenInTheSaveDialog()
        {
            TestData.NewFolder();
            Directory.CreateDirectory("보관");
            string here = Environment.CurrentDirectory, to = Path.GetFullPath(Path.Combine("보관", "내 교육과정.hwp"));
            using (var f = Open())
            {
                Hwp(f).Run("MoveDocEnd");
                var a = Hwp(f).CreateAction("InsertText"); var p = a.CreateSet(); p.SetItem("Text", " 및 중점"); a.Execute(p);
                // The save dialog is answered with the full path in 보관; exactly one message
                // follows.
                var said = SchoolScheduleTests.Answering(() => Run(f, "button_savefile_Click"), d => TestData.Choose(d, to));
                Assert.Equal(new[] { "교육과정을 파일로 저장했습니다.\r\n저장된 파일을 클라우드에 파일 올리기를 하시기 바랍니다." }, said);
            }
            // The current directory must be the same as before the save.
            Assert.Equal(here, Environment.CurrentDirectory);
            Assert.Contains("<CHAR>2. 교육과정 편성</CHAR><CHAR> 및 중점</CHAR>", File.ReadAllText(to));
        }

        // A form received from another school goes up under an id of the user's own, with the title given.
        [Fact]
        public void ReceivedUserFormIsUploadedToTheCloudUnderANewIdOfTheUser()
        {
            var s = Serve();
            var t = FormTitle("현장체험학습 계획");
            // An id of the kind another school gives a form; the local file is named by it twice,
            // with the separator between.
            const string other = "$#u_2601010101_부산해운3_2";
            Directory.CreateDirectory("hdbu");
            File.WriteAllText(Path.Combine("hdbu", other + "レ" + other), "받은 양식");
            string[] cloud = { };
            try
            {
                using (var f = Open())
                {
                    var g3 = Field<DataGridView>(f, "dataGridView_g3");
                    g3.CurrentCell = g3[0, 0];
                    Run(f, "클라우드에올리기ToolStripMenuItem2_Click");
                    // Polls until some hdbu folder under web/files holds a file; that file's name
                    // is the id the form went up under.
                    Pump(() => (cloud = Directory.GetFiles(Path.Combine("web", "files"), "*", SearchOption.AllDirectories)
                        .Where(x => Path.GetFileName(Path.GetDirectoryName(x)) == "hdbu").Select(Path.GetFileName).ToArray()).Length > 0);
                }
            }
            finally { t.Stop(); s.Stop(); }
            string id = Assert.Single(cloud);
            // The new id keeps the $#u_ prefix, has twelve digits, and ends with 서울한빛1 in place of
            // the other school's part.
            Assert.Matches(@"^\$#u_\d{12}_서울한빛1$", id);
            Assert.Equal("받은 양식", File.ReadAllText(Path.Combine("hdbw", id)));
            // The server keeps one record per line, as &-separated, URL-encoded pairs; exactly one
            // record is expected.
            var record = File.ReadAllLines(Path.Combine("web", "db", "geditu")).Select(l => l.Split('&').Select(WebUtility.UrlDecode).ToArray()).Single();
            Assert.Contains("s1=현장체험학습 계획", record);
            Assert.Contains("s2=" + id, record);
        }

        /// <summary>
        /// A form made of a one-cell table whose cell field is named 0_0 and holds the given text.
        /// </summary>
        static string Template(string text) => "<HWPML><BODY><SECTION><P><TEXT><TABLE RowCount=\"1\" ColCount=\"1\"><ROW><CELL ColAddr=\"0\" RowAddr=\"0\" Name=\"0_0\"><PARALIST><P><TEXT><CHAR>" + text + "</CHAR></TEXT></P></PARALIST></CELL></ROW></TABLE></TEXT></P></SECTION></BODY></HWPML>";

        // The grade's standard form inserted into the book at its end, then the form changed; each update prompt answered with answer.
        static void Updating(DialogResult answer, Action<Editor> update)
        {
            TestData.NewFolder();
            // hdb and hdb2 both start with the same form.
            foreach (string d in new[] { "hdb", "hdb2" }) { Directory.CreateDirectory(d); File.WriteAllText(Path.Combine(d, "g1"), Template("운영 방침")); }
            WriterTests.Sql("hdb.mdb", "insert into hdb (yid, fname, yname, pjj, vy, y3, hakgi, allyear, myy, sun) values ('gbang', 'g1', '운영 방침', 'gbang', '1', '3', '1', '1', '1', '1')");
            var t = new Timer { Interval = 200 };
            // The update prompt pop_update_select gets the given answer; dialogs with an accept
            // button get OK, the rest Yes.
            t.Tick += (o, e) => { foreach (Form d in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList()) d.DialogResult = d is program::dravalio.schoolmaster.hmake_hamsu.pop_update_select ? answer : d.AcceptButton != null ? DialogResult.OK : DialogResult.Yes; };
            t.Start();
            try
            {
                using (var f = Open())
                {
                    var g1 = Field<DataGridView>(f, "dataGridView_g1");
                    Hwp(f).Run("MoveDocEnd");
                    f.GetType().GetMethod("dataGridView_g1_CellClick", Own).Invoke(f, new object[] { g1, new DataGridViewCellEventArgs(0, 0) });
                    // The form is changed only after its insertion, so the book differs from the
                    // form when update runs.
                    File.WriteAllText(Path.Combine("hdb", "g1"), Template("바뀐 운영 방침"));
                    update(f);
                    Run(f, "button_save_Click");
                }
            }
            finally { t.Stop(); }
        }

        // 양식 업데이트: a grade's standard form inserted in the book is made anew from the changed form.
        [Fact]
        public void InsertedStandardFormIsUpdatedFromTheChangedForm()
        {
            Updating(DialogResult.OK, f => Run(f, "button5_Click_1"));
            string book = File.ReadAllText("book.hwp");
            Assert.DoesNotContain(">운영 방침<", book);
            // The updated cell is renamed gbang@3^1, matching the row's pjj, y3 and hakgi, and
            // holds the new text.
            Assert.Contains("<CELL ColAddr=\"0\" RowAddr=\"0\" Name=\"gbang@3^1\"><PARALIST><P><TEXT><CHAR>바뀐 운영 방침</CHAR>", book);
        }

        // An updated form is found by its id again: updated once more, then deleted from the book (its 삭제).
        [Fact]
        public void UpdatedStandardFormIsFoundAgainAndDeleted()
        {
            Updating(DialogResult.OK, f =>
            {
                Run(f, "button5_Click_1");
                File.WriteAllText(Path.Combine("hdb", "g1"), Template("다시 바뀐 운영 방침"));
                Run(f, "button5_Click_1");
                // The second update still finds the form by that field name and writes the newer
                // text into it.
                Assert.Contains("다시 바뀐 운영 방침", Hwp(f).GetFieldText("gbang@3^1"));
            });
            // Updating starts over with a fresh folder and book; answering Yes to the update
            // prompt leaves no table in the saved book.
            Updating(DialogResult.Yes, f => Run(f, "button5_Click_1"));
            Assert.DoesNotContain("<TABLE", File.ReadAllText("book.hwp"));
        }
    }
}
