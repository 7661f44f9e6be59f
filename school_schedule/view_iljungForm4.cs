/*
 * Shows one schedule record and its replies, and lets the viewer post a reply. The caller sets the
 * Ee_ properties before showing the form, and Load then builds the text and the reply list.
 * Replies come either from the server or from the two parallel lists the caller hands in, filtered
 * by this record's number. A posted reply is a new record pointing back through field 14, after
 * which the list is always reloaded from the server. In the 취합 category, cchh_replyForm replaces
 * the text reply. Either kind of reply sets Ee_changed and records the record number in ssj.ini.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    // 글 보기: 일정 한 건(Form1이 가진 레코드 그대로, 필드는 レ 구분)과 그 회신들을 보이고, 회신을 쓴다.
    // 필드: 0 글번호, 1 학교번호, 3 제목, 4 본문, 5 대상, 6 기간, 7 분류, 9 회신기한, 11 글쓴이,
    // 12 첨부(ム 구분, 항목은 이름コ저장이름), 13 담당자, 14 회신이면 원글번호.
    public partial class view_iljungForm4 : Form
    {
        /// <summary>
        /// Ee_nn swaps this array for the split record. Load reads index 13, so the record must
        /// carry at least 14 fields.
        /// </summary>
        private string[] ee_nn = new string[21];
        private string ee_hakyundo = "";
        private string ee_hak_sno = "";
        private string ee_name = "";
        /// <summary>
        /// When true, replies are fetched from the server. When false, they are picked from
        /// Ee_reply_all and Ee_reply_sno.
        /// </summary>
        private bool ee_load_reply = false;
        private List<string> ee_reply_all = new List<string>();
        /// <summary>
        /// Kept parallel to ee_reply_all: entry i is the original-record number of reply i. The
        /// loop runs by this list's count, so ee_reply_all must be at least as long.
        /// </summary>
        private List<string> ee_reply_sno = new List<string>();
        private bool ee_changed = false; //회신을 썼으면 true

        public view_iljungForm4()
        {
            InitializeComponent();
            this.Icon = ss_dlg.ico("si32");
        }

        //------------속성----------------
        public string Ee_nn { set { ee_nn = value.Split('レ'); } }
        public string Ee_hakyundo { set { ee_hakyundo = value; } }
        public string Ee_hak_sno { set { ee_hak_sno = value; } }
        public string Ee_name { set { ee_name = value; } }
        public bool Ee_load_reply { set { ee_load_reply = value; } }
        public List<string> Ee_reply_all { set { ee_reply_all = value; } }
        public List<string> Ee_reply_sno { set { ee_reply_sno = value; } }
        public bool Ee_changed { get { return ee_changed; } }

        private void view_iljungForm4_Load(object sender, EventArgs e)
        {
            this.Text = "[" + ee_nn[7] + "] " + ee_nn[3];
            string chumbu = "";
            foreach (string a in ee_nn[12].Split('ム'))
            {
                // Each attachment is name コ stored name, and only the name is shown. For example,
                // "a.hwpコx1ムb.pdfコx2" becomes "a.hwp  b.pdf  ".
                if (a != "") chumbu += a.Split('コ')[0] + "  ";
            }
            textBox_nae.Text = "제목: " + ee_nn[3] + "\r\n분류: " + ee_nn[7] + "\r\n기간: " + ee_nn[6] +
                "\r\n대상: " + ee_nn[5] + "\r\n글쓴이: " + ee_nn[11] + "\r\n담당자: " + ee_nn[13] +
                "\r\n회신기한: " + ee_nn[9] + "\r\n첨부: " + chumbu + "\r\n\r\n" + ee_nn[4];
            // 취합은 표에 회신한다
            bool cchh = ee_nn[7] == "취합";
            button_cchh.Visible = cchh;
            // A 취합 record gets its replies through the table form, so the free-text reply box and
            // button are hidden.
            textBox_reply.Visible = button_reply.Visible = !cchh;
            load_reply();
        }

        //이 글의 회신 목록
        private void load_reply()
        {
            List<string> rr = new List<string>();
            if (ee_load_reply)
            {
                web_hamsu_ss.Form1 wf1 = new web_hamsu_ss.Form1(1);
                // The server's answer holds one reply record per ヲ-separated piece.
                rr.AddRange(wf1.ss_select_reply_allnae(ee_nn[0], ee_nn[1]).Split('ヲ'));
                wf1.Dispose();
            }
            else
            {
                for (int ii = 0; ii < ee_reply_sno.Count; ii++)
                {
                    if (ee_reply_sno[ii] == ee_nn[0]) rr.Add(ee_reply_all[ii]);
                }
            }
            listBox_reply.Items.Clear();
            foreach (string a in rr)
            {
                string[] r = a.Split('レ');
                // Pieces with fewer than 21 fields, such as the empty piece from an empty answer,
                // are skipped. Each reply is listed as writer : body.
                if (r.Length < 21) continue;
                listBox_reply.Items.Add(r[11] + " : " + r[4]);
            }
        }

        //회신 쓰기: 원글번호를 14번 필드에 둔 글로 올린다
        private void button_reply_Click(object sender, EventArgs e)
        {
            if (textBox_reply.Text.Trim() == "") return;
            string[] rr = new string[21];
            // Every field starts as "", so the join gives 21 fields with only the ones set below
            // filled in.
            for (int ii = 0; ii < rr.Length; ii++) rr[ii] = "";
            rr[1] = ee_nn[1];
            rr[4] = textBox_reply.Text.Trim();
            rr[7] = ee_nn[7];
            rr[11] = ee_name;
            rr[14] = ee_nn[0];
            rr[16] = ee_hakyundo;
            web_hamsu_ss.Form1 wf1 = new web_hamsu_ss.Form1(1);
            string ok = wf1.ss_insert_iljung_webdb(string.Join("レ", rr));
            wf1.Dispose();
            // An empty answer from the insert is taken as failure, and the box keeps its text.
            if (ok == "")
            {
                ss_dlg.Say(this, "회신을 올리는 데 실패했습니다.");
                return;
            }
            replied();
            textBox_reply.Text = "";
            // From now on the list comes from the server, so the new reply shows even when the
            // list first came from the caller.
            ee_load_reply = true;
            load_reply();
        }

        //취합 회신: 취합 양식에 내 행을 채운다(글쓴이는 모인 표를 보고 저장, 인쇄)
        private void button_cchh_Click(object sender, EventArgs e)
        {
            cchh_replyForm cf = new cchh_replyForm();
            cf.Ee_haksno = ee_hak_sno;
            cf.Ee_dbsno = ee_nn[0];
            cf.Ee_yundo = ee_hakyundo;
            cf.Ee_name = ee_name;
            cf.Ee_cchh_jj = "1";
            cf.Ee_cchh_filename = ee_nn[3];
            // When the viewer wrote the record, Ee_dbsno2 also gets its number.
            if (ee_nn[11] == ee_name) cf.Ee_dbsno2 = ee_nn[0];
            if (cf.ShowDialog() == DialogResult.OK) replied();
            cf.Dispose();
        }

        //Form1은 replysno가 이 글이면 완료처리를 묻는다
        private void replied()
        {
            ee_changed = true;
            // The ini path is relative to the working directory.
            inicls.IniControl.setIni(".\\ssj.ini", "ssset", "replysno", ee_nn[0]);
        }
    }
}
