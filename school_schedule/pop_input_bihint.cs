/*
 * Shows a read-only user password and an editable password hint, and returns the cleaned hint to
 * the caller. The caller sets Ee_nn and Ee_nnh before showing the dialog, and the Load handler
 * copies them into the two text boxes. Leaving the hint box lowercases it and empties it if it
 * holds a forbidden character. OK stores the trimmed hint in Ee_nnh and closes the dialog; Ee_nn
 * is only displayed and never written back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    // 비밀번호 힌트 입력
    public class pop_input_bihint : Form
    {
        private IContainer components = null;
        private Button button1;
        private Label label1;
        private TextBox textBox1;
        private Label label2;
        private Label label3;
        private TextBox textBox2;

        public pop_input_bihint()
        {
            InitializeComponent();
        }

        // 사용자 비밀번호 Get, Set
        private string ee_nn = "";
        /// <summary>
        /// Shown in the read-only textBox1; nothing in this dialog changes it.
        /// </summary>
        public string Ee_nn
        {
            get { return ee_nn; }
            set { ee_nn = value; }
        }

        // 힌트 Get, Set
        private string ee_nnh = "";
        /// <summary>
        /// Prefills textBox2 if set before showing; after OK it holds the trimmed hint.
        /// </summary>
        public string Ee_nnh
        {
            get { return ee_nnh; }
            set { ee_nnh = value; }
        }

        // 비밀번호, 힌트 Load
        private void Pop_input_bihint_Load(object sender, EventArgs e)
        {
            // Load runs before the form first appears, so values set after ShowDialog starts are
            // not shown.
            textBox1.Text = ee_nn;
            textBox2.Text = ee_nnh;
        }

        // OK버튼
        private void Button1_Click(object sender, EventArgs e)
        {
            // Trims surrounding spaces, e.g. "  abc " becomes "abc"; setting DialogResult closes
            // the modal dialog.
            Ee_nnh = textBox2.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        // 힌트검증
        private void TextBox2_Validating(object sender, CancelEventArgs e)
        {
            TextBox box = (TextBox)sender;
            // Lowercases in place, so "Abc" is kept as "abc".
            box.Text = box.Text.ToLower();
            // 'レ' is also the field separator that load_lastuser splits user records on.
            string[] sc = {"'", "/", "?", "<", ">", "*", ",", "|", @"\", ";", ":", "\"", "_", "レ", "の"};
            foreach (string s in sc)
            {
                if (box.Text.Contains(s))
                {
                    show_popup_message("비밀번호 힌트에는《 " + s + " 》특수문자가 포함될 수 없습니다. 특수문자를 빼고 다시 입력해주세요.", kjuclass.Form1.image_selection.Warning);
                    // The box is emptied rather than setting e.Cancel, and break reports only the
                    // first match in list order.
                    box.Text = "";
                    box.Focus();
                    break;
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
            this.button1 = new Button();
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.textBox2 = new TextBox();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button1.Location = new Point(424, 116);
            this.button1.Name = "button1";
            this.button1.Size = new Size(96, 24);
            this.button1.TabIndex = 0;
            this.button1.Text = "확 인";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.Button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.Firebrick;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(521, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "★☆ 사용자 비밀번호를 잃어버릴 경우를 대비해서 비밀번호 힌트를 입력해 놓는 것이 좋습니다.";
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(132, 34);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(388, 21);
            this.textBox1.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 39);
            this.label2.Name = "label2";
            this.label2.Size = new Size(113, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "◆ 사용자 비밀번호:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 66);
            this.label3.Name = "label3";
            this.label3.Size = new Size(101, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "◆ 비밀번호 힌트:";
            // 
            // textBox2
            // 
            this.textBox2.Location = new Point(132, 61);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(388, 21);
            this.textBox2.TabIndex = 5;
            this.textBox2.Validating += new CancelEventHandler(this.TextBox2_Validating);
            // 
            // pop_input_bihint
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(546, 152);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "pop_input_bihint";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "사용자 비밀번호 힌트 입력";
            this.Load += new EventHandler(this.Pop_input_bihint_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
