// The choice dialogs of smhamsu, written from their callers: pop_selectsubj (subjects and semester) and pop_select_yearbans (classes).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.smhamsu
{
    /// <summary>A checked list with OK and Cancel below it (and any extra controls between).</summary>
    public class pop_select_base : Form
    {
        /// <summary>
        /// CheckOnClick lets one click toggle an item's check. IntegralHeight false lets the filled
        /// list take any height rather than a whole number of rows.
        /// </summary>
        protected readonly CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };

        public pop_select_base(string title, params Control[] bottom)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 340);
            var ok = new Button { Text = "확 인", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "취 소", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            // The list has index 0, so it is docked last and fills what the Bottom controls leave.
            // Among the Bottom controls the one added later sits lower: Cancel is at the very
            // bottom, OK above it, and the extra controls above OK.
            Controls.Add(list);
            Controls.AddRange(bottom);
            Controls.AddRange(new Control[] { ok, cancel });
            // Enter then closes the dialog with OK and Esc with Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }

    /// <summary>Subjects of a grade (orid.ini [subjlong]); gives the checked table names (국, 통, A, ...) and the semester ("0" both).</summary>
    public class pop_selectsubj : pop_select_base
    {
        readonly ComboBox hakgi = new ComboBox { Dock = DockStyle.Bottom, DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// Runs parallel to list.Items: index i of the list gives subjs[i]. Both are filled only in
        /// OnLoad, so Ee_subt is empty before the dialog is shown.
        /// </summary>
        readonly List<string> subjs = new List<string>();

        public string Ee_ayear { get; set; } = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
        public bool Ee_nochangche { get; set; } = true;
        public bool Ee_tonghap { get; set; }
        public bool Ee_hakja_a { get; set; }
        public bool Ee_hakja_b { get; set; }
        public List<string> Ee_subt { get { return list.CheckedIndices.Cast<int>().Select(i => subjs[i]).ToList(); } }
        /// <summary>
        /// The combo index maps to the semester code: 0 gives "1", 1 gives "2" and 2 gives "0" for
        /// both.
        /// </summary>
        public string Ee_hakgi { get { return new[] { "1", "2", "0" }[hakgi.SelectedIndex]; } }
        /// <summary>
        /// Gives the first checked item, else the selected item, else "".
        /// </summary>
        public string Ee_nn { get { return (list.CheckedItems.Count > 0 ? list.CheckedItems[0] : list.SelectedItem ?? "").ToString(); } }

        public pop_selectsubj() : base("과목 선택")
        {
            hakgi.Items.AddRange(new object[] { "1학기", "2학기", "1,2학기" });
            hakgi.SelectedIndex = 0;
            Controls.Add(hakgi);
            // Moving the combo to index 1, right after the list, docks it just above OK. Left at
            // the end of the collection, it would be docked first and land below Cancel.
            Controls.SetChildIndex(hakgi, 1);
        }

        protected override void OnLoad(EventArgs e)
        {
            var names = new List<string>();
            // An ayear of "0" reads the subject lists of grade "6" and then grade "1".
            foreach (string y in Ee_ayear == "0" ? new[] { "6", "1" } : new[] { Ee_ayear })
                foreach (string s in inicls.IniControl.getIni(".\\orid.ini", "subjlong", y).Split(','))
                {
                    // With Ee_tonghap set, the three subjects all become "통합", so the duplicate
                    // check below keeps it once.
                    string n = Ee_tonghap && (s.Trim() == "바른생활" || s.Trim() == "슬기로운생활" || s.Trim() == "즐거운생활") ? "통합" : s.Trim();
                    // Skips blank and "error" entries, 창체 while Ee_nochangche is set, and any name
                    // already taken. The first occurrence keeps its place.
                    if (n != "" && n != "error" && !(Ee_nochangche && n == "창체") && !names.Contains(n)) names.Add(n);
                }
            // The table name is the subject's first character, so "국어" gives "국". Two subjects
            // with the same first character give the same name.
            foreach (string n in names) { list.Items.Add(n); subjs.Add(n[0].ToString()); }
            if (Ee_hakja_a) { list.Items.Add("학교자율과목A"); subjs.Add("A"); }
            if (Ee_hakja_b) { list.Items.Add("학교자율과목B"); subjs.Add("B"); }
            // The base OnLoad runs after the items are added, so Load handlers see the filled
            // list.
            base.OnLoad(e);
        }
    }

    /// <summary>Classes ("grade_class") to load; those of grade Ee_checkhak ("0" all) come checked; gives the checked indexes.</summary>
    public class pop_select_yearbans : pop_select_base
    {
        readonly Label label = new Label { Dock = DockStyle.Top, Height = 36 };

        public string Ee_checkhak { get; set; } = "0";
        public string Ee_ex { set { label.Text = value; } }
        public List<string> Ee_nae { get; set; } = new List<string>();
        public List<int> Ee_nae_select { get { return list.CheckedIndices.Cast<int>().ToList(); } }

        public pop_select_yearbans() : base("반 선택")
        {
            Controls.Add(label);
        }

        protected override void OnLoad(EventArgs e)
        {
            // A class starts checked when Ee_checkhak is "0" or the class has that grade prefix.
            // With "3", "3_1" is checked, but "13_1" is not, because the "_" is part of the test.
            foreach (string n in Ee_nae)
                list.Items.Add(n, Ee_checkhak == "0" || n.StartsWith(Ee_checkhak + "_"));
            base.OnLoad(e);
        }
    }
}
