// The editor's dialogs and document windows, called from 015, 003, 017 and 018.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.hmake_hamsu
{
    // A dialog: fields top down, buttons at the bottom right.
    public class pop_base : Form
    {
        /// <summary>
        /// Fields stack top to bottom with no wrapping; the padding leaves room for the 400-pixel
        /// width that add gives each control.
        /// </summary>
        protected FlowLayoutPanel box = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, Padding = new Padding(10) };
        FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };

        public pop_base()
        {
            // box is added before buttons, so buttons, being later in the collection, is docked
            // first and claims the bottom strip, and the Fill panel then takes what is left.
            Controls.Add(box);
            Controls.Add(buttons);
            Text = "알림";
            ClientSize = new Size(440, 180);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        protected Label add_label(string text)
        {
            Label l = new Label { Text = text, AutoSize = true, ForeColor = Color.MediumBlue };
            box.Controls.Add(l);
            return l;
        }

        protected T add<T>(string label, T c) where T : Control
        {
            // An empty label adds the control with no caption above it.
            if (label != "") add_label(label);
            c.Width = 400;
            box.Controls.Add(c);
            return c;
        }

        protected Button add_button(string text, DialogResult r)
        {
            // The button panel flows right to left, so the first button added ends up rightmost. A
            // None result keeps the dialog open when the button is clicked.
            Button b = new Button { Text = text, DialogResult = r, AutoSize = true };
            buttons.Controls.Add(b);
            // OK answers the Enter key and Cancel answers Esc.
            if (r == DialogResult.OK) AcceptButton = b;
            if (r == DialogResult.Cancel) CancelButton = b;
            return b;
        }

        protected void preview(string file)
        {
            // Opens the file modally and read-only, and disposes the window once it closes.
            preview_Form f = new preview_Form { Db_pathname = file, Read_only = true };
            f.ShowDialog();
            f.Dispose();
        }

        // A document's text, a line a paragraph (HML) or the file as it is.
        internal static string doc_text(string file)
        {
            // Backslash paths are changed to the platform separator. A file that does not exist
            // gives "".
            file = file.Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(file)) return "";
            string s = File.ReadAllText(file);
            try
            {
                XmlDocument d = new XmlDocument();
                d.LoadXml(s);
                // Each P element becomes one line, joined from the inner text of its TEXT/CHAR
                // children; empty lines are dropped. Paragraphs "가", "" and "나" give "가\r\n나".
                return string.Join("\r\n", d.SelectNodes("//P").Cast<XmlNode>().Select(p => string.Concat(p.SelectNodes("TEXT/CHAR").Cast<XmlNode>().Select(c => c.InnerText))).Where(l => l != ""));
            }
            catch (XmlException) { return s; }
        }
    }

    // 양식 삽입 확인
    public class pop_insertok : pop_base
    {
        public string Nae { get; set; } = "";
        public string Db_name { get; set; } = "";

        public pop_insertok()
        {
            Label l = add_label("");
            // The label is filled at Load, so Nae must be set before ShowDialog. With
            // right-to-left flow, the buttons read 예, 취 소, 양식보기 from left to right.
            Load += (s, e) => l.Text = "《 " + Nae + " 》양식을 교육과정에 삽입할까요?";
            add_button("양식보기", DialogResult.None).Click += (s, e) => preview(Db_name);
            add_button("취 소", DialogResult.Cancel);
            add_button("예", DialogResult.OK);
        }
    }

    public class pop_insertok_bum : pop_insertok
    {
        public string Jj { get; set; } = "";
    }

    // The settings dialog of pop_insertok_sisu, by Jj; 017 leaves Jj at "2", the progress-table options.
    public class pop_insertok_sj : pop_insertok_sisu
    {
        public bool Ee_hmlp { get; set; }
        /// <summary>
        /// Jj is set here, so it is already "2" before the caller sets any other property.
        /// </summary>
        public pop_insertok_sj() { Jj = "2"; }
    }

    // 지도계획: the topic to insert.
    public class pop_insertok_juj : pop_base
    {
        TextBox topic;
        public string Db_name { get; set; } = "";
        /// <summary>
        /// Read live from the text box, so it holds whatever was typed when the dialog closed.
        /// </summary>
        public string Nae { get { return topic.Text; } }

        public pop_insertok_juj()
        {
            topic = add("지도계획의 주제를 입력하세요.", new TextBox());
            add_button("양식보기", DialogResult.None).Click += (s, e) => preview(Db_name);
            add_button("취 소", DialogResult.Cancel);
            add_button("예", DialogResult.OK);
        }
    }

    // The inserted standard forms (yidレnameレ...) to update (OK) or delete (Yes).
    public class pop_update_select : pop_base
    {
        CheckedListBox list;
        CheckBox pre;
        List<string> ylist = new List<string>();
        public List<string> Ylist { set { ylist = value; } }
        /// <summary>
        /// Checked indices map straight back to ylist, which depends on the list rows having been
        /// added in ylist order.
        /// </summary>
        public List<string> Ylist_done { get { return list.CheckedIndices.Cast<int>().Select(i => ylist[i]).ToList(); } }
        public bool Ee_edit_preyangsic { get { return pre.Checked; } }

        public pop_update_select()
        {
            ClientSize = new Size(440, 360);
            list = add("업데이트할 양식을 선택하세요.", new CheckedListBox { Height = 220, CheckOnClick = true });
            pre = add("", new CheckBox { Text = "지금 양식의 글자·문단 모양 유지" });
            // Each entry must contain a 'レ'; its second part is shown, and every row starts
            // checked.
            Load += (s, e) => { foreach (string y in ylist) list.Items.Add(y.Split('レ')[1], true); };
            add_button("취 소", DialogResult.Cancel);
            // The caller tells the two actions apart by the result: Yes means delete and OK means
            // update.
            add_button("삭제", DialogResult.Yes);
            add_button("업데이트", DialogResult.OK);
        }
    }

    // A bookmark name: kindレtitleレmemo (kind 1, 2, 3 colour the row).
    public class pop_bookmarknae : pop_base
    {
        ComboBox kind;
        TextBox title, memo;
        public List<string> Bmarklist { get; set; } = new List<string>();
        public string Nae_com { get; set; } = "";
        /// <summary>
        /// Any 'レ' in the title or memo is removed, so splitting the name always gives back exactly
        /// three parts.
        /// </summary>
        public string Nae { get { return kind.Text + "レ" + title.Text.Replace("レ", "") + "レ" + memo.Text.Replace("レ", ""); } }

        public pop_bookmarknae()
        {
            Text = "바로가기";
            ClientSize = new Size(440, 220);
            kind = add("색", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            kind.Items.AddRange(new object[] { "1", "2", "3" });
            title = add("이름", new TextBox());
            memo = add("메모", new TextBox());
            Load += (s, e) =>
            {
                // With no existing name, the default is kind 1, the trimmed clipboard text as the
                // title (line breaks turned into spaces and 'レ' removed), and an empty memo.
                string[] p = (Nae_com != "" ? Nae_com : "1レ" + Clipboard.GetText().Trim().Replace("\r\n", " ").Replace("レ", "") + "レ").Split('レ');
                kind.SelectedItem = p[0];
                // A kind outside 1 to 3 falls back to the first item.
                if (kind.SelectedIndex < 0) kind.SelectedIndex = 0;
                // Only the first 30 characters of the title are kept.
                title.Text = p.Length > 1 ? new string(p[1].Take(30).ToArray()) : "";
                memo.Text = p.Length > 2 ? p[2] : "";
            };
            add_button("취 소", DialogResult.Cancel);
            add_button("확 인", DialogResult.OK).Click += (s, e) =>
            {
                // Setting None keeps the dialog open. This happens when the title is blank, or
                // when the new name already belongs to another bookmark in Bmarklist; keeping the
                // unchanged name is allowed.
                if (title.Text.Trim() == "" || (Nae != Nae_com && Bmarklist.Contains(Nae))) DialogResult = DialogResult.None;
            };
        }
    }

    // A shared or user form's title, writer, subject and keyword.
    public class pop_gyangsiccs : pop_base
    {
        TextBox title, who, subject, keyword;
        /// <summary>
        /// Write-only: it seeds the title box, and the edited title is read back through Nae,
        /// trimmed.
        /// </summary>
        public string Nae_com { set { title.Text = value; } }
        public string Nae { get { return title.Text.Trim(); } }
        public string Nae2 { get { return who.Text; } set { who.Text = value; } }
        public string Nae3 { get { return subject.Text; } set { subject.Text = value; } }
        public string Keyword { get { return keyword.Text; } set { keyword.Text = value; } }
        public string Preview_filename { get; set; } = "";
        public bool Newfile { get; set; }
        public string Yid_com { get; set; } = "";
        public bool Editmode { get; set; }

        public pop_gyangsiccs()
        {
            Text = "공유양식";
            ClientSize = new Size(440, 300);
            title = add("제목", new TextBox());
            who = add("작성자", new TextBox());
            subject = add("과목", new TextBox());
            keyword = add("검색어", new TextBox());
            add_button("양식보기", DialogResult.None).Click += (s, e) => preview(Preview_filename);
            add_button("취 소", DialogResult.Cancel);
            add_button("확 인", DialogResult.OK).Click += (s, e) =>
            {
                // For a new form, the folder and an empty file are created, so the path exists
                // once OK has been pressed.
                if (Newfile && Preview_filename != "" && !File.Exists(Preview_filename))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Preview_filename)));
                    File.WriteAllText(Preview_filename, "");
                }
            };
        }
    }

    // 출력 환경 설정: the printhml.ini [set] switches the print dialogs read.
    public class pop_set_update : pop_base
    {
        /// <summary>
        /// Each pair is an ini key and its checkbox label; the checkboxes are built in the same
        /// order, so c[i] belongs to keys[i].
        /// </summary>
        static readonly string[][] keys = { new[] { "nusisu", "시수누계 표시" }, new[] { "danjujae", "주제어 표시" }, new[] { "daejujae", "주제통합-대주제표시" }, new[] { "sjbigoj", "비고난에 주제어표시" } };

        public pop_set_update()
        {
            Text = "출력 환경 설정";
            ClientSize = new Size(440, 200);
            // A box is ticked only when its key holds exactly "1".
            CheckBox[] c = keys.Select(k => add("", new CheckBox { Text = k[1], Checked = IniControl.getIni(".\\printhml.ini", "set", k[0]) == "1" })).ToArray();
            add_button("취 소", DialogResult.Cancel);
            add_button("확 인", DialogResult.OK).Click += (s, e) =>
            {
                // Values are written only on OK; Cancel leaves printhml.ini untouched.
                for (int i = 0; i < keys.Length; i++) IniControl.setIni(".\\printhml.ini", "set", keys[i][0], c[i].Checked ? "1" : "0");
            };
        }
    }

    // A form document: shown, its title editable in Editmode, saved unless Read_only.
    public class preview_Form : Form
    {
        /// <summary>
        /// Stays hidden; it only opens and saves the file, while the visible text comes from
        /// doc_text.
        /// </summary>
        protected AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl1 = new AxHWPCONTROLLib.AxHwpCtrl { Visible = false };
        TextBox title = new TextBox { Dock = DockStyle.Top, ReadOnly = true };
        TextBox nae = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
        Button save = new Button { Text = "저장", Dock = DockStyle.Bottom };
        public string Db_pathname { get; set; } = "";
        public bool Read_only { get; set; }
        public bool Editmode { get; set; }
        public bool Editmode_gibon { get; set; }
        public string Title { set { title.Text = value; } }
        public string Title_done { get { return title.Text.Trim(); } }

        public preview_Form()
        {
            Text = "양식보기";
            ClientSize = new Size(700, 800);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(nae);
            Controls.Add(title);
            Controls.Add(save);
            Controls.Add(axHwpCtrl1);
            // Saves through the hidden control and closes the window with OK.
            save.Click += (s, e) => { axHwpCtrl1.Save(); DialogResult = DialogResult.OK; };
            // Db_pathname, Read_only and Editmode are read only here, so they must be set before
            // the form is shown.
            Load += (s, e) =>
            {
                title.ReadOnly = !Editmode;
                save.Visible = !Read_only;
                axHwpCtrl1.RegisterModule("FilePathCheckDLL", "FilePathCheckerModuleExample_sm");
                axHwpCtrl1.Open(Db_pathname);
                nae.Text = pop_base.doc_text(Db_pathname);
            };
        }
    }

    // The single-form editor; also the list of the catalogue's forms for 003.
    public class Form2 : preview_Form
    {
        public Form2() { }
        public Form2(int a) { }
        public string Open_filename { set { Db_pathname = value; } }
        public string Yname { set { Title = value; } }
        public bool Oneedit { get; set; }
        public string Pjj_come { get; set; } = "";

        /// <summary>The cloud-exchanged forms of hdb.mdb: [0] their files hdb\fname, [1] their names.</summary>
        public List<string>[] get_yfilelist(OleDbConnection Conn)
        {
            List<string>[] r = { new List<string>(), new List<string>() };
            OleDbCommand comm = new OleDbCommand("Select fname, yname From hdb Where ve = '1' and fname <> '' order by sun, yname", Conn);
            OleDbDataReader reader = comm.ExecuteReader();
            while (reader.Read())
            {
                // A relative path under hdb, built from the stored file name.
                r[0].Add("hdb\\" + reader[0].ToString());
                r[1].Add(reader[1].ToString());
            }
            reader.Close();
            return r;
        }
    }

    // A preview of the file path.
    public class Form3 : preview_Form
    {
        public Form3(string path)
        {
            Db_pathname = path;
            Read_only = true;
        }
    }

    // 공유양식 검색: the forms shared on the web (hdbu/); a pick is downloaded to hdbu\ and sent as "2<id>レ<title>".
    public class Form_webgong : pop_base
    {
        public delegate void FormSendDataHandler(string arg);
        public event FormSendDataHandler FormSendEvent;
        ListBox list;
        public List<string> Hdbu_yid_list { get; set; } = new List<string>();
        public string Nae { get; set; } = "";

        public Form_webgong()
        {
            Text = "공유양식 검색";
            ClientSize = new Size(440, 400);
            list = add("삽입할 공유양식을 선택하세요.", new ListBox { Height = 300 });
            add_button("닫 기", DialogResult.Cancel);
            add_button("삽 입", DialogResult.None).Click += (s, e) => take();
            Load += (s, e) => load_db_pre();
            // "9" tells the listener that the window has closed, whichever way it was closed.
            FormClosed += (s, e) => FormSendEvent?.Invoke("9");
        }

        public void load_db_pre()
        {
            list.Items.Clear();
            // The shared forms are uploaded to and downloaded from the data store: listed from there ("nameヲtime").
            foreach (string f in new dravalio.web_hamsu_ss.popup_load_filenamelist_from_web("load_file_time_fromdata3", "hdbu/").run().webfile_time)
                if (f != "ロ" && f.Split('ヲ')[0] != "") list.Items.Add(f.Split('ヲ')[0]);
        }

        void take()
        {
            // With nothing selected, nothing happens and no event is sent.
            if (list.SelectedItem == null) return;
            string id = list.SelectedItem.ToString();
            // A failed download returns before any copy or event.
            if (!new dravalio.web_hamsu.Form1(1).down_file_fromdata("hdbu/", "webdown\\", id, id, true, Form1.hakgyo_key(), "자료를 내려받고 있습니다.")) return;
            // The download is copied to hdbu as "idレid", overwriting any earlier copy, so
            // load_yangsic_g3 lists it with the id as both id and title.
            File.Copy("webdown\\" + id, "hdbu\\" + id + "レ" + id, true);
            // "1" is sent first, then "2" followed by the new file's name.
            FormSendEvent?.Invoke("1");
            FormSendEvent?.Invoke("2" + id + "レ" + id);
        }
    }
}
