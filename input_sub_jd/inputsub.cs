/*
 * Builds a comment in textBox1 from phrases picked in dataGridView1. Columns 3, 4 and 5 of each
 * row hold alternative phrases, and the chosen one arrives through click_mal.
 * dataGridView1_CellContentClick decides whether the current sentence must be closed, then routes
 * through input_dif_row for a new entry or input_same_row to swap the last entry, using the five
 * stkb stacks as a history. The joining helpers rewrite the previous sentence's final syllable
 * into a connective through convert_constring1 or convert_constring2, then append the phrase after
 * input_textbox has trimmed repeated wording from it. The fields excha, sangjung,
 * mouse_click_button, yyy and do_setsimpo carry state between these calls, and right clicks toggle
 * mouse_click_button together with the text colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;



using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.db_out_in;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.load_autodb;

using System.Media;

namespace dravalio.schoolmaster.input_sub_jd
{
    public partial class inputsub : Form
    {
        /// <summary>
        /// Handles a click on a phrase cell. It rejects clicks that cannot add text, decides
        /// whether the open sentence must be closed, appends or swaps the phrase, then updates the
        /// join state, cell styling and focus. The outer catch swallows any exception, so a failure
        /// part way through leaves whatever state had already been changed.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // aa is the clicked column; only columns 3, 4 and 5 carry phrases, and the helpers
                // below branch on exactly those three values.
                int aa = e.ColumnIndex;

                // A negative row index is the column header row; only a click on header column 2
                // does anything, and it never falls through to phrase insertion.
                if (e.RowIndex < 0)
                {
                    if (aa == 2)
                    {
                        set_mymunjang_ex();
                    }
                    return;
                }
                // Body clicks need a selected row, a phrase column and a non-empty click_mal; the
                // columns 0 to 2 hold row data rather than phrases.
                if (dataGridView1.SelectedRows.Count == 0) return;
                if ((aa == 0) || (aa == 1) || (aa == 2)) return;
                if (click_mal == "") return;

                // Duplicate guard for phrases longer than 5 characters. It searches for the phrase
                // without its last character because the joiners only rewrite the final syllable
                // of a sentence, so an already joined copy still matches. For example, a
                // 10-character phrase is tested by its first 9 characters.
                int nnjj = click_mal.Length;

                if ((nnjj > 5) && (textBox1.Text.Contains(click_mal.Substring(0, nnjj - 1))))
                {
                    show_popup_message("이미 같은 내용이 저장되어 있습니다.", kjuclass.Form1.image_selection.alert);
                    return;
                }

                // Both change flags are raised before any edit so the text counts as modified even
                // if a later step throws.
                dbchanged = dbchanged2 = true;

                selected_row = dataGridView1.SelectedRows[0].Index.ToString();
                // When the box holds exactly the last inserted phrase and the same row is clicked
                // again, the box is cleared so the new choice replaces that phrase instead of
                // being joined to it.
                if ((textBox1.Text == click_mal_pre) && (selected_row_pre == selected_row))
                {
                    textBox1.Text = "";
                }
                try
                {
                    // Each phrase column plays its own sound. Clicking one column resets the other
                    // two phrase cells of the row to the form font, so only the latest choice in a
                    // row stays emphasised. Playback or styling errors are ignored so they cannot
                    // block insertion.
                    if (checkBox_sound.Checked)
                    {
                        if (aa == 3)
                        {
                            sp1.Play();
                            dataGridView1.Rows[e.RowIndex].Cells[4].Style.Font =
                                dataGridView1.Rows[e.RowIndex].Cells[5].Style.Font =
                                this.Font;
                        }
                        else if (aa == 4)
                        {
                            sp2.Play();
                            dataGridView1.Rows[e.RowIndex].Cells[3].Style.Font =
                                dataGridView1.Rows[e.RowIndex].Cells[5].Style.Font =
                                this.Font;
                        }
                        else if (aa == 5)
                        {
                            sp3.Play();
                            dataGridView1.Rows[e.RowIndex].Cells[3].Style.Font =
                                dataGridView1.Rows[e.RowIndex].Cells[4].Style.Font =
                                this.Font;
                        }
                    }
                }
                catch
                {
                }

                // The clicked column and row are recorded in parallel lists; each click adds one
                // entry to both, so their indices stay aligned.
                click_colume.Add(e.ColumnIndex);
                click_row.Add(e.RowIndex);

                // The chosen cell becomes bold and underlined, and column 2 of the same row
                // becomes italic to mark the row as used.
                dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.Font =
                    new System.Drawing.Font(this.Font,
                        System.Drawing.FontStyle.Bold |
                        System.Drawing.FontStyle.Underline);

                dataGridView1.Rows[e.RowIndex].Cells[2].Style.Font =
                    new System.Drawing.Font(this.Font,
                        System.Drawing.FontStyle.Italic);

                // The sentence-closing checks run only when the click moves to a different row; a
                // second click in the same row is handled as a swap further down.
                if (selected_row_pre != selected_row)
                {
                    String changho = "";
                    int changlen = 0;

                    // Black text means the last sentence is still open. changho is the text after
                    // the final period, i.e. the sentence that the next phrase would be joined to.
                    if (((textBox1.Text) != "") && (textBox1.ForeColor == Color.Black))
                    {
                        string[] ms = textBox1.Text.Split('.');
                        changho = ms[ms.Length - 1];
                        changlen = changho.Length;

                        // A sentence longer than malmaxnum is closed. The text turns blue, a
                        // trailing period is ensured, and mouse_click_button is set so the helpers
                        // start a new sentence instead of joining.
                        if (changlen > malmaxnum)
                        {
                            textBox1.ForeColor = Color.Blue;
                            mouse_click_button = true;
                            if (textBox1.Text[(textBox1.Text.Length - 1)] != '.')
                            {
                                textBox1.AppendText(".");
                            }
                        }
                    }

                    // A malmaxnum of 1 closes every sentence on a row change. Trailing spaces,
                    // commas and periods are stripped and exactly one period is added, so "abc, "
                    // becomes "abc.".
                    if (malmaxnum == 1)
                    {
                        mouse_click_button = true;

                        if (((textBox1.Text) != ""))
                        {
                            textBox1.Text = textBox1.Text.TrimEnd().TrimEnd(',').TrimEnd('.') + ".";
                        }
                    }

                    // These four contrast connectives mark a sentence that already has a joined
                    // clause. A marker found after position 10 in the open sentence with more than
                    // 10 characters after it closes the sentence, unless pandan_pre_now_click
                    // returns true. For example, in a 30-character changho with a marker at index
                    // 15, the remaining 15 characters exceed 10, so the sentence is closed.
                    // Otherwise, the same test is applied to the incoming phrase itself.
                    string[] changles = new string[] { "지만, ", "으나, ", "있지만 ", "있으나 " };

                    foreach (string changle in changles)
                    {
                        if (((textBox1.Text) != "") && (textBox1.ForeColor == Color.Black))
                        {
                            int jiiil = changho.IndexOf(changle);

                            if (jiiil > 10)
                            {
                                // pandan_pre_now_click receives the open sentence from
                                // changle.Length characters before the marker; a true result, or
                                // 10 or fewer characters after the marker, moves on to the next
                                // marker without closing.
                                if (((changlen - jiiil) <= 10) || pandan_pre_now_click(changho.Substring((jiiil - changle.Length)), click_mal)) continue;

                                textBox1.ForeColor = Color.Blue;
                                mouse_click_button = true;
                                if (textBox1.Text[(textBox1.Text.Length - 1)] != '.')
                                {
                                    textBox1.AppendText(".");
                                }

                                // Closing on the first qualifying marker is enough; the loop stops
                                // so the period is not added twice.
                                break;
                            }
                            else
                            {
                                int ggg1 = click_mal.IndexOf(changle);

                                // Here the marker sits inside the new phrase rather than the open
                                // sentence; the same more-than-10-characters rule on both sides of
                                // the marker decides whether the open sentence is closed first.
                                if (ggg1 > 10 && (click_mal.Length - ggg1) > 10)
                                {
                                    if (pandan_pre_now_click(changho, click_mal)) continue;

                                    textBox1.ForeColor = Color.Blue;
                                    mouse_click_button = true;
                                    if (textBox1.Text[(textBox1.Text.Length - 1)] != '.')
                                    {
                                        textBox1.AppendText(".");
                                    }

                                    break;
                                }
                            }
                        }
                    }
                }

                // snn is the displayed value of column 0 of the clicked row and is passed along to
                // every insertion helper.
                string snn = dataGridView1.Rows[e.RowIndex].Cells[0].FormattedValue.ToString();

                // When compare_stack_with_inputdata returns true or the box is empty, the phrase
                // is a new entry. It is inserted, sangjung shifts into sangjungjung, the state is
                // pushed with input_stack1 and the row's click count is raised. Otherwise the last
                // entry is swapped through the stacks, and only sangjung changes.
                if (compare_stack_with_inputdata() || textBox1.Text == "")
                {
                    input_dif_row(aa, snn);
                    sangjungjung = sangjung;
                    sangjung = aa;
                    input_stack1();
                    add_cell_click_num(e.RowIndex);
                }
                else
                {
                    input_same_row(aa, snn);
                    sangjung = aa;
                }

                // excha chooses the joiner for the next new entry: true leads to
                // convert_constring1 and its 며-style endings, false to convert_constring2 and its
                // 고-style endings. When the open sentence already contains a 고 link, the next join
                // is forced to the 며 style; otherwise the two styles alternate.
                if (is_in_go(textBox1.Text))
                {
                    excha = true;
                }
                else
                {
                    excha = (!excha);
                }

                // After any insertion, the sentence is treated as open again: black text and no
                // pending close.
                mouse_click_button = false;
                textBox1.ForeColor = Color.Black;

                set_sellected_cell_color();
                goback_ok = false;

                // One Replace pass halves runs of spaces, so a run of three becomes two. The caret
                // is moved to the end and the box is focused to scroll it, and focus then returns
                // to the grid so the keyboard stays on the phrase list.
                textBox1.Text = textBox1.Text.Replace("  ", " ");
                textBox1.SelectionStart = (textBox1.Text).Length;
                textBox1.ScrollToCaret();
                textBox1.Focus();
                dataGridView1.Focus();

                firstclick = false;
                textboxclick = textboxedit = false;

                // The limit only triggers a warning; the text is not truncated, so a maintainer
                // changing it must also check whatever stores the text.
                int max_mal_count = 500;

                try
                {
                    string[] so = comboBox1.Text.Split('-');
                    if (is_changche(so[2]))
                    {
                    }
                    else if ((so[2] == "통합"))
                    {
                    }
                }
                catch
                {
                }

                if (textBox1.Text.Length > max_mal_count)
                {
                    show_popup_message("입력가능한 최대 글자수를 초과했습니다. 과목별 최대 입력가능한 글자는 " + max_mal_count + "자입니다. \r\n현재 입력된 글자수는 모두" + (textBox1.Text.Length) + "자 입니다.", kjuclass.Form1.image_selection.alert);
                }

                // The selected row is remembered for the row-change test on the next click; it is
                // read through SelectedRows while guarded by the SelectedCells count.
                if (dataGridView1.SelectedCells.Count > 0)
                {
                    selected_row_pre = dataGridView1.SelectedRows[0].Index.ToString();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns true when the last sentence of premal contains a 고 link followed by a space or a
        /// comma. The two-character separator ". " is swapped for a single placeholder character so
        /// Split(char) can cut on it. For example, "A함. B하고 C" gives "B하고 C", which matches.
        /// </summary>
        private bool is_in_go(string premal)
        {
            string[] prearrs = premal.Replace(". ", "レ").Split('レ');
            string prestr = prearrs[prearrs.Length - 1];

            if (prestr.Contains("고 ") || prestr.Contains("고, "))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Inserts a phrase as a new entry. An empty box takes the phrase as is. A pending close
        /// (mouse_click_button) clears the stack history and starts a new sentence. Otherwise, the
        /// phrase is joined to the open sentence with the joiner chosen by excha.
        /// </summary>
        private void input_dif_row(int aa, string snn)
        {
            if (excha)
            {
                if (textBox1.Text != "")
                {
                    if (mouse_click_button)
                    {
                        clear_stack();
                        input_text_new(aa, snn);
                    }
                    else
                    {
                        input_text_with_im(aa, snn);
                    }
                }
                else
                {
                    input_text_null(aa, snn);
                }
            }
            else
            {
                if (textBox1.Text != "")
                {
                    if (mouse_click_button)
                    {
                        clear_stack();
                        input_text_new(aa, snn);
                    }
                    else
                    {
                        input_text_with_go(aa, snn);
                    }
                }
                else
                {
                    input_text_null(aa, snn);
                }
            }

            // click_mal_pre is stored after the helpers run because input_textbox can rewrite
            // click_mal; the click handler compares this stored form with the box text to detect a
            // lone phrase.
            click_mal_pre = click_mal;
        }

        /// <summary>
        /// Swaps the last entry for a new choice in the same row. With no stack entries nothing
        /// changes. With one entry the text is rebuilt from first_text; with more, it is rebuilt
        /// from the previous snapshot. In every swap, a fresh state is pushed afterwards so the
        /// stack depth stays the same.
        /// </summary>
        private void input_same_row(int aa, string snn)
        {
            if (stkb1.Count != 0)
            {
                if (stkb1.Count == 1)
                {
                    if (first_text == "")
                    {
                        input_jun_data_firsttext_null(aa, snn);
                    }
                    else
                    {
                        input_jun_data(aa, snn);
                    }
                    input_stack1();
                }
                else
                {
                    input_jun_jun_data(aa, snn);
                    input_stack1();
                }
            }
            click_mal_pre = click_mal;

        }

        /// <summary>
        /// Pops one level from all five stacks together, keeping them the same depth, then replaces
        /// the whole box with the processed phrase. With a pending close, the phrase is appended as
        /// a new sentence instead. The two excha branches do the same work.
        /// </summary>
        private void input_jun_data_firsttext_null(int aa, string snn)
        {
            stkb1.Pop();
            stkb2.Pop();
            stkb3.Pop();
            stkb4.Pop();
            stkb5.Pop();
            if (excha)
            {
                if (mouse_click_button)
                {
                    input_text_new(aa, snn);
                }
                else if (aa == 3)
                {
                    textBox1.Text =  (input_textbox("snaea", checked_sub, snn));
                }
                else if (aa == 4)
                {
                    textBox1.Text = (input_textbox("snaeb", checked_sub, snn));
                }
                else if (aa == 5)
                {
                    textBox1.Text = (input_textbox("snaec", checked_sub, snn));
                }
            }
            else
            {
                if (mouse_click_button)
                {
                    input_text_new(aa, snn);
                }
                else if (aa == 3)
                {
                    textBox1.Text =  (input_textbox("snaea", checked_sub, snn));
                }
                else if (aa == 4)
                {
                    textBox1.Text =  (input_textbox("snaeb", checked_sub, snn));
                }
                else if (aa == 5)
                {
                    textBox1.Text =  (input_textbox("snaec", checked_sub, snn));
                }
            }
        }

        /// <summary>
        /// Same as the single-entry swap, but the rebuilt text keeps first_text in front of the
        /// phrase, separated by one space.
        /// </summary>
        private void input_jun_data(int aa, string snn)
        {
            stkb1.Pop();
            stkb2.Pop();
            stkb3.Pop();
            stkb4.Pop();
            stkb5.Pop();
            if (excha)
            {
                if (mouse_click_button)
                {
                    input_text_new(aa, snn);
                }
                else if (aa == 3)
                {
                    textBox1.Text = first_text + " " + (input_textbox("snaea", checked_sub, snn));
                }
                else if (aa == 4)
                {
                    textBox1.Text = first_text + " " + (input_textbox("snaeb", checked_sub, snn));
                }
                else if (aa == 5)
                {
                    textBox1.Text = first_text + " " + (input_textbox("snaec", checked_sub, snn));
                }
            }
            else
            {
                if (mouse_click_button)
                {
                    input_text_new(aa, snn);
                }
                else if (aa == 3)
                {
                    textBox1.Text = first_text + " " + (input_textbox("snaea", checked_sub, snn));
                }
                else if (aa == 4)
                {
                    textBox1.Text = first_text + " " + (input_textbox("snaeb", checked_sub, snn));
                }
                else if (aa == 5)
                {
                    textBox1.Text = first_text + " " + (input_textbox("snaec", checked_sub, snn));
                }
            }
        }

        /// <summary>
        /// Needs at least two entries before the pop, which input_same_row ensures. After popping
        /// the last entry, the new top of stkb5 holds the text as it stood before that entry. That
        /// text is rejoined to the new phrase with the joiner chosen by excha.
        /// </summary>
        private void input_jun_jun_data(int aa, string snn)
        {
            stkb1.Pop();
            stkb2.Pop();
            stkb3.Pop();
            stkb4.Pop();
            stkb5.Pop();
            if (excha)
            {
                if (mouse_click_button)
                {
                    input_text_new(aa, snn);
                }
                else if (aa == 3)
                {
                    textBox1.Text = convert_constring1(stkb5.Peek().ToString(), 3) + yyy + input_textbox("snaea", checked_sub, snn);
                }
                else if (aa == 4)
                {
                    textBox1.Text = convert_constring1(stkb5.Peek().ToString(), 4) + yyy + input_textbox("snaeb", checked_sub, snn);
                }
                else if (aa == 5)
                {
                    textBox1.Text = convert_constring1(stkb5.Peek().ToString(), 5) + yyy + input_textbox("snaec", checked_sub, snn);
                }
            }
            else
            {
                if (mouse_click_button)
                {
                    input_text_new(aa, snn);
                }
                else if (aa == 3)
                {
                    textBox1.Text = convert_constring2(stkb5.Peek().ToString(), 3) + yyy + input_textbox("snaea", checked_sub, snn);
                }
                else if (aa == 4)
                {
                    textBox1.Text = convert_constring2(stkb5.Peek().ToString(), 4) + yyy + input_textbox("snaeb", checked_sub, snn);
                }
                else if (aa == 5)
                {
                    textBox1.Text = convert_constring2(stkb5.Peek().ToString(), 5) + yyy + input_textbox("snaec", checked_sub, snn);
                }
            }
            // do_setsimpo is raised by the joiners when they close a sentence instead of joining,
            // and set_simpo is called only then.
            if (do_setsimpo) set_simpo();
        }

        /// <summary>
        /// Joins the phrase to the whole box text with convert_constring1. Operands are evaluated
        /// left to right, so a yyy cleared by the joiner is what gets concatenated. input_textbox
        /// still sees the old box text, because the assignment happens last.
        /// </summary>
        private void input_text_with_im(int aa, string snn)
        {
            if (aa == 3)
            {
                textBox1.Text = convert_constring1(textBox1.Text.ToString(), 3) + yyy + input_textbox("snaea", checked_sub, snn);
            }
            else if (aa == 4)
            {
                textBox1.Text = convert_constring1(textBox1.Text.ToString(), 4) + yyy + input_textbox("snaeb", checked_sub, snn);
            }
            else if (aa == 5)
            {
                textBox1.Text = convert_constring1(textBox1.Text.ToString(), 5) + yyy + input_textbox("snaec", checked_sub, snn);
            }
            if (do_setsimpo) set_simpo();
        }

        /// <summary>
        /// The 고-style counterpart of input_text_with_im, using convert_constring2 with the same
        /// evaluation order.
        /// </summary>
        private void input_text_with_go(int aa, string snn)
        {
            if (aa == 3)
            {
                textBox1.Text = convert_constring2(textBox1.Text.ToString(), 3) + yyy + input_textbox("snaea", checked_sub, snn);
            }
            else if (aa == 4)
            {
                textBox1.Text = convert_constring2(textBox1.Text.ToString(), 4) + yyy + input_textbox("snaeb", checked_sub, snn);
            }
            else if (aa == 5)
            {
                textBox1.Text = convert_constring2(textBox1.Text.ToString(), 5) + yyy + input_textbox("snaec", checked_sub, snn);
            }
            if (do_setsimpo) set_simpo();
        }

        /// <summary>
        /// Appends the phrase after a space; callers use it when the box already ends a closed
        /// sentence.
        /// </summary>
        private void input_text_new(int aa, string snn)
        {
            if (aa == 3)
            {
                textBox1.Text += " " + (input_textbox("snaea", checked_sub, snn));
            }
            else if (aa == 4)
            {
                textBox1.Text += " " + (input_textbox("snaeb", checked_sub, snn));
            }
            else if (aa == 5)
            {
                textBox1.Text += " " + (input_textbox("snaec", checked_sub, snn));
            }
        }

        /// <summary>
        /// Appends the phrase with no separator; callers use it only when the box is empty.
        /// </summary>
        private void input_text_null(int aa, string snn)
        {
            if (aa == 3)
            {
                textBox1.Text+= (input_textbox("snaea", checked_sub, snn));
            }
            else if (aa == 4)
            {
                textBox1.Text+= (input_textbox("snaeb", checked_sub, snn));
            }
            else if (aa == 5)
            {
                textBox1.Text+= (input_textbox("snaec", checked_sub, snn));
            }
        }

        /// <summary>
        /// A right click toggles between joining and starting a new sentence, and the text colour
        /// shows the current mode.
        /// </summary>
        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                mouse_click_button = !mouse_click_button;
                set_textbox_color_togle();
            }
        }

        private void listView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                mouse_click_button = !mouse_click_button;
                set_textbox_color_togle();
            }
        }

        /// <summary>
        /// Does nothing on empty text. Going from black to blue closes the sentence by adding a
        /// period if needed. Going from blue to black reopens it by trimming every trailing period
        /// and moving the caret to the end.
        /// </summary>
        private void set_textbox_color_togle()
        {
            if (textBox1.Text == "")
                return;

            if (textBox1.ForeColor == Color.Black)
            {
                textBox1.ForeColor = Color.Blue;
                if (textBox1.Text[(textBox1.Text.Length - 1)] != '.')
                {
                    textBox1.AppendText(".");
                }
            }
            else
            {
                textBox1.ForeColor = Color.Black;
                if (textBox1.Text[(textBox1.Text.Length - 1)] == '.')
                {
                    textBox1.Text = textBox1.Text.TrimEnd('.');

                    textBox1.SelectionStart = (textBox1.Text).Length;
                    textBox1.ScrollToCaret();
                    textBox1.Focus();
                }
            }
        }

        /// <summary>
        /// Returns click_mal after reducing repetition with the open sentence. It assigns to the
        /// click_mal field, so the rewrite persists after the call. It returns the phrase unchanged
        /// when checked_sub is "종합", when either the box text or the phrase is under 13 characters,
        /// or when the box ends with a period, since there is then no open sentence to repeat.
        /// </summary>
        private string input_textbox(string aa, string bb, string cc)
        {
            if (checked_sub == "종합")
            {
                return click_mal;
            }

            if (textBox1.Text.Length < 13 ||  click_mal.Length < 13)
            {
                return click_mal;
            }

            if (textBox1.Text[(textBox1.Text.Length - 1)] == '.')
            {
                return click_mal;
            }

            // Only the last 12 characters of the box text and of the phrase are compared, so only
            // their endings can match; the length guard above keeps both Substring calls in range.
            string click_mal_check = textBox1.Text.Substring(textBox1.Text.Length - 12);
            string click_mal_add = click_mal.Substring(click_mal.Length - 12);

            // Parallel tables: an ending at index i in the first table is replaced by the entry at
            // index i in the second, and both hold 44 entries. Where one entry contains another,
            // the longer one comes first so it wins the search.
            string[] change_str_checks = new string[] { "바르게 알고 있음", "자세히 알고 있음", "바르게 그림", "그릴 수 있음", "바르게 구함", "바르게 계산함", "계산을 할 수 있음", "계산할 수 있음", "바르게 나타냄", "나타낼 수 있음", "구할 수 있음", "듣고 바르게 이해함", "듣고 정확하게 이해함", "듣고 이해함", "듣고 잘 이해함", "듣고 이해를 잘함", "내용을 이해함", "내용을 정확하게 이해함", "내용을 바르게 이해함", "내용을 잘 이해함" ,"잘 알고 있음", "자세히 설명할 수 있음", "우수함", "뛰어남", "설명함", "바람직함", "표현함", "나타냄", "파악함", "탁월함", "월등함", "이해하고 있음",
                                                        "데 어려움이 있음", "데 어려움을 보임", "데 어려움을 느낌", "것을 어려워함",
                                                        "일부만 알고 있음", "잘 알지 못함", "일부분만 알고 있음", "이해하지 못함", "어려워함","태도가 돋보임", "돋보임", "엿보임"};
            string[] changne_str_ho = new string[] { "잘 알고 있음", "잘 알고 있음", "그릴 수 있음", "바르게 그림", "구할 수 있음", "계산할 수 있음", "바르게 계산함", "바르게 계산함", "나타낼 수 있음", "바르게 나타냄", "바르게 구함",
                "듣고 내용을 정확하게 파악할 수 있음", "듣고 내용을 정확하게 파악할 수 있음", "듣고 뜻을 파악할 수 있음", "듣고 뜻을 정확하게 파악함", "듣고 뜻을 잘 파악함",
                "내용을 파악할 수 있음", "내용을 잘 파악함", "내용을 정확하게 파악할 수 있음", "내용을 바르게 파악함",

                "자세히 설명할 수 있음", "잘 알고 있음", "뛰어남", "우수함", "말할 수 있음", "돋보임", "나타냄", "표현함", "이해함", "월등함", "탁월함", "알고 있음",
                "것을 잘 알지 못함", "것을 잘 알지 못함", "것을 잘 이해하지 못함", "것을 잘 알지 못함",
                "잘 알지 못함", "일부만 알고 있음", "잘 알지 못함", "잘 알지 못함", "잘 알지 못함","마음이 바람직함", "엿보임", "돋보임"};

            // The search stops at the first entry contained in both tails, even when the
            // exact-suffix test then fails. When both tails end with that entry, every occurrence
            // of it in click_mal is replaced. For example, two tails both ending in "우수함" turn the
            // phrase's ending into "뛰어남".
            for (int aaa = 0; aaa < change_str_checks.Length; aaa++)
            {
                if (click_mal_check.Contains(change_str_checks[aaa]) && click_mal_add.Contains(change_str_checks[aaa]))
                {
                    string hua = click_mal_add.Substring(click_mal_add.Length - change_str_checks[aaa].Length);
                    if (click_mal_check.Substring(click_mal_check.Length - change_str_checks[aaa].Length) != hua)
                        break;

                    click_mal = click_mal.Replace(hua, changne_str_ho[aaa]);
                    break;
                }
            }

            // For each word in banbokmal that appears in both the phrase and the current sentence,
            // the word is removed from the phrase and double spaces are collapsed. "올바르게" is
            // removed first because it contains "바르게", and removing only the shorter word would
            // leave a stray "올".
            string[] ccqqnn = textBox1.Text.Split('.');
            if (ccqqnn.Length != 0)
            {
                string last_mal = ccqqnn[ccqqnn.Length - 1];
                foreach (string banbokele in banbokmal)
                {
                    if (click_mal.Contains(banbokele) && last_mal.Contains(banbokele))
                    {
                        if (banbokele == "바르게")
                        {
                            click_mal = click_mal.Replace("올바르게", "");
                        }
                        click_mal = click_mal.Replace(banbokele, "").Replace("  ", " ");
                    }
                }
            }

            return click_mal;
        }

        /// <summary>
        /// Rewrites the final syllable of aa so the next phrase can follow with a 며-style link for
        /// agreement or a 지만/나 link for contrast. Empty or period-only input returns "", clears yyy
        /// and raises do_setsimpo. An unknown final syllable closes the sentence instead of
        /// joining.
        /// </summary>
        private string convert_constring1(string aa, int nn)
        {
            if (aa == "" && aa.Length <= 1)
            {
                yyy = "";
                do_setsimpo = true;
                return "";
            }

            string aaa = "";

            // hana drops surrounding spaces and all trailing periods. ccqq is hana minus its last
            // character, and last_tt is that character, which selects the ending.
            string hana = aa.Trim().TrimEnd('.');

            if (hana == "" && hana.Length <= 1)
            {
                yyy = "";
                do_setsimpo = true;
                return "";
            }

            int sangsang = sangjung;

            string ccqq = hana.Remove((hana.Length - 1));
            char last_tt = hana[(hana.Length - 1)];

            // sangsang starts from sangjung but is always overwritten. A true result from
            // pandan_pre_now_click sets it to nn and picks the agreement endings. Otherwise, 999
            // never equals a phrase column, so the contrast endings are used.
            if (pandan_pre_now_click(aa, click_mal))
            {
                sangsang = nn;
            }
            else
            {
                sangsang = 999;
            }

            if (sangsang == nn)
            {
                // Agreement endings: the final syllable is swapped for its connective form. For
                // example, "잘함" becomes "잘하며" and "드러냄" becomes "드러내며".
                switch (last_tt)
                {
                    case '함':
                        aaa = ccqq + "하며";
                        break;
                    case '음':
                        aaa = ccqq + "으며";
                        break;
                    case '임':
                        aaa = ccqq + "이며";
                        break;
                    case '감':
                        aaa = ccqq + "가며";
                        break;
                    case '귐':
                        aaa = ccqq + "귀며";
                        break;
                    case '김':
                        aaa = ccqq + "기며";
                        break;
                    case '꿈':
                        aaa = ccqq + "꾸며";
                        break;
                    case '낌':
                        aaa = ccqq + "끼며";
                        break;
                    case '남':
                        aaa = ccqq + "나며";
                        break;
                    case '냄':
                        aaa = ccqq + "내며";
                        break;
                    case '놂':
                        aaa = ccqq + "놀며";
                        break;
                    case '눔':
                        aaa = ccqq + "누며";
                        break;
                    case '님':
                        aaa = ccqq + "니며";
                        break;
                    case '됨':
                        // For "향상됨" or "형성됨" anywhere in hana, the past-tense connective is used.
                        // Any other text ending in 됨 takes the plain form.
                        if (hana.Contains("향상됨") || hana.Contains("형성됨"))
                        {
                            aaa = ccqq + "되었으며";
                        }
                        else
                        {
                            aaa = ccqq + "되며";
                        }
                        break;
                    case '둠':
                        aaa = ccqq + "두었으며";
                        break;
                    case '듦':
                        aaa = ccqq + "들며";
                        break;
                    case '룸':
                        aaa = ccqq + "루며";
                        break;
                    case '름':
                        aaa = ccqq + "르며";
                        break;
                    case '림':
                        aaa = ccqq + "리며";
                        break;
                    case '밈':
                        aaa = ccqq + "미며";
                        break;
                    case '봄':
                        aaa = ccqq + "보며";
                        break;
                    case '섬':
                        aaa = ccqq + "서며";
                        break;
                    case '씀':
                        aaa = ccqq + "쓰며";
                        break;
                    case '앎':
                        aaa = ccqq + "알며";
                        break;
                    case '옴':
                        aaa = ccqq + "오며";
                        break;
                    case '움':
                        aaa = ccqq + "우며";
                        break;
                    case '잼':
                        aaa = ccqq + "재며";
                        break;
                    case '줌':
                        aaa = ccqq + "주며";
                        break;
                    case '짐':
                        aaa = ccqq + "지며";
                        break;
                    case '참':
                        aaa = ccqq + "차며";
                        break;
                    case '춤':
                        aaa = ccqq + "추며";
                        break;
                    case '침':
                        aaa = ccqq + "치며";
                        break;
                    case '킴':
                        aaa = ccqq + "키며";
                        break;
                    case '탐':
                        aaa = ccqq + "타며";
                        break;
                    case '품':
                        aaa = ccqq + "풀며";
                        break;
                    case '픔':
                        aaa = ccqq + "프며";
                        break;
                    case '핌':
                        aaa = ccqq + "피며";
                        break;
                    case '힘':
                        aaa = ccqq + "히고";
                        break;
                    case '툶':
                        aaa = ccqq + "투르며";
                        break;
                    // An unmatched syllable keeps the original text plus ". ", clears yyy and
                    // raises do_setsimpo, so the new phrase starts its own sentence.
                    default:
                        aaa = aa + ". ";
                        yyy = "";
                        do_setsimpo = true;
                        break;
                }
            }
            else
            {
                // Contrast endings: most syllables take 지만 or 나. For example, "있음" becomes "있지만".
                switch (last_tt)
                {
                    case '함':
                        // The past-tense contrast is used only when the last three characters hold
                        // 체득함 or 체험함. fanfan is capped at hana's length so Substring stays in
                        // range: "체험함" gives "체험하였지만".
                        if (hana.Contains("체득함") || hana.Contains("체험함"))
                        {
                            int fanfan = 3;
                            if (hana.Length < 3) fanfan = hana.Length;
                            string ddqq = hana.Substring(hana.Length - fanfan);
                            if (ddqq.Contains("체득함") || ddqq.Contains("체험함"))
                            {
                                aaa = ccqq + "하였지만";
                            }
                            else
                            {
                                aaa = ccqq + "하지만";
                            }
                        }
                        else
                        {
                            aaa = ccqq + "하지만";
                        }
                        break;
                    case '음':
                        // A stem ending in "깨달" drops its last character and adds the past
                        // contrast: hana "깨달음" gives ccqq "깨달", then "깨" plus "달았지만".
                        if (ccqq.Length >= 2 && ccqq.Substring(ccqq.Length - 2) == "깨달")
                        {
                            aaa = ccqq.Substring(0, ccqq.Length - 1) + "달았지만";
                        }
                        else
                        {
                            aaa = ccqq + "지만";
                        }
                        break;
                    case '임':
                        aaa = ccqq + "이나";
                        break;
                    case '감':
                        aaa = ccqq + "가나";
                        break;
                    case '귐':
                        aaa = ccqq + "귀나";
                        break;
                    case '김':
                        aaa = ccqq + "기나";
                        break;
                    case '꿈':
                        aaa = ccqq + "꾸나";
                        break;
                    case '낌':
                        aaa = ccqq + "끼나";
                        break;
                    case '남':
                        aaa = ccqq + "나지만";
                        break;
                    case '냄':
                        aaa = ccqq + "내지만";
                        break;
                    case '놂':
                        aaa = ccqq + "놀지만";
                        break;
                    case '눔':
                        aaa = ccqq + "누지만";
                        break;
                    case '님':
                        aaa = ccqq + "녔지만";
                        break;
                    case '됨':
                        if (hana.Contains("향상됨") || hana.Contains("형성됨"))
                        {
                            aaa = ccqq + "되었으나";
                        }
                        else
                        {
                            aaa = ccqq + "되나";
                        }
                        break;
                    case '둠':
                        aaa = ccqq + "두었으나";
                        break;
                    case '듦':
                        aaa = ccqq + "드나";
                        break;
                    case '룸':
                        aaa = ccqq + "루나";
                        break;
                    case '름':
                        aaa = ccqq + "르나";
                        break;
                    case '림':
                        aaa = ccqq + "리나";
                        break;
                    case '밈':
                        aaa = ccqq + "미나";
                        break;
                    case '봄':
                        aaa = ccqq + "보지만";
                        break;
                    case '섬':
                        aaa = ccqq + "서나";
                        break;
                    case '씀':
                        aaa = ccqq + "쓰나";
                        break;
                    case '앎':
                        aaa = ccqq + "알지만";
                        break;
                    case '옴':
                        aaa = ccqq + "오나";
                        break;
                    case '움':
                        aaa = ccqq + "우나";
                        break;
                    case '잼':
                        aaa = ccqq + "재나";
                        break;
                    case '줌':
                        aaa = ccqq + "주나";
                        break;
                    case '짐':
                        aaa = ccqq + "지나";
                        break;
                    case '참':
                        aaa = ccqq + "차나";
                        break;
                    case '춤':
                        aaa = ccqq + "추나";
                        break;
                    case '침':
                        aaa = ccqq + "치나";
                        break;
                    case '킴':
                        aaa = ccqq + "키나";
                        break;
                    case '탐':
                        aaa = ccqq + "타나";
                        break;
                    case '품':
                        aaa = ccqq + "푸나";
                        break;
                    case '픔':
                        aaa = ccqq + "프나";
                        break;
                    case '핌':
                        aaa = ccqq + "피나";
                        break;
                    case '툶':
                        aaa = ccqq + "투나";
                        break;
                    case '힘':
                        // When the last two characters are 익힘 or 넓힘, the past contrast is used:
                        // "익힘" gives "익" plus "혔지만". Other 힘 endings take 히지만.
                        if (hana.Contains("익힘") || hana.Contains("넓힘"))
                        {
                            int fanfan = 2;
                            if (hana.Length < 2) fanfan = hana.Length;
                            string ddqq = hana.Substring(hana.Length - fanfan);
                            if (ddqq.Contains("익힘") || ddqq.Contains("넓힘"))
                            {
                                aaa = ccqq + "혔지만";
                            }
                            else
                            {
                                aaa = ccqq + "히지만";
                            }
                        }
                        else
                        {
                            aaa = ccqq + "히지만";
                        }
                        break;
                    default:
                        aaa = aa + ". ";
                        yyy = "";
                        do_setsimpo = true;
                        break;
                }
            }

            return aaa;
        }

        /// <summary>
        /// Same structure as convert_constring1, but the agreement endings use 고 instead of 며, and
        /// the contrast endings lean on 지만. The empty-input and unknown-syllable paths clear yyy
        /// and raise do_setsimpo in the same way.
        /// </summary>
        private string convert_constring2(string aa, int nn)
        {
            if ((aa == "") && aa.Length <= 1)
            {
                yyy = "";
                do_setsimpo = true;
                return "";
            }

            string aaa = "";

            string hana = aa.Trim().TrimEnd('.');

            if (hana == "" && hana.Length <= 1)
            {
                yyy = "";
                do_setsimpo = true;
                return "";
            }


            string ccqq = hana.Remove((hana.Length - 1));
            char last_tt = hana[(hana.Length - 1)];

            int sangsang = sangjung;

            // As in convert_constring1, pandan_pre_now_click alone picks the family: true matches
            // nn and selects the 고 endings, and false yields 999 and the contrast endings.
            if (pandan_pre_now_click(aa, click_mal))
            {
                sangsang = nn;
            }
            else
            {
                sangsang = 999;
            }

            if (sangsang == nn)
            {
                // Agreement endings in 고 form. For example, "잘함" becomes "잘하고" and "배움" becomes
                // "배우고".
                switch (last_tt)
                {
                    case '함':
                        aaa = ccqq + "하고";
                        break;
                    case '음':
                        // "깨달음" gives ccqq "깨달", then "깨" plus "닫고", which is "깨닫고"; other 음
                        // endings simply take 고.
                        if (ccqq.Length >= 2 && ccqq.Substring(ccqq.Length - 2) == "깨달")
                        {
                            aaa = ccqq.Substring(0, ccqq.Length - 1) + "닫고";
                        }
                        else
                        {
                            aaa = ccqq + "고";
                        }
                        break;
                    case '임':
                        aaa = ccqq + "이고";
                        break;
                    case '감':
                        aaa = ccqq + "가고";
                        break;
                    case '귐':
                        aaa = ccqq + "귀고";
                        break;
                    case '김':
                        aaa = ccqq + "기고";
                        break;
                    case '꿈':
                        aaa = ccqq + "꾸고";
                        break;
                    case '낌':
                        aaa = ccqq + "끼고";
                        break;
                    case '남':
                        aaa = ccqq + "나고";
                        break;
                    case '냄':
                        aaa = ccqq + "내고";
                        break;
                    case '놂':
                        aaa = ccqq + "놀고";
                        break;
                    case '눔':
                        aaa = ccqq + "누고";
                        break;
                    case '님':
                        aaa = ccqq + "니고";
                        break;
                    // As in the 며 form, "향상됨" or "형성됨" anywhere in hana selects the past
                    // connective.
                    case '됨':
                        if (hana.Contains("향상됨") || hana.Contains("형성됨"))
                        {
                            aaa = ccqq + "되었고";
                        }
                        else
                        {
                            aaa = ccqq + "되고";
                        }
                        break;
                    case '둠':
                        aaa = ccqq + "두었으고";
                        break;
                    case '듦':
                        aaa = ccqq + "들고";
                        break;
                    case '룸':
                        aaa = ccqq + "루고";
                        break;
                    case '름':
                        aaa = ccqq + "르고";
                        break;
                    case '림':
                        aaa = ccqq + "리고";
                        break;
                    case '밈':
                        aaa = ccqq + "미고";
                        break;
                    case '봄':
                        aaa = ccqq + "보고";
                        break;
                    case '섬':
                        aaa = ccqq + "서고";
                        break;
                    case '씀':
                        aaa = ccqq + "쓰고";
                        break;
                    case '앎':
                        aaa = ccqq + "알고";
                        break;
                    case '옴':
                        aaa = ccqq + "오고";
                        break;
                    case '움':
                        aaa = ccqq + "우고";
                        break;
                    case '잼':
                        aaa = ccqq + "재고";
                        break;
                    case '줌':
                        aaa = ccqq + "주고";
                        break;
                    case '짐':
                        aaa = ccqq + "지고";
                        break;
                    case '참':
                        aaa = ccqq + "차고";
                        break;
                    case '춤':
                        aaa = ccqq + "추고";
                        break;
                    case '침':
                        aaa = ccqq + "치고";
                        break;
                    case '킴':
                        aaa = ccqq + "키고";
                        break;
                    case '탐':
                        aaa = ccqq + "타고";
                        break;
                    case '품':
                        aaa = ccqq + "풀고";
                        break;
                    case '픔':
                        aaa = ccqq + "프고";
                        break;
                    case '핌':
                        aaa = ccqq + "피고";
                        break;
                    // Unlike the other cases here, the 힘 case ends in 며; convert_constring1 gives
                    // it a 고 ending instead.
                    case '힘':
                        aaa = ccqq + "히며";
                        break;
                    case '툶':
                        aaa = ccqq + "투르고";
                        break;
                    default:
                        aaa = aa + ". ";
                        yyy = "";
                        do_setsimpo = true;
                        break;
                }
            }
            else
            {
                // Contrast endings, mostly 지만. For example, "나타냄" becomes "나타내지만".
                switch (last_tt)
                {
                    case '함':
                        if (hana.Contains("체득함") || hana.Contains("체험함"))
                        {
                            int fanfan = 3;
                            if (hana.Length < 3) fanfan = hana.Length;
                            string ddqq = hana.Substring(hana.Length - fanfan);
                            if (ddqq.Contains("체득함") || ddqq.Contains("체험함"))
                            {
                                aaa = ccqq + "하였지만";
                            }
                            else
                            {
                                aaa = ccqq + "하지만";
                            }
                        }
                        else
                        {
                            aaa = ccqq + "하지만";
                        }
                        break;
                    case '음':
                        if (ccqq.Length >= 2 && ccqq.Substring(ccqq.Length - 2) == "깨달")
                        {
                            aaa = ccqq.Substring(0, ccqq.Length - 1) + "달았지만";
                        }
                        else
                        {
                            aaa = ccqq + "지만";
                        }
                        break;
                    case '임':
                        aaa = ccqq + "이지만";
                        break;
                    case '감':
                        aaa = ccqq + "가지만";
                        break;
                    case '귐':
                        aaa = ccqq + "귀지만";
                        break;
                    case '김':
                        aaa = ccqq + "기지만";
                        break;
                    case '꿈':
                        aaa = ccqq + "꾸지만";
                        break;
                    case '낌':
                        aaa = ccqq + "끼지만";
                        break;
                    case '남':
                        aaa = ccqq + "나지만";
                        break;
                    case '냄':
                        aaa = ccqq + "내지만";
                        break;
                    case '놂':
                        aaa = ccqq + "놀지만";
                        break;
                    case '눔':
                        aaa = ccqq + "누지만";
                        break;
                    case '님':
                        aaa = ccqq + "녔지만";
                        break;
                    case '됨':
                        if (hana.Contains("향상됨") || hana.Contains("형성됨"))
                        {
                            aaa = ccqq + "되었지만";
                        }
                        else
                        {
                            aaa = ccqq + "되지만";
                        }
                        break;
                    case '둠':
                        aaa = ccqq + "두었지만";
                        break;
                    case '듦':
                        aaa = ccqq + "들지만";
                        break;
                    case '룸':
                        aaa = ccqq + "루지만";
                        break;
                    case '름':
                        aaa = ccqq + "르지만";
                        break;
                    case '림':
                        aaa = ccqq + "리지만";
                        break;
                    case '밈':
                        aaa = ccqq + "미지만";
                        break;
                    case '봄':
                        aaa = ccqq + "보지만";
                        break;
                    case '섬':
                        aaa = ccqq + "서지만";
                        break;
                    case '씀':
                        aaa = ccqq + "쓰지만";
                        break;
                    case '앎':
                        aaa = ccqq + "알지만";
                        break;
                    case '옴':
                        aaa = ccqq + "오지만";
                        break;
                    case '움':
                        aaa = ccqq + "우나";
                        break;
                    case '잼':
                        aaa = ccqq + "재지만";
                        break;
                    case '줌':
                        aaa = ccqq + "주지만";
                        break;
                    case '짐':
                        aaa = ccqq + "지나";
                        break;
                    case '참':
                        aaa = ccqq + "차지만";
                        break;
                    case '춤':
                        aaa = ccqq + "추지만";
                        break;
                    case '침':
                        aaa = ccqq + "치지만";
                        break;
                    case '킴':
                        aaa = ccqq + "키지만";
                        break;
                    case '탐':
                        aaa = ccqq + "타지만";
                        break;
                    case '품':
                        aaa = ccqq + "풀지만";
                        break;
                    case '픔':
                        aaa = ccqq + "프지만";
                        break;
                    case '핌':
                        aaa = ccqq + "피지만";
                        break;
                    case '툶':
                        aaa = ccqq + "투르지만";
                        break;
                    // The last-two-characters check for 익힘 or 넓힘 picks 혔지만; fanfan is capped so
                    // Substring cannot run past a one-character hana.
                    case '힘':
                        if (hana.Contains("익힘") || hana.Contains("넓힘"))
                        {
                            int fanfan = 2;
                            if (hana.Length < 2) fanfan = hana.Length;
                            string ddqq = hana.Substring(hana.Length - fanfan);
                            if (ddqq.Contains("익힘") || ddqq.Contains("넓힘"))
                            {
                                aaa = ccqq + "혔지만";
                            }
                            else
                            {
                                aaa = ccqq + "히지만";
                            }
                        }
                        else
                        {
                            aaa = ccqq + "히지만";
                        }
                        break;
                    // An unmatched syllable closes the sentence with ". " and raises do_setsimpo,
                    // exactly as in convert_constring1.
                    default:
                        aaa = aa + ". ";
                        yyy = "";
                        do_setsimpo = true;
                        break;
                }
            }

            return aaa;
        }
    }
}
