// The backup room (load_autodb.Form1): lists the automatic backups of the comments (db_out_in.auto_backup_totalsibj) and puts back the one chosen.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.load_autodb
{
    public class Form1 : Form
    {
        readonly ListBox list = new ListBox { Dock = DockStyle.Fill };
        /// <summary>
        /// files[i] is the backup behind list item i, so the list and the array must stay in step;
        /// when files is empty, the placeholder row sits at index 0 with no file behind it.
        /// </summary>
        string[] files = new string[0];

        public Form1(int jj)
        {
            Text = "자동 백업 불러오기";
            ClientSize = new Size(420, 320);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = ShowInTaskbar = false;
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = "취소", DialogResult = DialogResult.Cancel }, ok = new Button { Text = "불러오기", AutoSize = true };
            ok.Click += (s, e) => restore();
            list.DoubleClick += (s, e) => restore();
            bar.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(list);
            Controls.Add(bar);
            Load += (s, e) =>
            {
                string room = Path.Combine(IniControl.getIni(".\\usd.ini", "login", "user"), "autodb");
                // Only names matching bname_*.mdb are listed, and a descending string sort puts
                // the largest digit block first.
                if (Directory.Exists(room)) files = Directory.GetFiles(room, "bname_*.mdb").OrderByDescending(f => f).ToArray();
                foreach (string f in files)
                {
                    // Substring(6) drops the "bname_" prefix, and the next 14 digits are shown as
                    // a date and time, so 12345678901234 becomes 1234-56-78 90:12:34; a shorter
                    // name throws inside Load. A .txt file with the same name supplies a memo.
                    string t = Path.GetFileNameWithoutExtension(f).Substring(6), memo = Path.ChangeExtension(f, ".txt");
                    list.Items.Add(t.Substring(0, 4) + "-" + t.Substring(4, 2) + "-" + t.Substring(6, 2) + " " + t.Substring(8, 2) + ":" + t.Substring(10, 2) + ":" + t.Substring(12, 2)
                        + "  " + (File.Exists(memo) ? File.ReadAllText(memo) : ""));
                }
                if (files.Length == 0) list.Items.Add("백업된 자료가 없습니다.");
            };
        }

        void restore()
        {
            // This rejects both no selection and the placeholder row, because its index is not
            // below files.Length.
            if (list.SelectedIndex < 0 || list.SelectedIndex >= files.Length) return;
            if (MessageBox.Show(list.SelectedItem + "\r\n이 때의 의견으로 되돌릴까요?", Text, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            // The chosen backup overwrites bname.mdb in the working folder, and only after Yes.
            File.Copy(files[list.SelectedIndex], "bname.mdb", true);
            // Setting DialogResult closes the dialog and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
