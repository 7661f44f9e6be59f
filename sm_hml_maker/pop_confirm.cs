// The two dialogs of sm_hml_maker: pop_confirm (a text to confirm) and pop_subjlist_Form (subjects, term and layout).
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.sm_hml_maker
{
    /// <summary>Shows Nae with OK and Cancel.</summary>
    public class pop_confirm : Form
    {
        /// <summary>
        /// The box is read-only and multiline, so it only displays the text and scrolls when the
        /// text is long.
        /// </summary>
        readonly TextBox box = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

        /// <summary>
        /// Nae can only be written, and it replaces the whole text, so set it before the dialog is
        /// shown.
        /// </summary>
        public string Nae { set { box.Text = value; } }

        public pop_confirm()
        {
            Text = "확인";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 220);
            // A button with a DialogResult closes the modal dialog and returns that result without
            // a Click handler; ShowDialog returns OK or Cancel.
            var ok = new Button { Text = "확 인", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "취 소", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { box, ok, cancel });
            // Enter presses OK and Esc presses Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }

    /// <summary>Checks subjects of Ee_subjlist (all checked at first), picks the term and the landscape layout.</summary>
    public class pop_subjlist_Form : Form
    {
        readonly CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
        readonly ComboBox hakgi = new ComboBox { Dock = DockStyle.Bottom, DropDownStyle = ComboBoxStyle.DropDownList };
        readonly CheckBox garo = new CheckBox { Dock = DockStyle.Bottom, Text = "가로 양식" };

        /// <summary>
        /// Each set clears the earlier items and adds the new subjects already checked, so a caller
        /// unchecks only what it needs to.
        /// </summary>
        public List<string> Ee_subjlist { set { list.Items.Clear(); foreach (string s in value) list.Items.Add(s, true); } }
        /// <summary>
        /// The count check adds "3" only while the list holds just "1" and "2", so setting true
        /// again adds no duplicate. Setting false never removes it.
        /// </summary>
        public bool Ee_3hakgi { set { if (value && hakgi.Items.Count == 2) hakgi.Items.Add("3"); } }
        public string Ee_hakgi
        {
            // With nothing selected the term reads as "1".
            get { return hakgi.SelectedItem == null ? "1" : hakgi.SelectedItem.ToString(); }
            set { hakgi.SelectedItem = value; }
        }
        public bool Ee_jundam { get; set; }
        public string Ee_jj { get; set; }
        /// <summary>
        /// A new list of the checked texts, in list order, is built on each call, so it reflects
        /// the checks at the moment it is read.
        /// </summary>
        public List<string> Ee_subj_checked { get { return list.CheckedItems.Cast<object>().Select(o => o.ToString()).ToList(); } }
        public bool Ee_garo { get { return garo.Checked; } }

        public pop_subjlist_Form()
        {
            Text = "과목 선택";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 340);
            // Only terms "1" and "2" are offered at first. Index 0 is selected, so Ee_hakgi starts
            // at "1".
            hakgi.Items.AddRange(new object[] { "1", "2" });
            hakgi.SelectedIndex = 0;
            var ok = new Button { Text = "확 인", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "취 소", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { list, hakgi, garo, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
