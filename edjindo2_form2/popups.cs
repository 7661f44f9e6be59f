// The 창체 editor's popups: the Excel export choice and the per-activity hours window.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.edjindo2_form2
{
    /// <summary>Asks whether the export keeps the areas apart and runs it through the owner (save_excel_popup); OK when the file was made.</summary>
    public class pop_excelall : Form
    {
        readonly RadioButton yuyuk = new RadioButton { Text = "영역별로", Checked = true, AutoSize = true, Location = new Point(20, 15) };
        readonly RadioButton all = new RadioButton { Text = "창체 전체로", AutoSize = true, Location = new Point(130, 15) };

        public pop_excelall(string ayear)
        {
            Text = "창체 진도표 엑셀로 저장하기";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(260, 90);
            Button ok = new Button { Text = "저장", Location = new Point(50, 50) };
            Button cancel = new Button { Text = "취소", Location = new Point(140, 50), DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) =>
            {
                // The export needs Excel's ACE provider, an outside host.
                try { ((edjindo)Owner).save_excel_popup(yuyuk.Checked); DialogResult = DialogResult.OK; }
                catch (Exception ex) { MessageBox.Show(ex.Message); DialogResult = DialogResult.Cancel; }
            };
            Controls.AddRange(new Control[] { yuyuk, all, ok, cancel });
            CancelButton = cancel;
        }
    }

    // The per-activity hours window: the editor keeps a field of it but no code of this part opens it.
    public class pop_haldong_sisuform : Form
    {
    }
}
