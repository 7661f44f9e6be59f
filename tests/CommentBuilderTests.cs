/*
 * Drives the comment builder window (inputsub) on example data and checks what it shows and what
 * it stores. Each test first lays the data with Example, because the window has read it by the
 * time Open returns. Tests then read private fields with Get, raise private handlers with Call,
 * Phrase or Button, and answer the dialogs that appear through SchoolScheduleTests.Answering.
 * Results are checked both on the controls and in the database files the window writes, often
 * after the window has been disposed.
 */
extern alias program;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using dravalio.schoolmaster.input_sub_jd;
using Xunit;

namespace ssmain.Tests
{
    // 016: the specialist comment builder (전담 의견) on example data: class 3-1 taught 국어 in term 1,
    // two students, and three example rows of 3학년 국어.
    public class CommentBuilderTests
    {
        /// <summary>
        /// Private instance members only, so Get and Call find the designer fields and event
        /// handlers but no public member.
        /// </summary>
        const BindingFlags Own = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Parameters fill the ? placeholders in order; callers such as Comment read its result as
        /// a single value.
        /// </summary>
        static object Sql(string db, string sql, params object[] v) { return SchoolScheduleTests.Sql(db, sql, v); }

        /// <summary>
        /// Lays one class of data: the jundam row gives grade 3, subject 국어, class 1, with both
        /// term flags set, which the window shows as "3-1-국어".
        /// </summary>
        static void Example()
        {
            TestData.NewFolder();
            Sql("jundam.mdb", "insert into jundam(jyear, jsubj, jban, hakgi1, hakgi2) values(?, ?, ?, ?, ?)", "3", "국어", "1", "1", "1");
            // The window keeps this class's students and their comments in table [31], which the
            // tests read back after closing.
            Sql("bname.mdb", "create table [31] (bno integer primary key, bname text, bmw text, binout text)");
            Sql("bname.mdb", "insert into [31](bno, bname, binout) values(?, ?, ?)", 1, "김하나", "0");
            Sql("bname.mdb", "insert into [31](bno, bname, binout) values(?, ?, ?)", 2, "이두리", "0");
            Directory.CreateDirectory("ssi/3");
            File.WriteAllBytes("ssi/3/subsam1.dll", new byte[0]);
            Sql("ssi/3/subsam1.dll", "create table 국어 (sno integer primary key, sco number, syoung text, sdan text, snae text, snaea text, snaeb text, snaec text)");
            string[][] rows =
            {
                new[] { "읽기", "1. 시", "시를 읽는다", "시를 실감 나게 낭송함", "시를 소리 내어 읽음", "시 읽기를 어려워함" },
                new[] { "쓰기", "2. 일기", "일기를 쓴다", "겪은 일을 자세히 씀", "겪은 일을 씀", "일기 쓰기를 어려워함" },
                new[] { "듣기", "3. 대화", "대화를 듣는다", "바른 자세로 귀 기울여 들음", "대화를 들음", "끝까지 듣기를 어려워함" },
            };
            // Each insert gets eight values: sno i+1, sco 0 and the six texts, so row index 1
            // becomes sno 2 with snaea "겪은 일을 자세히 씀". A sco of 0 means no phrase has been clicked
            // yet.
            for (int i = 0; i < rows.Length; i++)
                Sql("ssi/3/subsam1.dll", "insert into 국어(sno, sco, syoung, sdan, snae, snaea, snaeb, snaec) values(?, ?, ?, ?, ?, ?, ?, ?)",
                    new object[] { i + 1, 0 }.Concat(rows[i]).ToArray());
        }

        /// <summary>
        /// DoEvents lets the load work finish, so the combo box, grid and student list are filled
        /// before any assertion.
        /// </summary>
        static inputsub Open()
        {
            var f = new inputsub();
            f.Show();
            Application.DoEvents();
            return f;
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt field fails here with a
        /// NullReferenceException.
        /// </summary>
        static T Get<T>(inputsub f, string name) { return (T)typeof(inputsub).GetField(name, Own).GetValue(f); }

        static void Call(inputsub f, string name, params object[] args)
        {
            // Matches by name and parameter count only; among overloads with equal counts the
            // first found wins. Invoke wraps a handler's exception in TargetInvocationException.
            MethodInfo m = typeof(inputsub).GetMethods(Own).First(x => x.Name == name && x.GetParameters().Length == args.Length);
            m.Invoke(f, args);
        }

        // Clicks a button of the window; message boxes are answered Yes, other dialogs by own.
        static void Button(inputsub f, string handler, Action<Form> own = null)
        {
            // The handler gets a null sender, as all button clicks here do.
            SchoolScheduleTests.Answering(() => Call(f, handler, null, EventArgs.Empty), d =>
            {
                // Mono's message box form is recognised by its type name, so confirmations go
                // through without the test's own callback seeing them.
                if (d.GetType().Name == "MessageBoxForm") d.DialogResult = DialogResult.Yes;
                else if (own != null) own(d);
            });
        }

        /// <summary>
        /// Looks only at the dialog's direct children and their children, and throws if no button
        /// has exactly this text.
        /// </summary>
        static void Press(Form d, string text) { d.Controls.OfType<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.OfType<Control>())).OfType<Button>().First(b => b.Text == text).PerformClick(); }

        static void SetComment(int bno, string col, string text)
        {
            // The add fails when the column already exists, and that failure is swallowed, so a
            // test can set the same column twice (first "처음 의견", then "바뀐 의견").
            try { Sql("bname.mdb", "alter table [31] add column [" + col + "] memo"); } catch (Exception) { }
            Sql("bname.mdb", "update [31] set [" + col + "] = ? where bno = ?", text, bno);
        }

        // A click on a phrase cell, as the grid raises it: mouse down, then content click.
        static void Phrase(inputsub f, int col, int row)
        {
            // The current cell and the selected row are set first, so the handlers see the same
            // grid state a real click leaves.
            DataGridView g = Get<DataGridView>(f, "dataGridView1");
            g.CurrentCell = g[col, row];
            g.Rows[row].Selected = true;
            Call(f, "dataGridView1_CellMouseDown", g, new DataGridViewCellMouseEventArgs(col, row, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
            Call(f, "dataGridView1_CellContentClick", g, new DataGridViewCellEventArgs(col, row));
        }

        /// <summary>
        /// Column 국어1 is the subject with term 1. A student with no comment reads as "", since
        /// Convert.ToString turns DBNull and null into empty strings.
        /// </summary>
        static string Comment(int bno) { return Convert.ToString(Sql("bname.mdb", "select [국어1] from [31] where bno = ?", bno)); }

        [Fact]
        public void ClickedPhrasesJoinIntoTheStudentsCommentSavedOnClose()
        {
            Example();
            using (inputsub f = Open())
            {
                Assert.Equal("3-1-국어", Get<ComboBox>(f, "comboBox1").Text);
                // Three example rows and two students, as Example lays them.
                Assert.Equal(3, Get<DataGridView>(f, "dataGridView1").Rows.Count);
                Assert.Equal(2, Get<ListView>(f, "listView1").Items.Count);
                Phrase(f, 3, 0);
                Phrase(f, 3, 1);
                // Clicking the column 3 phrase in rows 0 and 1 joins "시를 실감 나게 낭송함" and "겪은 일을 자세히
                // 씀": the first phrase's ending 함 becomes 하며 before the next.
                Assert.Equal("시를 실감 나게 낭송하며 겪은 일을 자세히 씀", Get<TextBox>(f, "textBox1").Text);
                f.Close();
            }
            // Closing stores the built text for student 1 only; student 2 keeps no comment.
            Assert.Equal("시를 실감 나게 낭송하며 겪은 일을 자세히 씀", Comment(1));
            Assert.Equal("", Comment(2));
            // By the time the window is closed, the click on row 1 has raised its example's count
            // from 0 to 1.
            Assert.Equal(1L, Convert.ToInt64(Sql("ssi/3/subsam1.dll", "select sco from 국어 where sno = 2")));
        }

        [Fact]
        public void ResettingClickCountsClearsThemInTheExamples()
        {
            Example();
            using (inputsub f = Open())
            {
                Phrase(f, 3, 0);
                // Stores the click counts at once, so the reset below has a count to clear.
                Call(f, "save_cell_click_color");
                Assert.Equal(1L, Convert.ToInt64(Sql("ssi/3/subsam1.dll", "select sco from 국어 where sno = 1")));
                Button(f, "button11_Click");
                // After the reset, which is confirmed with Yes, no example keeps a count.
                Assert.Equal(0L, Convert.ToInt64(Sql("ssi/3/subsam1.dll", "select sum(sco) from 국어")));
                // The click colour on column 2 goes back to white along with the count.
                Assert.Equal(System.Drawing.Color.White, Get<DataGridView>(f, "dataGridView1")[2, 0].Style.BackColor);
            }
        }

        [Fact]
        public void SearchingShowsOnlyTheExamplesWithTheWord()
        {
            Example();
            using (inputsub f = Open())
            {
                // Only the row whose text holds 일기 remains, and it becomes row 0.
                Get<TextBox>(f, "textBox_search").Text = "일기";
                Button(f, "button_search_Click");
                DataGridView g = Get<DataGridView>(f, "dataGridView1");
                Assert.Equal("2. 일기", g[1, 0].Value);
                Assert.Equal(1, g.Rows.Count);
            }
        }

        // Double-clicking a standard opens the example editor; its change is stored and offered to the server.
        [Fact]
        public void EditingAnExampleStoresItAndSendsTheChangeToTheServer()
        {
            Example();
            WebServer s = SchoolScheduleTests.Serve();
            try
            {
                using (inputsub f = Open())
                {
                    // Column 2 of row 1 opens the editor; its third text box holds the phrase
                    // shown in grid column 3.
                    SchoolScheduleTests.Answering(() => Call(f, "dataGridView1_CellDoubleClick", null, new DataGridViewCellEventArgs(2, 1)), d =>
                    {
                        d.Controls.OfType<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.OfType<Control>())).OfType<TextBox>().ElementAt(2).Text = "겪은 일을 생생하게 씀";
                        Press(d, "수정");
                    });
                    // The grid shows the edit at once, before any file is checked.
                    Assert.Equal("겪은 일을 생생하게 씀", Get<DataGridView>(f, "dataGridView1")[3, 1].Value);
                    ((System.Threading.Thread)typeof(inputsub).GetField("webthread", Own).GetValue(f)).Join(5000);
                }
                // Once the window is disposed and the send thread has had up to five seconds, both
                // the example file and the server's store hold the edit; the store is URL-escaped,
                // hence the unescape.
                Assert.Equal("겪은 일을 생생하게 씀", Sql("ssi/3/subsam1.dll", "select snaea from 국어 where sno = 2"));
                Assert.Contains("생생하게", Uri.UnescapeDataString(File.ReadAllText("web/db/subjmal")));
            }
            finally { s.Stop(); }
        }

        // 백업 puts the comments into the backup room; 자동백업 불러오기 puts a chosen backup back.
        [Fact]
        public void ABackedUpStateOfTheCommentsComesBackFromTheBackupRoom()
        {
            Example();
            SetComment(1, "국어1", "처음 의견");
            using (inputsub f = Open())
            {
                // 백업 leaves exactly one bname_ backup in demo_1/autodb.
                Button(f, "button20_Click");
                Assert.Single(Directory.GetFiles("demo_1/autodb", "bname_*.mdb"));
                SetComment(1, "국어1", "바뀐 의견");
                // The comment is changed after the backup, so loading backup 0 must bring back the
                // earlier text.
                Button(f, "button_dbroom_Click", d => { d.Controls.OfType<ListBox>().Single().SelectedIndex = 0; Press(d, "불러오기"); });
                Assert.Equal("처음 의견", Get<TextBox>(f, "textBox1").Text);
            }
            // The restored text stays in the database after closing, not only in the text box.
            Assert.Equal("처음 의견", Comment(1));
        }

        [Fact]
        public void MergingPutsTheFirstTermsCommentBeforeTheSecondTerms()
        {
            Example();
            SetComment(1, "국어1", "시를 잘 읽음.");
            SetComment(1, "국어2", "일기를 잘 씀.");
            using (inputsub f = Open())
                Button(f, "button19_Click", d => Press(d, "합치기"));
            // The term 1 text is put before the term 2 text with one space between them, into the
            // term 2 column; term 1 itself is unchanged.
            Assert.Equal("시를 잘 읽음. 일기를 잘 씀.", Sql("bname.mdb", "select [국어2] from [31] where bno = 1"));
            Assert.Equal("시를 잘 읽음.", Comment(1));
        }

        [Fact]
        public void ReplacingAWordChangesItInTheClassComments()
        {
            Example();
            SetComment(1, "국어1", "시를 잘 읽음.");
            SetComment(2, "국어1", "시를 즐겨 읽음.");
            using (inputsub f = Open())
                Button(f, "button21_Click", d =>
                {
                    // Box 0 takes the word to find and box 1 its replacement; Cancel then closes
                    // the dialog after 모두 바꾸기 has run.
                    var boxes = d.Controls.OfType<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.OfType<Control>())).OfType<TextBox>().ToList();
                    boxes[0].Text = "시를";
                    boxes[1].Text = "동시를";
                    Press(d, "모두 바꾸기");
                    d.DialogResult = DialogResult.Cancel;
                });
            // The replacement reaches every student of the class, not only the one shown.
            Assert.Equal("동시를 잘 읽음.", Comment(1));
            Assert.Equal("동시를 즐겨 읽음.", Comment(2));
        }

        // 모아 보기 lists the class's comments; one written there is stored.
        [Fact]
        public void TheBulkViewShowsAndStoresTheClassComments()
        {
            Example();
            SetComment(1, "국어1", "시를 잘 읽음.");
            using (inputsub f = Open())
                Button(f, "button18_Click", d =>
                {
                    // In this grid each row is a student and column 2 holds the comment, so row 1
                    // is student 2.
                    DataGridView g = d.Controls.OfType<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.OfType<Control>())).OfType<DataGridView>().Single();
                    Assert.Equal("시를 잘 읽음.", g[2, 0].Value);
                    g[2, 1].Value = "일기를 꾸준히 씀.";
                    Press(d, "저장");
                    d.DialogResult = DialogResult.Cancel;
                });
            Assert.Equal("일기를 꾸준히 씀.", Comment(2));
        }

        // 내가 수정한 내역 불러오기: an edit sent to the server comes back onto examples that were reset.
        [Fact]
        public void MyEditsOnTheServerComeBackOntoResetExamples()
        {
            Example();
            WebServer s = SchoolScheduleTests.Serve();
            try
            {
                using (inputsub f = Open())
                {
                    // Makes the same edit as the editing test, so the server holds it.
                    SchoolScheduleTests.Answering(() => Call(f, "dataGridView1_CellDoubleClick", null, new DataGridViewCellEventArgs(2, 1)), d =>
                    {
                        d.Controls.OfType<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.OfType<Control>())).OfType<TextBox>().ElementAt(2).Text = "겪은 일을 생생하게 씀";
                        Press(d, "수정");
                    });
                    ((System.Threading.Thread)typeof(inputsub).GetField("webthread", Own).GetValue(f)).Join(5000);
                    // Puts the local example back to its first text, as a reset of the examples
                    // would.
                    Sql("ssi/3/subsam1.dll", "update 국어 set snaea = ? where sno = 2", "겪은 일을 자세히 씀");
                    Button(f, "내가수정한내역불러오기ToolStripMenuItem_Click");
                    // The menu item takes the edit back from the server onto the reset example.
                    Assert.Equal("겪은 일을 생생하게 씀", Get<DataGridView>(f, "dataGridView1")[3, 1].Value);
                }
            }
            finally { s.Stop(); }
        }

        // 입력 현황: per class of the term, how many students have a comment and who has none.
        [Fact]
        public void TheInputStatusCountsTheWrittenComments()
        {
            Example();
            SetComment(1, "국어1", "시를 잘 읽음.");
            string[] row = null;
            using (inputsub f = Open())
                Button(f, "button15_Click", d =>
                {
                    DataGridView g = d.Controls.OfType<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.OfType<Control>())).OfType<DataGridView>().Single();
                    // Each cell is read as a string, so counts compare as text.
                    row = g.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray();
                    d.DialogResult = DialogResult.OK;
                });
            // Class 3-1-국어 has 2 students, 1 with a comment, and 이두리 is the one without.
            Assert.Equal(new[] { "3-1-국어", "2", "1", "이두리" }, row);
            Assert.True(File.Exists("demo_1/bname.mdb"));
        }

        // 최신 예시문으로 업데이트: the examples archive of the server's data folder replaces my edited examples.
        [Fact]
        public void UpdatingExamplesBringsTheServersExamples()
        {
            Example();
            WebServer s = SchoolScheduleTests.Serve();
            try
            {
                // The server serves the examples archive from this folder, under the name 1.
                Directory.CreateDirectory("web/files/data/ssi");
                // The archive is UTF-8 so its Korean names survive.
                using (var zip = new Ionic.Zip.ZipFile(System.Text.Encoding.UTF8))
                {
                    // The entry goes under ssi/3, the same place the window reads it from.
                    zip.AddFile("ssi/3/subsam1.dll", "ssi/3");
                    zip.Save("web/files/data/ssi/1");
                }
                // The local edit is made after zipping, so the archive still holds "겪은 일을 자세히 씀".
                Sql("ssi/3/subsam1.dll", "update 국어 set snaea = ? where sno = 2", "내가 고친 예시");
                using (inputsub f = Open())
                {
                    Assert.Equal("내가 고친 예시", Get<DataGridView>(f, "dataGridView1")[3, 1].Value);
                    // Answering returns the messages shown; the last one reports the update.
                    var said = SchoolScheduleTests.Answering(() => Call(f, "최신예시문으로업데이ToolStripMenuItem_Click", null, EventArgs.Empty), d => { });
                    Assert.Contains("업데이트했습니다", said.Last());
                    Assert.Equal("겪은 일을 자세히 씀", Get<DataGridView>(f, "dataGridView1")[3, 1].Value);
                }
            }
            finally { s.Stop(); }
        }

        // Cancel on the update's question: my edited examples stay.
        [Fact]
        public void CancellingTheExamplesUpdateKeepsMyEditedExamples()
        {
            Example();
            WebServer s = SchoolScheduleTests.Serve();
            try
            {
                Directory.CreateDirectory("web/files/data/ssi");
                using (var zip = new Ionic.Zip.ZipFile(System.Text.Encoding.UTF8))
                {
                    zip.AddFile("ssi/3/subsam1.dll", "ssi/3");
                    zip.Save("web/files/data/ssi/1");
                }
                Sql("ssi/3/subsam1.dll", "update 국어 set snaea = ? where sno = 2", "내가 고친 예시");
                // Every dialog of the update is answered Cancel.
                using (inputsub f = Open())
                using (new SmMainTests.Dialogs(d => { d.DialogResult = DialogResult.Cancel; return true; }))
                    Call(f, "최신예시문으로업데이ToolStripMenuItem_Click", null, EventArgs.Empty);
            }
            finally { s.Stop(); }
            // The file still holds the local edit, so the cancelled update replaced nothing.
            Assert.Equal("내가 고친 예시", Sql("ssi/3/subsam1.dll", "select snaea from 국어 where sno = 2"));
        }

        // In "my sentences" mode (header click on 성취기준) the reset clears my own counts and leaves the shared examples'.
        [Fact]
        public void ResettingInMySentencesModeResetsMyOwnCountsOnly()
        {
            Example();
            // Creates my own table 국어 by copying table ex, which subsammy.mdb already holds.
            Sql("subsammy.mdb", "select * into 국어 from ex");
            Sql("subsammy.mdb", "insert into 국어(sno, sco, syoung, sdan, snae, snaea) values(?, ?, ?, ?, ?, ?)", 1, 4, "읽기", "1. 시", "시를 읽는다", "시를 즐겨 읽음");
            // Each of the three shared examples gets count 2, so their total is 6.
            Sql("ssi/3/subsam1.dll", "update 국어 set sco = 2");
            using (inputsub f = Open())
            {
                // A click on the column 2 header (row -1) switches the grid to my sentences.
                Call(f, "dataGridView1_CellContentClick", null, new DataGridViewCellEventArgs(2, -1));
                Assert.Equal("시를 즐겨 읽음", Get<DataGridView>(f, "dataGridView1")[3, 0].Value);
                Button(f, "button11_Click");
            }
            // My own count goes from 4 to 0, while the shared total stays 3 × 2 = 6.
            Assert.Equal(0L, Convert.ToInt64(Sql("subsammy.mdb", "select sco from 국어")));
            Assert.Equal(6L, Convert.ToInt64(Sql("ssi/3/subsam1.dll", "select sum(sco) from 국어")));
        }

        // My sentences of 자율 are kept under 자율, though the shared examples fold it into 창체.
        [Fact]
        public void ResettingMyAutonomySentencesResetsTheirOwnTable()
        {
            Example();
            // Subject 자율 has its shared examples in table 창체 of ctotal.dll, and my own sentences
            // in table 자율.
            Sql("jundam.mdb", "update jundam set jsubj = '자율'");
            File.WriteAllBytes("ssi/ctotal.dll", new byte[0]);
            Sql("ssi/ctotal.dll", "create table 창체 (sno integer primary key, sco number, syoung text, sdan text, snae text, snaea text, snaeb text, snaec text)");
            Sql("subsammy.mdb", "select * into 자율 from ex");
            Sql("subsammy.mdb", "insert into 자율(sno, sco, syoung, sdan, snae, snaea) values(?, ?, ?, ?, ?, ?)", 1, 4, "자치", "학급 회의", "회의에 참여한다", "의견을 또렷이 말함");
            using (inputsub f = Open())
            {
                Call(f, "dataGridView1_CellContentClick", null, new DataGridViewCellEventArgs(2, -1));
                Button(f, "button11_Click");
            }
            // The reset reaches my table under the name 자율, not 창체.
            Assert.Equal(0L, Convert.ToInt64(Sql("subsammy.mdb", "select sco from 자율")));
        }

        // Mono's file dialog gets the name typed and its Save/Open pressed; a message box is closed.
        internal static void FileDialog(Form d, string path)
        {
            var all = d.Controls.OfType<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.OfType<Control>())).ToList();
            // Any dialog other than Mono's file dialog is closed with OK; the file dialog gets the
            // path typed and confirmed.
            if (d.GetType().Name != "DialogForm") { d.DialogResult = DialogResult.OK; return; }
            TestData.Choose(d, path);
        }

        // 내보내기 writes the comments into a file; 가져오기 takes the class's comments back from it.
        [Fact]
        public void ExportedCommentsComeBackOnImport()
        {
            Example();
            SetComment(1, "국어1", "시를 잘 읽음.");
            // A full path, so the file dialog gets the whole name whatever folder it opens on.
            string file = Path.GetFullPath("의견.smsub");
            using (inputsub f = Open())
            {
                SchoolScheduleTests.Answering(() => Call(f, "button13_Click", null, EventArgs.Empty), d => FileDialog(d, file));
                Assert.True(File.Exists(file));
                // The comment is emptied between export and import, so only the import can bring
                // it back.
                SetComment(1, "국어1", "");
                SchoolScheduleTests.Answering(() => Call(f, "button12_Click", null, EventArgs.Empty), d => FileDialog(d, file));
                Assert.Equal("시를 잘 읽음.", Get<TextBox>(f, "textBox1").Text);
            }
            Assert.Equal("시를 잘 읽음.", Comment(1));
        }

        // 한글 출력: the class's comments of the term as an HWP (HML) document under hwp\.
        [Fact]
        public void PrintWritesTheClassCommentsIntoADocument()
        {
            Example();
            SetComment(1, "국어1", "시를 잘 읽음.");
            Directory.CreateDirectory("hwp");
            // Opening the written .hwp fails with a Win32Exception, which Call's reflection hands
            // on wrapped in TargetInvocationException. Only that case is caught, after the file
            // has been written.
            using (inputsub f = Open())
                try { Button(f, "button_hwp_Click", d => d.Close()); }
                catch (TargetInvocationException e) when (e.InnerException is System.ComponentModel.Win32Exception) { } // no program opens .hwp here; the file is written before
            // Exactly one document is expected, read as text because it is HML.
            string doc = File.ReadAllText(Directory.GetFiles("hwp", "*.hwp").Single());
            Assert.Contains("국어과 학기말 종합의견", doc);
            Assert.Contains("3학년 1반", doc);
            Assert.Contains("시를 잘 읽음.", doc);
            // A student without a comment, 이두리, is still listed in the document.
            Assert.Contains("이두리", doc);
        }
    }
}
