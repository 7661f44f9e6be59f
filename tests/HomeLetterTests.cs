/*
 * Drives the home letter through the main window's weekly screen. Open calls TestData.NewFolder,
 * sets every time_table a0 to 국, shows Form_main and takes its single weekmain_com control, then
 * moves it to week 42 of 2학기. The first two tests send Keys.A to the KeyDown handler of
 * textBox_gajung1 and handle the dialogs that follow in a callback. They then look for the
 * inserted sample in the gajungtong row, in the textbox and in the gat file. The last test pastes
 * the clipboard into field 1-3 of gat and copies it back out.
 */
extern alias program;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using W = weekmain_com.weekmain_com;
using dravalio.schoolmaster.weekmain_hwp;

namespace ssmain.Tests
{
    // 033 (and 028): the home letter on the HWP control, opened from the weekly screen's letter box.
    public class HomeLetterTests
    {
        // The main window, its weekly screen on week 42 of term 2.
        static W Open(out Form main)
        {
            TestData.NewFolder();
            Ui.Exec("year_table.mdb", "update time_table set a0 = '국'");
            main = new ssmain.Form_main(false);
            main.Show();
            Application.DoEvents();
            var w = main.Controls.OfType<W>().Single();
            Ui.ChooseWeek(w, "2학기", 42);
            return w;
        }

        // The first sample sentence of the editor's list goes in by double click; it is returned.
        static string InsertSample(pop_gajung p)
        {
            var grid = Ui.Get<DataGridView>(p, "dataGridView1");
            // Takes the first non-empty cell in the first two columns; First throws if there is
            // none, which fails the test before any dialog button is clicked.
            var cell = grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).First(c => c.ColumnIndex < 2 && (c.FormattedValue ?? "").ToString() != "");
            Ui.Call(p, "dataGridView1_CellDoubleClick", grid, new DataGridViewCellEventArgs(cell.ColumnIndex, cell.RowIndex));
            return cell.FormattedValue.ToString();
        }

        /// <summary>
        /// The two ? markers take the week and then the term, by position.
        /// </summary>
        static string Letter(int week, string hakgi) =>
            Ui.Scalar("year_table.mdb", "select naeyoung from gajungtongsin where aweekt = ? and hakgi = ?", week, hakgi).ToString();

        [Fact]
        public void SampleSentenceGoesIntoTheWeeksLetter()
        {
            var w = Open(out Form main);
            using (main)
            {
                string s = null;
                Ui.Dialogs(f => { s = InsertSample((pop_gajung)f); Ui.Call(f, "button1_Click", null, EventArgs.Empty); },
                    () => Ui.Call(w, "textBox_gajung1_KeyDown", Ui.Get<TextBox>(w, "textBox_gajung1"), new KeyEventArgs(Keys.A)));
                int week = Ui.Get<int>(w, "CurrentWeekNumber");
                string h = (string)Ui.Call(w, "get_hakgi");
                Assert.Contains(s, Letter(week, h));
                Assert.Contains(s, Ui.Get<TextBox>(w, "textBox_gajung1").Text);
                Assert.Contains(s, File.ReadAllText("gat"));
            }
        }

        [Fact]
        public void LetterCopiedToAnotherWeekIsThatWeeksLetter()
        {
            var w = Open(out Form main);
            using (main)
            {
                string s = null, to = null;
                Ui.Dialogs(f =>
                {
                    if (f is pop_gajung p)
                    {
                        s = InsertSample(p);
                        Ui.Call(p, "button_copyweek_Click", null, EventArgs.Empty);
                        Ui.Call(p, "button1_Click", null, EventArgs.Empty);
                    }
                    else if (f is pop_copy_week c)
                    {
                        // Only the item at index 2 is checked, so Single expects exactly one
                        // target, written as term-week.
                        Ui.Get<CheckedListBox>(c, "checkedListBox1").SetItemChecked(2, true);
                        Ui.Get<Button>(c, "button1").PerformClick();
                        to = c.Ee_hakgi_weekt.Single();
                    }
                    else f.Close();
                }, () => Ui.Call(w, "textBox_gajung1_KeyDown", Ui.Get<TextBox>(w, "textBox_gajung1"), new KeyEventArgs(Keys.A)));
                // The part before '-' is the term and the part after it is the week number, and
                // the whole string is also the HWP field name read below.
                string[] t = to.Split('-');
                Assert.Contains(s, Letter(int.Parse(t[1]), t[0]));
                var hwp = new AxHWPCONTROLLib.AxHwpCtrl();
                hwp.Open("gat");
                Assert.Contains(s, hwp.GetFieldText(to));
            }
        }

        // 028: the fuller helper pastes the clipboard into a field of a document and copies a field out again.
        [Fact]
        public void ClipboardPastedIntoAFieldIsSavedAndCopiedBack()
        {
            TestData.NewFolder();
            Clipboard.SetText("현장체험학습 안내");
            using (var h = new dravalio.schoolmaster.sul_makemunjae.Form_gajungtong_hwp())
                Assert.True(h.paste_clipboardnae_to_hwp("gat", "1-3"));
            var hwp = new AxHWPCONTROLLib.AxHwpCtrl();
            hwp.Open("gat");
            Assert.Equal("현장체험학습 안내", hwp.GetFieldText("1-3"));
            // Clearing first means the text asserted below can only come from
            // open_copy_hwp_copy_nae.
            Clipboard.Clear();
            using (var h = new dravalio.schoolmaster.sul_makemunjae.Form_gajungtong_hwp())
            {
                Assert.True(h.open_copy_hwp_copy_nae("gat", "1-3"));
                Assert.Equal("현장체험학습 안내", Clipboard.GetText());
                Assert.StartsWith("bin", h.Ee_dbpath);
            }
        }
    }
}
