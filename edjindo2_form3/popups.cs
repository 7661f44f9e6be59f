// The dialogs of the shared 창체 table settings, on 004's plain dialog base (rows of label and control, then 확인/취소).
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.edjindo2_form3
{
    public class pop_edit_nae_chang : edjindo2_form.pop_plain
    {
        ComboBox cdan, cnae, chal;
        TextBox tpage1, tpage2, tjun, tbigo, tjujae, tsch;
        CheckBox[] ys = new CheckBox[6];
        public pop_edit_nae_chang() : base("진도 수정")
        {
            tpage1 = add("영역", new TextBox());
            cdan = add("학습주제", new ComboBox());
            cnae = add("활동내용", new ComboBox());
            chal = add("활동영역", new ComboBox());
            tjun = add("준비물", new TextBox());
            tbigo = add("비고", new TextBox());
            tjujae = add("주제어", new TextBox());
            tpage2 = add("쪽", new TextBox());
            tsch = add("성취기준", new TextBox());
            FlowLayoutPanel p = add("학년", new FlowLayoutPanel { Height = 26 });
            for (int i = 0; i < 6; i++) p.Controls.Add(ys[i] = new CheckBox { Text = (i + 1) + "학년", AutoSize = true });
            buttons(save);
        }
        public bool Ee_goga { get; set; }
        public string youngyuk { get; set; }
        public string Ee_hakgi { get; set; }
        public string Ee_loginyear { get; set; }
        public int Ee_cidx { get; set; }
        public string Sno2 { get; set; } = "";
        /// <summary>The grades of the row: "2,4", "0" for all of them.</summary>
        public string Ee_year { set { for (int i = 0; i < 6; i++) ys[i].Checked = value == "0" || value.Split(',').Contains((i + 1).ToString()); } }
        public List<string> Ee_dan_list { set { cdan.Items.AddRange(value.ToArray()); } }
        public List<string> Ee_nae_list { set { cnae.Items.AddRange(value.ToArray()); } }
        /// <summary>"areaレactivity" entries; the activities of this table's area are offered.</summary>
        public List<string> Ee_haldong_list { set { chal.Items.AddRange(value.Where(v => v.StartsWith(youngyuk + "レ")).Select(v => v.Split('レ')[1]).ToArray()); } }
        public string page1 { set { tpage1.Text = value; } }
        public string page2 { set { tpage2.Text = value; } }
        public string dan { set { cdan.Text = value; } }
        public string nae { set { cnae.Text = value; } }
        public string Junbimul { set { tjun.Text = value; } }
        public string Bigo { set { tbigo.Text = value; } }
        public string Sp_t { set { tjujae.Text = value; } }
        public string Ee_haldong { set { chal.Text = value; } }
        public string Ee_sch { set { tsch.Text = value; } }

        bool save()
        {
            using (OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=changche_h.mdb"))
            {
                c.Open();
                string set = "sgs = ?, sdan = ?, ssub = ?, sjun = ?, stjun = ?, sp_t = ?, ayoung = ?, sgt = ?, sp3 = ?, y1 = ?, y2 = ?, y3 = ?, y4 = ?, y5 = ?, y6 = ?";
                OleDbCommand u;
                if (Sno2 != "")
                    u = new OleDbCommand("update " + youngyuk + " set " + set + " where sno2 = ?", c);
                else
                {
                    object sp1 = new OleDbCommand("Select max(sp1) From " + youngyuk, c).ExecuteScalar();
                    int n;
                    int.TryParse(sp1 == null ? "" : sp1.ToString(), out n);
                    u = new OleDbCommand("insert into " + youngyuk + " (sp1, y_h, sgs, sdan, ssub, sjun, stjun, sp_t, ayoung, sgt, sp3, y1, y2, y3, y4, y5, y6) values(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", c);
                    u.Parameters.AddWithValue("@sp1", (n + 1).ToString("00000"));
                    u.Parameters.AddWithValue("@y_h", Ee_hakgi);
                }
                foreach (string v in new[] { tpage1.Text, cdan.Text, cnae.Text, tjun.Text, tbigo.Text, tjujae.Text, chal.Text, tpage2.Text, tsch.Text })
                    u.Parameters.AddWithValue("@v", v);
                foreach (CheckBox y in ys)
                    u.Parameters.AddWithValue("@y", y.Checked ? "1" : "0");
                if (Sno2 != "") u.Parameters.AddWithValue("@sno2", int.Parse(Sno2));
                u.ExecuteNonQuery();
            }
            return true;
        }
    }

    /// <summary>The value that 내용 채우기 writes into the selected cells (확인 answers Yes).</summary>
    public class popup_contex_chaugi : edjindo2_form.pop_plain
    {
        TextBox t;
        public string Jpoint { get { return t.Text; } }
        public popup_contex_chaugi() : base("내용 채우기")
        {
            t = add("채울 내용", new TextBox());
            buttons(() => { DialogResult = DialogResult.Yes; return false; });
        }
    }

    /// <summary>The help shown when the help page cannot be opened.</summary>
    public class pop_help_Form1 : edjindo2_form.pop_plain
    {
        public pop_help_Form1() : base("도움말")
        {
            add("", new TextBox { Multiline = true, ReadOnly = true, Height = 120, Text = "학교공유 창체 진도표 설정\r\n\r\n"
                + "· 영역과 학년을 고른 뒤 행추가, 행삭제, 더블클릭(수정)으로 진도를 편집합니다.\r\n"
                + "· 학년 칸을 체크하면 그 학년의 진도표에 들어갑니다.\r\n"
                + "· 저장한 뒤 클라우드에 올리면 학교 전체가 같은 진도표를 내려받습니다." });
            buttons(null);
        }
    }
}
