/*
 * Lists users found in last year's user string (Ee_nn1) whose names are absent from the current
 * one (Ee_nn0), and lets the user check which to bring over. Records are separated by 'ヲ' and
 * fields by 'レ', with the name first. The list is filled on Shown, so both strings must be set
 * before the dialog is shown. On confirm, each checked name becomes an entry in Ee_nae, optionally
 * carrying two stored fields. The list is then passed to pop_edit_username before this dialog
 * closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    // 작년 사용자 불러오기 폼
    public class pop_lastuserloadForm : Form
    {
        private IContainer components = null;
        private CheckedListBox checkedListBox1;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private CheckBox checkBox1;

        public pop_lastuserloadForm()
        {
            InitializeComponent();
        }

        // 선택된 사용자 리스트 Get, Set
        private List<string> ee_nae = new List<string>();
        /// <summary>
        /// Output list: each entry is a name followed by "レ"+field+"レ"+field, or by "レレ" when the
        /// fields are not included.
        /// </summary>
        public List<string> Ee_nae
        {
            get { return ee_nae; }
            set { ee_nae = value; }
        }
        
        // 현재 사용자 전체 Get, Set
        private string ee_nn0 = "";
        public string Ee_nn0
        {
            get { return ee_nn0; }
            set { ee_nn0 = value; }
        }

        // 작년 사용자 전체 Get, Set
        private string ee_nn1 = "";
        public string Ee_nn1
        {
            get { return ee_nn1; }
            set { ee_nn1 = value; }
        }

        // 작년 사용자 정보
        private List<string> user_lasteryear = new List<string>();
        /// <summary>
        /// Parallel lists: index i of user_lasteryear is the name and the same index here is its
        /// stored suffix.
        /// </summary>
        private List<string> user_lasteryear2 = new List<string>();

        // 폼로드
        private void pop_lastuserloadForm_Load(object sender, EventArgs e)
        {
        }

        // 폼 표시
        private void pop_lastuserloadForm_Shown(object sender, EventArgs e)
        {
            // Filling happens on Shown, so the empty-list message appears once the form is on
            // screen.
            load_lastuser();
            if (checkedListBox1.Items.Count == 0)
            {
                show_popup_message("작년 일정관리에 등록된 사용자가 없습니다.", kjuclass.Form1.image_selection.Information);
            }
        }

        // 작년리스트 불러오기
        private void load_lastuser()
        {
            List<string> this_name = new List<string>();
            // Split without RemoveEmptyEntries, so an empty ee_nn0 yields one empty name.
            foreach (string lu in ee_nn0.Split('ヲ'))
            {
                this_name.Add(lu.Split('レ')[0]);
            }
            // Example: ee_nn0 "AレxレpレqヲBレyレpレq" and ee_nn1 "AレxレpレqヲCレyレrレs" add only C, with
            // suffix "レrレs"; empty records from a trailing 'ヲ' are skipped.
            foreach (string lu in ee_nn1.Split(new char[] { 'ヲ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string [] lu2 = lu.Split('レ');
                if(!this_name.Contains(lu2[0]))
                {
                    user_lasteryear.Add(lu2[0]);
                    // Keeps the third and fourth fields; the second field is dropped.
                    user_lasteryear2.Add("レ" + lu2[2] + "レ" + lu2[3]);
                    checkedListBox1.Items.Add(lu2[0]);
                }
            }
        }

        // 팝업메세지 창
        private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
        {
            kjuclass.Form1 pop_su = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.Bottom_Center)
            {
                kju_margin_x = 20,
                kju_image_view = true,
                kju_image_size = new Size(40, 40),
                kju_image = icon,
                kju_Parent_location = TopLevelControl.Location,
                kju_Parent_size = TopLevelControl.Size,
                kju_X_move = -10
            };
            pop_su.ShowDialog();
            pop_su.Dispose();
        }

        // 선택한 사용자 불러오기		
        private void button1_Click(object sender, EventArgs e)
        {
            // The dialog stays open when nothing is checked, because set_checked_list then returns
            // false.
            if (set_checked_list())
            {
                DialogResult = DialogResult.OK;
            }
        }

        // 취소버튼
        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        // 모두선택
        private void button3_Click(object sender, EventArgs e)
        {
            // Checks every item.
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
            {
                checkedListBox1.SetItemChecked(i, true);
            }
        }

        // 체크된 리스트 정제
        private bool set_checked_list()
        {
            // Rebuilt on each confirm, so repeated presses do not accumulate entries.
            ee_nae.Clear();
            for (int i = 0; i < checkedListBox1.CheckedItems.Count; i++)
            {
                string lu = checkedListBox1.CheckedItems[i].ToString();
                // With the box checked, a name found in user_lasteryear gains its stored suffix,
                // e.g. "C" becomes "Cレrレs".
                if (checkBox1.Checked)
                {
                    int ccc = user_lasteryear.IndexOf(lu);
                    if(ccc != -1)
                    {
                        lu += user_lasteryear2[ccc];
                    }
                }
                else
                {
                    // Empty fields keep the same name-plus-two-separators shape, e.g. "Cレレ".
                    lu += "レレ";
                }
                ee_nae.Add(lu);
            }
            if (ee_nae.Count == 0)
            {
                show_popup_message("불러오려는 사용자를 체크하시기 바랍니다.", kjuclass.Form1.image_selection.Warning);
                return false;
            }
            else
            {
                // The same list object is handed to pop_edit_username; true is returned regardless
                // of how that dialog closes.
                pop_edit_username pp = new pop_edit_username() { Ee_nae = ee_nae };
                pp.ShowDialog();
                return true;
            }
        }

        // 모두 체크해제
        private void button4_Click(object sender, EventArgs e)
        {
            // Unchecks every item.
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
            {
                checkedListBox1.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// Disposes designer components when disposing, then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.checkedListBox1 = new CheckedListBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.button4 = new Button();
            this.checkBox1 = new CheckBox();
            this.SuspendLayout();
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new Point(12, 30);
            this.checkedListBox1.MultiColumn = true;
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new Size(634, 356);
            this.checkedListBox1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button1.Location = new Point(418, 398);
            this.button1.Name = "button1";
            this.button1.Size = new Size(155, 27);
            this.button1.TabIndex = 1;
            this.button1.Text = "체크한 사용자 불러오기";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button2.Location = new Point(579, 398);
            this.button2.Name = "button2";
            this.button2.Size = new Size(65, 27);
            this.button2.TabIndex = 2;
            this.button2.Text = "취소";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button3.Font = new Font("굴림", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.button3.Location = new Point(498, 7);
            this.button3.Name = "button3";
            this.button3.Size = new Size(70, 20);
            this.button3.TabIndex = 3;
            this.button3.Text = "모두선택";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button4.Font = new Font("굴림", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.button4.Location = new Point(574, 7);
            this.button4.Name = "button4";
            this.button4.Size = new Size(70, 20);
            this.button4.TabIndex = 4;
            this.button4.Text = "모두해제";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.button4_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(222, 406);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(188, 16);
            this.checkBox1.TabIndex = 5;
            this.checkBox1.Text = "비밀번호도 포함해서 불러오기";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // pop_lastuserloadForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(654, 437);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.checkedListBox1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "pop_lastuserloadForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "작년 사용자 불러오기";
            this.Load += new EventHandler(this.pop_lastuserloadForm_Load);
            this.Shown += new EventHandler(this.pop_lastuserloadForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
