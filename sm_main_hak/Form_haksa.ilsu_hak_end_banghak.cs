// Form_haksa's members: class days per grade, the days after the closing day, the no-winter-vacation mark.
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace sm_main_hak
{
    public sealed partial class Form_haksa
    {
        /// <summary>An image file, or a blank one when the file is missing.</summary>
        static Image img(string f)
        {
            return dravalio.schoolmaster.school_schedule.ss_dlg.img(f);
        }

        /// <summary>Class days of every grade.</summary>
        private void set_yuil_ilsu1(OleDbConnection Conn)
        {
            for (int g = 1; g <= 6; g++) set_ilsu_hak(Conn, g);
        }

        /// <summary>Class days of the user's grade (the other grades are hidden).</summary>
        private void set_yuil_ilsu2(OleDbConnection Conn)
        {
            int g;
            if (int.TryParse(ayear, out g) && g >= 1 && g <= 6) set_ilsu_hak(Conn, g);
        }

        /// <summary>
        /// Class days of grade g, as 023 counts them: term 1 from the opening day (grade 1: the entrance day) up to the
        /// day before the second term, term 2 from the second term to the closing day (grade 6: the graduation day);
        /// school days of the base calendar less the grade's closure days.
        /// </summary>
        private void set_ilsu_hak(OleDbConnection Conn, int g)
        {
            string[] p1 = search_pililsu1(Conn).Split('.'), p2 = search_pililsu2(Conn).Split('.');
            int n1 = p1.Length < 3 ? 0 : count_ilsu(Conn, g, g == 1 ? p1[2] : p1[0], int.Parse(p1[1]) - 1 + "", "'14', '15', '28'");
            int n2 = p2.Length < 3 ? 0 : count_ilsu(Conn, g, p2[0], g == 6 ? p2[2] : p2[1], "'20', '21', '22', '27', '25', '26'");
            ilsu_labels[0][g - 1].Text = n1.ToString();
            ilsu_labels[1][g - 1].Text = n2.ToString();
            ilsu_labels[2][g - 1].Text = (n1 + n2).ToString();
        }

        private int count_ilsu(OleDbConnection Conn, int g, string from, string to, string codes)
        {
            OleDbCommand cm = new OleDbCommand("Select count(bcolor) From sm_md_haksa Where (bcolor in ('1', '3', '4', '5', '6', " + codes + ")) and (mdno >= ?) and (mdno <= ?)", Conn);
            cm.Parameters.AddWithValue("?", int.Parse(from));
            cm.Parameters.AddWithValue("?", int.Parse(to));
            int n = (int)cm.ExecuteScalar();
            cm = new OleDbCommand("Select count(huno) From huhangsa Where (huha = '3') and (y" + g + " = '1') and (huno >= ?) and (huno <= ?)", Conn);
            cm.Parameters.AddWithValue("?", int.Parse(from));
            cm.Parameters.AddWithValue("?", int.Parse(to));
            return n - (int)cm.ExecuteScalar();
        }

        /// <summary>The vacation after the closing day (label7) and the vacation total.</summary>
        private void set_end_banghak(OleDbConnection Conn)
        {
            bil = label_jong.Text == "" ? 0 : get_bobanghakilsu(Conn);
            label7.Text = bil.ToString();
            label_batotal.Text = (sil + wil + bil + dangiOneCount + dangiTwoCount).ToString();
        }

        /// <summary>Checked when there is no winter vacation before the closing day (its dates stand at the year's last day).</summary>
        private void set_checkbox()
        {
            checkBox_nowinter.Checked = label_wst.Text == "2.28" || label_wst.Text == "2.29";
        }

        private void set_deaan_label_winterbanghak()
        {
            set_checkbox();
        }

        /// <summary>The base hours per weekday of the user's grade (yuiltime), shown on the button that edits them.</summary>
        private void set_yuil_gijusisu_hakyun()
        {
            using (OleDbConnection Conn = new OleDbConnection(ConStr))
            {
                Conn.Open();
                set_yuil_gijusisu_hakyun(Conn);
            }
        }

        private void set_yuil_gijusisu_hakyun(OleDbConnection Conn)
        {
            OleDbCommand cm = new OleDbCommand("Select hakgi, y1, y2, y3, y4, y5, y6 From yuiltime Where ayear = ? order by hakgi", Conn);
            cm.Parameters.AddWithValue("?", ayear);
            OleDbDataReader r = cm.ExecuteReader();
            string t = "요일별로 수업하는 기준시간을 설정할 수 있습니다.";
            while (r.Read())
                t += "\r\n" + r[0] + "학기: " + string.Join(" ", Enumerable.Range(0, 6).Select(i => "월화수목금토"[i] + r[i + 1].ToString()).ToArray());
            r.Close();
            toolTip1.SetToolTip(button1, t);
        }

        /// <summary>Called when the editor is shown; what it judged of temporary closure days is not known, so it does nothing.</summary>
        private void padan_imsihuupil()
        {
        }
    }
}
