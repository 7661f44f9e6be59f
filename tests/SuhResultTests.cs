/*
 * Drives suh_result.Form1 on the shipped class and items in a fresh data folder. Open shows the
 * form with the first student selected, and the tests press level buttons, menus and handlers,
 * then close the form so the entries are stored and read them back from bname.mdb's 국어 table
 * through Result. Ui.Dialogs answers the dialogs each step opens. The print and hwp tests read the
 * text cells of the .hwp file the job writes under hwp\.
 */
extern alias program;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using S = dravalio.schoolmaster.suh_result.Form1;

namespace ssmain.Tests
{
    // 027: performance-assessment results (3 levels, suh.ini: buttons 2 to 4) of the shipped class 3-1 (five students) on the shipped 국어 items (r1, r2).
    public class SuhResultTests
    {
        static S Open()
        {
            TestData.NewFolder();
            var f = new S();
            f.Show();
            // Pumps five rounds of messages before the list is touched, then selects the first
            // student so the level buttons apply to it.
            for (int i = 0; i < 5; i++) Application.DoEvents();
            List(f).Items[0].Selected = true;
            return f;
        }

        /// <summary>
        /// A null column reads as "", so a result never stored and an empty one look the same.
        /// </summary>
        static string Result(int bno, string col = "r1") => (Ui.Scalar("bname.mdb", "select " + col + " from 국어 where bno = ?", bno) ?? "").ToString();
        static Button B(S f, string name) => Ui.Get<Button>(f, name);
        /// <summary>
        /// A stored level is the button's Tag followed by its Text, so expected values are built
        /// from the buttons themselves.
        /// </summary>
        static string Level(S f, string b) => B(f, b).Tag + B(f, b).Text;
        static ListView List(S f) => Ui.Get<ListView>(f, "listView1");

        // A file dialog (Mono's own form) takes the path and is accepted.
        internal static void FileDialog(Form d, string path)
        {
            TestData.Choose(d, path);
        }

        // The program's own message box: the button of that text.
        static void Answer(Form d, string button) =>
            d.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<Button>().First(b => b.Text == button).PerformClick();

        [Fact]
        public void MainWindowOpensItWithTheTermsItemsAndTheClass()
        {
            TestData.NewFolder();
            // Sets every a0 slot of the timetable to 국 before the main window opens.
            Ui.Exec("year_table.mdb", "update time_table set a0 = '국'");
            int items = -1, students = -1, math = -1;
            using (var main = new ssmain.Form_main(false))
            {
                main.Show();
                Ui.Dialogs(d =>
                {
                    // Any dialog other than the results window is closed; the results window is
                    // read, switched to 수학 and closed.
                    if (!(d is S f)) { d.Close(); return; }
                    items = Ui.Get<DataGridView>(f, "dataGridView1").Rows.Count;
                    students = List(f).Items.Count;
                    var r = Ui.Get<RadioButton[]>(f, "rb").First(x => x.Text == "수학");
                    r.Checked = true;
                    // Sets the radio button, then calls the click handler directly, which reloads
                    // the items (two for 국어, one for 수학).
                    Ui.Call(f, "radioButton1_Click", r, EventArgs.Empty);
                    math = Ui.Get<DataGridView>(f, "dataGridView1").Rows.Count;
                    f.Close();
                }, () => main.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().First(b => b.Text == "수행평가").PerformClick());
            }
            Assert.Equal(2, items);
            Assert.Equal(5, students);
            Assert.Equal(1, math);
        }

        [Fact]
        public void LevelButtonsGradeOneStudentAfterAnotherAndAreStoredOnClose()
        {
            var f = Open();
            B(f, "button2").PerformClick();
            // The second press goes to student 2, so each level press moves the selection on to
            // the next student.
            B(f, "button3").PerformClick();
            f.Close();
            // Reads the buttons after Close; the levels are compared with the stored values.
            string good = Level(f, "button2"), mid = Level(f, "button3");
            Assert.Equal(good, Result(1));
            Assert.Equal(mid, Result(2));
            // Student 3 got no press and stays empty.
            Assert.Equal("", Result(3));
        }

        [Fact]
        public void BulkLevelGoesToTheCheckedStudents()
        {
            var f = Open();
            // Checks students 2 and 4 (indexes 1 and 3); after button8, button3's level goes to
            // the checked students and not to the selected student 1.
            List(f).Items[1].Checked = List(f).Items[3].Checked = true;
            B(f, "button8").PerformClick();
            B(f, "button3").PerformClick();
            f.Close();
            Assert.Equal("", Result(1));
            Assert.Equal(Level(f, "button3"), Result(2));
            Assert.Equal(Level(f, "button3"), Result(4));
        }

        [Fact]
        public void CommentIsStoredBeforeTheCumulativeRecord()
        {
            var f = Open();
            Ui.Get<CheckBox>(f, "checkBox_susul").Checked = true;
            var t = Ui.Get<TextBox>(f, "textBox_susul");
            t.Text = "시를 실감 나게 낭송함";
            // Calls the Leave handler directly, as leaving the box would.
            Ui.Call(f, "textBox_susul_Leave", t, EventArgs.Empty);
            f.Close();
            // The comment is stored first, followed by the ヲ separator.
            Assert.Equal("시를 실감 나게 낭송함ヲ", Result(1, "r1a"));
        }

        [Fact]
        public void CumulativeLevelIsStoredAfterTheComment()
        {
            var f = Open();
            Ui.Get<CheckBox>(f, "checkBox_nu").Checked = true;
            var b = B(f, "button_2a");
            b.PerformClick();
            f.Close();
            // With only the cumulative box checked, the value starts with ヲ, so the comment part
            // is empty.
            Assert.StartsWith("ヲ" + b.Tag + b.Text, Result(1, "r1a"));
        }

        [Fact]
        public void ClearingForAllStudentsEmptiesTheItem()
        {
            var f = Open();
            B(f, "button2").PerformClick();
            // Two presses grade students 1 and 2; button13 then clears, answered with "모든 학생".
            B(f, "button2").PerformClick();
            Ui.Dialogs(d => Answer(d, "모든 학생"), () => B(f, "button13").PerformClick());
            f.Close();
            Assert.Equal("", Result(1));
            Assert.Equal("", Result(2));
        }

        [Fact]
        public void NeisUploadListsEachStudentsLevel()
        {
            var f = Open();
            B(f, "button2").PerformClick();
            // CloseAll clears the dialogs, and the pop_snupp window must still be open afterwards.
            Ui.CloseAll(() => B(f, "button10").PerformClick());
            var p = Application.OpenForms.OfType<dravalio.schoolmaster.suh_result.pop_snupp>().Single();
            string text = p.Controls.OfType<TextBox>().Single().Text;
            p.Close();
            Assert.True(f.Visible);
            f.Close();
            // One tab-separated line per student with number, name and level; student 2 has no
            // level.
            Assert.StartsWith("1\t김민준\t" + B(f, "button2").Text + "\r\n2\t이서연\t\r\n", text);
        }

        [Fact]
        public void SavedResultsFileLoadsBackTheSameResults()
        {
            var f = Open();
            // A full path, since the file dialog is given it as typed text.
            string file = Path.GetFullPath("결과.suhr");
            B(f, "button2").PerformClick();
            Ui.Dialogs(d => { if (FileDialogForm(d)) FileDialog(d, file); else d.Close(); }, () => B(f, "button11").PerformClick());
            Assert.True(File.Exists(file));
            // Clears the results so that only a successful load can bring the level back.
            Ui.Dialogs(d => Answer(d, "모든 학생"), () => B(f, "button13").PerformClick());
            f.Close();
            Assert.Equal("", Result(1));
            f = new S();
            f.Show();
            Application.DoEvents();
            // The subject picker is answered with "불러오기"; file dialogs get the saved path.
            Ui.Dialogs(d => { if (FileDialogForm(d)) FileDialog(d, file); else if (d is dravalio.schoolmaster.suh_result.pop_selectsubj) Answer(d, "불러오기"); else d.Close(); },
                () => B(f, "button12").PerformClick());
            f.Close();
            Assert.Equal(Level(f, "button2"), Result(1));
        }

        /// <summary>
        /// Recognises a file dialog by its title, or by two combo boxes together with a Save or
        /// Open button.
        /// </summary>
        static bool FileDialogForm(Form d) => d.Text == "Save As" || d.Text == "Open" || d.Controls.OfType<ComboBox>().Count() >= 2 && d.Controls.OfType<Button>().Any(b => b.Text == "Save" || b.Text == "Open");

        [Fact]
        public void CommentsAreWrittenIntoTheSavedHwp()
        {
            var f = Open();
            string dir = Path.GetFullPath("hwp");
            Directory.CreateDirectory(dir);
            // Points the folder dialog at hwp so the saved file can be found there.
            Ui.Get<FolderBrowserDialog>(f, "folderBrowserDialog1").SelectedPath = dir;
            Ui.Get<CheckBox>(f, "checkBox_susul").Checked = true;
            var t = Ui.Get<TextBox>(f, "textBox_susul");
            t.Text = "시를 실감 나게 낭송함";
            Ui.Call(f, "textBox_susul_Leave", t, EventArgs.Empty);
            Ui.Dialogs(d => Press(d, "선택된 수행평가", "OK", "확인"), () => Ui.Click(f, "hwp파일로저장ToolStripMenuItem"));
            f.Close();
            // Opens the saved file with the HWP control and reads its fields.
            var hwp = new AxHWPCONTROLLib.AxHwpCtrl();
            hwp.Open(Directory.GetFiles(dir, "*.hwp").Single());
            Assert.Equal("<1학기> 국어", hwp.GetFieldText("##1_0"));
            Assert.Equal("김민준", hwp.GetFieldText("1_0"));
            Assert.Equal("시를 실감 나게 낭송함", hwp.GetFieldText("$$0{{1}}"));
        }

        static void Comment(S f, string text)
        {
            Ui.Get<CheckBox>(f, "checkBox_susul").Checked = true;
            var t = Ui.Get<TextBox>(f, "textBox_susul");
            t.Text = text;
            Ui.Call(f, "textBox_susul_Leave", t, EventArgs.Empty);
        }

        // The cells of the one document the job wrote under hwp\ (no program opens .hwp here: the file is written before).
        static string[] Written(Action job)
        {
            // A Win32Exception from the job is swallowed; any other exception still fails the
            // test.
            try { job(); } catch (System.ComponentModel.Win32Exception) { }
            // Takes the text of every CHAR element in document order.
            return System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(Directory.GetFiles("hwp", "*.hwp").Single()), "<CHAR>([^<]*)</CHAR>")
                .Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        // The print button (which stores the entries) and its menu's item; the dialog's print for all its entries.
        static string[] Print(S f, string item)
        {
            // A mouse-up on the print button opens its menu; Press then answers the dialog with
            // 출력, and closes it when no such button exists.
            Ui.Call(f, "button9_MouseUp", B(f, "button9"), new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0));
            return Written(() => Ui.Dialogs(d => { try { Press(d, "출력"); } catch (Exception) { d.Close(); } }, () => Ui.Click(f, item)));
        }

        [Fact]
        public void PrintBySubjectWritesEachStudentsLevels()
        {
            var f = Open();
            B(f, "button2").PerformClick();
            B(f, "button3").PerformClick();
            var c = Print(f, "과목별출력ToolStripMenuItem");
            f.Close();
            Assert.Contains("국어과 수행평가 성취도 결과", c);
            int i = Array.IndexOf(c, "김민준");
            // Seven cells from the number before the name: number, name, level, an empty cell,
            // then student 2's number, name and level.
            Assert.Equal(new[] { "1", "김민준", B(f, "button2").Text, "", "2", "이서연", B(f, "button3").Text }, c.Skip(i - 1).Take(7));
        }

        [Fact]
        public void PrintByStudentWritesTheStudentsResults()
        {
            var f = Open();
            B(f, "button2").PerformClick();
            var c = Print(f, "학생별출력ToolStripMenuItem");
            f.Close();
            Assert.Contains(c, x => x.Contains("1번 이름: 김민준"));
            Assert.Contains(B(f, "button2").Text, c);
            Assert.Contains(c, x => x.StartsWith("◈" + B(f, "button2").Text + ": 1 ")); // the 합계 line counts the level names of suh.ini
        }

        [Fact]
        public void EntrySheetHoldsTheClassesComments()
        {
            var f = Open();
            Comment(f, "시를 실감 나게 낭송함");
            var c = Written(() => Ui.Click(f, "hwp편집하기ToolStripMenuItem"));
            f.Close();
            int i = Array.IndexOf(c, "김민준");
            // The comment sits two cells after the student's name.
            Assert.Equal(new[] { "1", "김민준" }, c.Skip(i - 1).Take(2));
            Assert.Equal("시를 실감 나게 낭송함", c[i + 2]);
            Assert.Contains("이서연", c);
        }

        [Fact]
        public void SavedHwpLoadsBackTheSameComments()
        {
            var f = Open();
            string dir = Path.GetFullPath("hwp");
            Directory.CreateDirectory(dir);
            Ui.Get<FolderBrowserDialog>(f, "folderBrowserDialog1").SelectedPath = dir;
            Comment(f, "시를 실감 나게 낭송함");
            List(f).Items[0].Selected = false;
            List(f).Items[2].Selected = true;
            // A second comment goes to student 3 after moving the selection away from student 1.
            Comment(f, "감동을 잘 나타냄");
            Ui.Dialogs(d => Press(d, "선택된 수행평가", "OK", "확인"), () => Ui.Click(f, "hwp파일로저장ToolStripMenuItem"));
            // Blanks every r1a before loading, so the values checked afterwards must come from the
            // file.
            Ui.Exec("bname.mdb", "update 국어 set r1a = ''");
            string file = Directory.GetFiles(dir, "*.hwp").Single();
            Ui.Dialogs(d => { if (FileDialogForm(d)) FileDialog(d, file); else d.Close(); }, () => Ui.Click(f, "hwp파일불러오기ToolStripMenuItem"));
            f.Close();
            Assert.StartsWith("시를 실감 나게 낭송함", Result(1, "r1a"));
            // Student 2 had no comment, and the load leaves it empty.
            Assert.Equal("", Result(2, "r1a"));
            Assert.StartsWith("감동을 잘 나타냄", Result(3, "r1a"));
        }

        [Fact]
        public void CommentsCopiedFromAnHwpTableAreApplied()
        {
            var f = Open();
            var d = new DataObject();
            // Puts the same table on the clipboard as HTML and as tab-separated text; students 1
            // and 3 get comments.
            d.SetData(DataFormats.Html, "<html><body><table><tr><td>번호</td><td>이름</td><td>수행평가 결과</td></tr>" +
                "<tr><td>1</td><td>김민준</td><td>또박또박 읽음</td></tr><tr><td>3</td><td>박지호</td><td>감동을 잘 나타냄</td></tr></table></body></html>");
            d.SetData(DataFormats.UnicodeText, "번호\t이름\t수행평가 결과\r\n1\t김민준\t또박또박 읽음\r\n3\t박지호\t감동을 잘 나타냄\r\n");
            Clipboard.SetDataObject(d);
            Ui.CloseAll(() => Ui.Click(f, "hwp에서복사한것적용ToolStripMenuItem"));
            f.Close();
            Assert.Equal("또박또박 읽음", Result(1, "r1a"));
            Assert.Equal("감동을 잘 나타냄", Result(3, "r1a"));
        }

        /// <summary>
        /// When no button matches, throws with the dialog's title, which Print catches to close the
        /// dialog.
        /// </summary>
        static void Press(Form d, params string[] texts) =>
            (All(d).OfType<Button>().FirstOrDefault(b => texts.Contains(b.Text)) ?? throw new Exception(d.Text)).PerformClick();
        /// <summary>
        /// Yields the control and all of its descendants, depth first.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> All(Control c) => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));
    }
}
