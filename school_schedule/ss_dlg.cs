// Plain layout shared by the dialogs of 019 whose layouts are missing, and the images it reads from files.
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    internal static class ss_dlg
    {
        // rows: a label text then its control, in turn; returns the OK button (DialogResult OK).
        internal static Button Lay(Form f, string title, string ok, string cancel, params object[] rows)
        {
            f.Text = title;
            f.FormBorderStyle = FormBorderStyle.FixedDialog;
            f.MaximizeBox = f.MinimizeBox = f.ShowInTaskbar = false;
            f.StartPosition = FormStartPosition.CenterParent;
            int y = 10;
            for (int i = 0; i + 1 < rows.Length; i += 2)
            {
                Control c = (Control)rows[i + 1];
                f.Controls.Add(new Label { Text = (string)rows[i], Location = new Point(10, y + 3), Size = new Size(110, 20) });
                c.Location = new Point(125, y);
                c.Width = 220;
                f.Controls.Add(c);
                y += c.Height + 6;
            }
            Button b = new Button { Text = ok, DialogResult = DialogResult.OK, Location = new Point(185, y + 4), Size = new Size(75, 26) };
            f.Controls.Add(b);
            f.AcceptButton = b;
            if (cancel != null)
            {
                Button c = new Button { Text = cancel, DialogResult = DialogResult.Cancel, Location = new Point(268, y + 4), Size = new Size(75, 26) };
                f.Controls.Add(c);
                f.CancelButton = c;
            }
            f.ClientSize = new Size(355, y + 40);
            return b;
        }

        // The image files are missing: a blank stands in; "\" paths are opened as "/" (GDI+ on Mono takes the name as it is).
        internal static Image img(string file)
        {
            file = file.Replace('\\', '/');
            return File.Exists(file) ? Image.FromFile(file) : new Bitmap(16, 16);
        }

        internal static Icon ico(string file)
        {
            return File.Exists(file) ? new Icon(file) : null;
        }

        internal static void Say(Form f, string text)
        {
            kjuclass.Form1 k = new kjuclass.Form1(1, true, text, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.가운데_정렬)
            {
                kju_image_view = true,
                kju_image = kjuclass.Form1.image_selection.삭제_,
                kju_Parent_location = f.Location,
                kju_Parent_size = f.Size
            };
            k.ShowDialog();
            k.Dispose();
        }
    }
}
