// pop_copy_week: written from its caller pop_gajung.button_copyweek_Click; picks the weeks the home letter is copied to.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.weekmain_hwp
{
    /// <summary>
    /// Lists the weeks of both semesters except the current one (Ee_nn); OK leaves the checked
    /// weeks in Ee_hakgi_weekt as "hakgi-aweekt", e.g. "1-5".
    /// </summary>
    public class pop_copy_week : Form
    {
        /// <summary>
        /// Holds one "hakgi-aweekt" token per list item, in the same order as
        /// checkedListBox1.Items, so a checked index picks its token directly; both must be added
        /// together.
        /// </summary>
        private List<string> tokens = new List<string>();
        private List<string> ee_hakgi_weekt = new List<string>();

        /// <summary>
        /// Set these lists before the form loads; within a semester, names and numbers pair by
        /// index, and entries beyond the shorter list are skipped.
        /// </summary>
        public List<string> Ee_weeknae_1h { get; set; } = new List<string>();   // 주 이름 (예: 3주 (03.02))
        public List<string> Ee_weeknae_2h { get; set; } = new List<string>();
        public List<string> Ee_tweeknum_1h { get; set; } = new List<string>();  // 주 번호 (aweekt)
        public List<string> Ee_tweeknum_2h { get; set; } = new List<string>();
        public string Ee_nn { get; set; } = "";                                   // 현재 주의 필드 (hakgi-aweekt)

        public List<string> Ee_hakgi_weekt
        {
            get { return ee_hakgi_weekt; }
        }

        public pop_copy_week()
        {
            InitializeComponent();
        }

        private void pop_copy_week_Load(object sender, EventArgs e)
        {
            add_weeks("1", Ee_weeknae_1h, Ee_tweeknum_1h);
            add_weeks("2", Ee_weeknae_2h, Ee_tweeknum_2h);
        }

        /// <summary>
        /// For semester "1" and week number "5", this builds the token "1-5", skips it if it equals
        /// Ee_nn, and shows "1학기 " plus the week name.
        /// </summary>
        private void add_weeks(string hakgi, List<string> nae, List<string> num)
        {
            for (int i = 0; i < nae.Count && i < num.Count; i++)
            {
                string tt = hakgi + "-" + num[i];
                if (tt == Ee_nn)
                    continue;
                tokens.Add(tt);
                checkedListBox1.Items.Add(hakgi + "학기 " + nae[i]);
            }
        }

        /// <summary>
        /// button1 also closes the form with OK, so the caller reads Ee_hakgi_weekt after
        /// ShowDialog; each click rebuilds the list from scratch.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ee_hakgi_weekt.Clear();
            foreach (int i in checkedListBox1.CheckedIndices)
                ee_hakgi_weekt.Add(tokens[i]);
        }

        private CheckedListBox checkedListBox1;
        private Button button1;
        private Button button2;

        private void InitializeComponent()
        {
            this.checkedListBox1 = new CheckedListBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.Location = new Point(10, 10);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new Size(260, 340);
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new Point(110, 360);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 25);
            this.button1.Text = "복 사";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new Point(195, 360);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 25);
            this.button2.Text = "취 소";
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new Size(280, 395);
            this.Controls.Add(this.checkedListBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "pop_copy_week";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "다른 주로 가정통신 복사";
            this.Load += new EventHandler(this.pop_copy_week_Load);
            this.ResumeLayout(false);
        }
    }
}
