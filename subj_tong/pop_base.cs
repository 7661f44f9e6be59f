// The plain base of 026's missing dialogs: labelled fields in two columns, a list when one is wanted, and OK/Cancel.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.subj_tong
{
    /// <summary>
    /// Derived dialogs lay out controls in the order they are added: add fills one two-column row
    /// (label, control), wide fills a whole row, and buttons comes last so OK/Cancel sit at the
    /// bottom.
    /// </summary>
    public class pop_base : Form
    {
        /// <summary>
        /// No row count is set, so the panel adds a row whenever both columns are full and grows to
        /// fit.
        /// </summary>
        protected TableLayoutPanel tl = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };

        protected pop_base(string title)
        {
            Text = title;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(tl);
        }

        protected T add<T>(string label, T c) where T : Control
        {
            tl.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            // Controls narrower than 250 pixels are widened to 250 so the right column lines up;
            // check boxes keep their own width.
            if (c.Width < 250 && !(c is CheckBox)) c.Width = 250;
            tl.Controls.Add(c);
            return c;
        }

        protected ListBox list(IEnumerable<string> items, int height = 300)
        {
            ListBox l = new ListBox { Width = 480, Height = height, HorizontalScrollbar = true };
            foreach (string s in items) l.Items.Add(s);
            wide(l);
            return l;
        }

        /// <summary>A control over both columns, on a row of its own.</summary>
        protected void wide(Control c)
        {
            tl.Controls.Add(c);
            tl.SetColumnSpan(c, 2);
        }

        protected static ComboBox combo(params string[] items)
        {
            ComboBox c = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            c.Items.AddRange(items);
            // An empty item list leaves no selection (SelectedIndex -1); otherwise the first item
            // is preselected.
            if (items.Length > 0) c.SelectedIndex = 0;
            return c;
        }

        /// <summary>OK closes with OK when ok returns true (or is null); Cancel closes with Cancel.</summary>
        protected void buttons(Func<bool> ok, DialogResult result = DialogResult.OK)
        {
            FlowLayoutPanel p = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right };
            Button b1 = new Button { Text = "확인" }, b2 = new Button { Text = "취소", DialogResult = DialogResult.Cancel };
            // When the validator returns false the dialog result stays unset, so the form stays
            // open; Cancel closes through its own DialogResult and never runs ok.
            b1.Click += (s, e) => { if (ok == null || ok()) DialogResult = result; };
            p.Controls.Add(b1);
            p.Controls.Add(b2);
            wide(p);
            AcceptButton = b1;
            CancelButton = b2;
        }

        protected static OleDbConnection open(string file)
        {
            // The Jet 4.0 provider opens the .mdb at the given path, and relative paths resolve
            // against the current directory; the caller owns the open connection and must dispose
            // it.
            OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file);
            c.Open();
            return c;
        }

        protected static List<string[]> rows(OleDbConnection c, string sql, params object[] values)
        {
            OleDbCommand cmd = new OleDbCommand(sql, c);
            // OleDb binds ? markers by position, so values must come in the order their markers
            // appear in sql.
            foreach (object v in values) cmd.Parameters.AddWithValue("?", v);
            // The column count comes from the select list ("Select a, b From ...").
            int n = sql.Substring(7, sql.IndexOf(" From", StringComparison.OrdinalIgnoreCase) - 7).Split(',').Length;
            // For "Select ano, big_title From tong" the text from index 7, just past "Select ", up
            // to " From" is "ano, big_title", so n is 2; sql must contain " From" after the select
            // list.
            List<string[]> l = new List<string[]>();
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                string[] r = new string[n];
                // A database null reads as DBNull, whose ToString is the empty string, so null
                // columns come back as "".
                for (int i = 0; i < r.Length; i++) r[i] = dr[i].ToString();
                l.Add(r);
            }
            dr.Close();
            return l;
        }

        protected static void exec(OleDbConnection c, string sql, params object[] values)
        {
            OleDbCommand cmd = new OleDbCommand(sql, c);
            foreach (object v in values) cmd.Parameters.AddWithValue("?", v);
            cmd.ExecuteNonQuery();
        }
    }
}
