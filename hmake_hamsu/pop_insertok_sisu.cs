/*
 * Modal confirmation dialog that asks whether to insert a named template into the curriculum. It
 * offers option check boxes whose meaning, captions and layout depend on the Jj selector. The
 * caller sets Db_name, Nae and Jj before showing it. On Load, the title is shortened into the
 * prompt, and the selected load routine reads flags from printhml.ini in the working directory
 * into the controls. The confirm button writes the same flags back through the matching save
 * routine and returns OK; cancel returns No without writing; the preview button opens the Db_name
 * file in a read-only preview form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.hmake_hamsu
{
	/// <summary>
	/// pop_insertok_sisu에 대한 요약 설명입니다.
	/// </summary>
	public class pop_insertok_sisu : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label1;
        private CheckBox checkBox_monthh;
        private CheckBox checkBox_banh;
        private CheckBox checkBox_binweek;
        private CheckBox checkBox_subjvisual;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        /// <summary>
        /// Path of the template file opened by the preview button; its existence is checked before
        /// use.
        /// </summary>
        private string db_name = "";
		/// <summary>
		/// Template title as supplied by the caller; it is only read during Load.
		/// </summary>
		private string nae = "";
		/// <summary>
		/// Shortened title shown in the prompt, derived from nae on Load.
		/// </summary>
		private string nae2 = "";
		/// <summary>
		/// Selects which load/save pair runs. Both dispatchers compare it against the same exact
		/// strings, so a value matching none leaves the designer layout and the ini untouched.
		/// </summary>
		private string jj = "";
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public pop_insertok_sisu()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
        }
        public string Db_name
        {
            get { return db_name; }
            set { db_name = value; }
        }
        /// <summary>
        /// Must be set before ShowDialog, because Load reads it to build the prompt.
        /// </summary>
        public string Nae
        {
            get { return nae; }
            set { nae = value; }
        }
        /// <summary>
        /// Must be set before ShowDialog, because Load uses it to choose the mode and the confirm
        /// button uses it to choose what to save.
        /// </summary>
        public string Jj
        {
            get { return jj; }
            set { jj = value; }
        }

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.

		/// </summary>
		private void InitializeComponent()
		{
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox_monthh = new System.Windows.Forms.CheckBox();
            this.checkBox_banh = new System.Windows.Forms.CheckBox();
            this.checkBox_binweek = new System.Windows.Forms.CheckBox();
            this.checkBox_subjvisual = new System.Windows.Forms.CheckBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button3.Location = new System.Drawing.Point(428, 88);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(64, 24);
            this.button3.TabIndex = 7;
            this.button3.Text = "양식보기";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Location = new System.Drawing.Point(358, 88);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(64, 24);
            this.button2.TabIndex = 6;
            this.button2.Text = "취 소";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(258, 88);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(94, 24);
            this.button1.TabIndex = 5;
            this.button1.Text = "예";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.ForeColor = System.Drawing.Color.MediumBlue;
            this.label1.Location = new System.Drawing.Point(18, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(248, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "◈ 양식을 교육과정에 삽입하시겠습니까?";
            // 
            // checkBox_monthh
            // 
            this.checkBox_monthh.AutoSize = true;
            this.checkBox_monthh.Location = new System.Drawing.Point(158, 52);
            this.checkBox_monthh.Margin = new System.Windows.Forms.Padding(0);
            this.checkBox_monthh.Name = "checkBox_monthh";
            this.checkBox_monthh.Size = new System.Drawing.Size(96, 16);
            this.checkBox_monthh.TabIndex = 49;
            this.checkBox_monthh.Text = "월간행사표시";
            this.checkBox_monthh.UseVisualStyleBackColor = true;
            // 
            // checkBox_banh
            // 
            this.checkBox_banh.AutoSize = true;
            this.checkBox_banh.Location = new System.Drawing.Point(263, 52);
            this.checkBox_banh.Margin = new System.Windows.Forms.Padding(0);
            this.checkBox_banh.Name = "checkBox_banh";
            this.checkBox_banh.Size = new System.Drawing.Size(96, 16);
            this.checkBox_banh.TabIndex = 48;
            this.checkBox_banh.Text = "반별행사표시";
            this.checkBox_banh.UseVisualStyleBackColor = true;
            // 
            // checkBox_binweek
            // 
            this.checkBox_binweek.AutoSize = true;
            this.checkBox_binweek.Location = new System.Drawing.Point(68, 52);
            this.checkBox_binweek.Margin = new System.Windows.Forms.Padding(0);
            this.checkBox_binweek.Name = "checkBox_binweek";
            this.checkBox_binweek.Size = new System.Drawing.Size(72, 16);
            this.checkBox_binweek.TabIndex = 47;
            this.checkBox_binweek.Text = "방학표시";
            this.checkBox_binweek.UseVisualStyleBackColor = true;
            this.checkBox_binweek.Visible = false;
            // 
            // checkBox_subjvisual
            // 
            this.checkBox_subjvisual.AutoSize = true;
            this.checkBox_subjvisual.Location = new System.Drawing.Point(369, 52);
            this.checkBox_subjvisual.Margin = new System.Windows.Forms.Padding(0);
            this.checkBox_subjvisual.Name = "checkBox_subjvisual";
            this.checkBox_subjvisual.Size = new System.Drawing.Size(120, 16);
            this.checkBox_subjvisual.TabIndex = 46;
            this.checkBox_subjvisual.Text = "행사적용과목표시";
            this.checkBox_subjvisual.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(283, 51);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(92, 16);
            this.radioButton1.TabIndex = 50;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "radioButton1";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.Visible = false;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(394, 51);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(92, 16);
            this.radioButton2.TabIndex = 51;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "radioButton2";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.Visible = false;
            // 
            // pop_insertok_sisu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(501, 118);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.checkBox_monthh);
            this.Controls.Add(this.checkBox_banh);
            this.Controls.Add(this.checkBox_binweek);
            this.Controls.Add(this.checkBox_subjvisual);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "pop_insertok_sisu";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "알림";
            this.Load += new System.EventHandler(this.pop_insertok_sisu_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Saving happens before DialogResult is set, because assigning DialogResult to a modal
        /// form closes it; the ini therefore reflects the box states at the moment of confirmation.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            save_ini();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Returns No rather than Cancel and writes nothing, so the ini values stay as they were.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            string hdb = db_name;
            preview_open(hdb);
        }

        /// <summary>
        /// Refuses to open a preview when the path does not name an existing file, and shows an
        /// error message instead.
        /// </summary>
        private void preview_open(string hdb)
        {
            string db_file_nm = hdb;
            if (System.IO.File.Exists(db_file_nm) == false)
            {
                show_popup_message("해당 양식의 파일이 존재하지 않아서 미리보기를 할 수 없습니다.", kjuclass.Form1.image_selection.오류);
                return;
            }

            // The preview is opened with Read_only set, shown modally, and disposed once it
            // closes.
            preview_Form preview_form_Gs = new preview_Form();

            preview_form_Gs.Db_pathname = db_file_nm;
            preview_form_Gs.Read_only = true;

            preview_form_Gs.ShowDialog();
            preview_form_Gs.Dispose();
        }

        /// <summary>
        /// Shows a modal message box built from kjuclass.Form1, passing it this dialog's location
        /// and size, then disposes it after it closes.
        /// </summary>
        private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
        {
            kjuclass.Form1 fm2 = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.가운데);
            fm2.kju_margin_x = 20;
            fm2.kju_image_view = true;
            fm2.kju_image_size = new Size(40, 40);
            fm2.kju_image = icon;
            fm2.kju_Parent_location = this.Location;
            fm2.kju_Parent_size = this.Size;
            fm2.kju_X_move = -10;


            fm2.ShowDialog();

            fm2.Dispose();
        }

        /// <summary>
        /// Hides the four check boxes so each mode can re-show only the ones it uses; the radio
        /// buttons are already hidden by the designer.
        /// </summary>
        private void noview_checkbox()
        {
            checkBox_monthh.Visible = checkBox_subjvisual.Visible = checkBox_binweek.Visible = checkBox_banh.Visible = false;
        }

        private void pop_insertok_sisu_Load(object sender, EventArgs e)
        {
            // The length test uses the trimmed title, but the cut takes the first 19 characters of
            // the untrimmed nae, trims trailing whitespace (an empty char array means whitespace)
            // and appends "...". A 25-character title becomes at most 19 characters plus "...",
            // while a 20-character title is shown whole.
            nae2 = nae.Trim();
            if (nae2.Length > 20)
            {
                nae2 = nae.Substring(0, 19).TrimEnd(new char[] { }) + "...";
            }

            label1.Text = "《 " + nae2 + " 》양식을 교육과정에 삽입할까요?";
            // Runs after the label is set. The chosen mode may relabel, show and move controls,
            // and it needs Jj, which the caller sets only after the constructor has run.
            load_ini();
        }

        /// <summary>
        /// An empty Jj is the default mode; each branch here has a matching branch in save_ini.
        /// </summary>
        private void load_ini()
        {
            if (jj == "")
            {
                load_ini_sisu();
            }
            else if (jj == "1")
            {
                load_1();
            }
            else if (jj == "1a")
            {
                load_1a();
            }
            else if (jj == "2")
            {
                load_2();
            }
            else if (jj == "3")
            {
                load_3();
            }
            else if (jj == "4")
            {
                load_4();
            }
            else if (jj == "5")
            {
                load_5();
            }
        }

        private void save_ini()
        {
            if (jj == "")
            {
                save_ini_sisu();
            }
            else if (jj == "1")
            {
                save_1();
            }
            else if (jj == "1a")
            {
                save_1a();
            }
            else if (jj == "2")
            {
                save_2();
            }
            else if (jj == "3")
            {
                save_3();
            }
            else if (jj == "4")
            {
                save_4();
            }
            else if (jj == "5")
            {
                save_5();
            }
        }

        /// <summary>
        /// Flags live in one string under printform/bangex: character 1 for subjvisual, 2 for banh,
        /// 3 for monthh; character 0 is ignored. Boxes are cleared first, so any flag not read
        /// stays off. A string that is too short throws inside the try, and the exception is
        /// swallowed after the flags already read have been applied; for "01" only subjvisual is
        /// set.
        /// </summary>
        private void load_ini_sisu()
        {
            checkBox_monthh.Checked = checkBox_subjvisual.Checked = checkBox_banh.Checked = checkBox_binweek.Checked = false;

            string value = inicls.IniControl.getIni(".\\printhml.ini", "printform", "bangex");
            try
            {
                if (value[1].ToString() == "1")
                {
                    checkBox_subjvisual.Checked = true;
                }
                if (value[2].ToString() == "1")
                {
                    checkBox_banh.Checked = true;
                }
                if (value[3].ToString() == "1")
                {
                    checkBox_monthh.Checked = true;
                }
            }
            catch
            {

            }
        }

        private void save_ini_sisu()
        {
            // Builds a four-character string in the layout that load_ini_sisu reads, with a
            // leading "0" filler. With subjvisual and monthh checked and banh clear, the result is
            // "0101".
            string value = "0";
            if (checkBox_subjvisual.Checked == true)
            {
                value += "1";
            }
            else
            {
                value += "0";
            }
            if (checkBox_banh.Checked == true)
            {
                value += "1";
            }
            else
            {
                value += "0";
            }
            if (checkBox_monthh.Checked == true)
            {
                value += "1";
            }
            else
            {
                value += "0";
            }

            inicls.IniControl.setIni(".\\printhml.ini", "printform", "bangex", value);
        }

        /// <summary>
        /// Mode 1 reuses three boxes under new captions for the keys nusisu, danjujae and daejujae
        /// in the set section; only the exact value "1" checks a box.
        /// </summary>
        private void load_1()
        {
            noview_checkbox();

            checkBox_monthh.Visible = true;
            checkBox_monthh.Text = "시수누계 표시";
            checkBox_banh.Visible = true;
            checkBox_banh.Text = "주제어 표시";
            checkBox_subjvisual.Visible = true;
            checkBox_subjvisual.Text = "주제통합-대주제표시";

            // Moves subjvisual 13 pixels left, from X 369 to 356. The shift is relative to the
            // current position, so it relies on running once per form instance.
            Point location = checkBox_subjvisual.Location;
            checkBox_subjvisual.Location = new Point(location.X - 13, location.Y);

            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "nusisu") == "1")
            {
                checkBox_monthh.Checked = true;
            }
            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "danjujae") == "1")
            {
                checkBox_banh.Checked = true;
            }
            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "daejujae") == "1")
            {
                checkBox_subjvisual.Checked = true;
            }
        }

        /// <summary>
        /// Writes each key separately as "1" or "0", mirroring load_1.
        /// </summary>
        private void save_1()
        {
            string value = "0";
            if (checkBox_monthh.Checked == true)
            {
                value = "1";
            }
            inicls.IniControl.setIni(".\\printhml.ini", "set", "nusisu", value);

            value = "0";
            if (checkBox_banh.Checked == true)
            {
                value = "1";
            }
            inicls.IniControl.setIni(".\\printhml.ini", "set", "danjujae", value);

            value = "0";
            if (checkBox_subjvisual.Checked == true)
            {
                value = "1";
            }
            inicls.IniControl.setIni(".\\printhml.ini", "set", "daejujae", value);
        }

        /// <summary>
        /// Uses the same keys as load_1, but only subjvisual is made visible. monthh and banh are
        /// recaptioned and set from the ini while staying hidden, so save_1a writes their loaded
        /// states back as they were.
        /// </summary>
        private void load_1a()
        {
            noview_checkbox();

            checkBox_monthh.Text = "시수누계 표시";
            checkBox_banh.Text = "주제어 표시";
            checkBox_subjvisual.Visible = true;
            checkBox_subjvisual.Text = "주제통합-대주제표시";

            Point location = checkBox_subjvisual.Location;
            checkBox_subjvisual.Location = new Point(location.X - 13, location.Y);


            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "nusisu") == "1")
            {
                checkBox_monthh.Checked = true;
            }
            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "danjujae") == "1")
            {
                checkBox_banh.Checked = true;
            }
            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "daejujae") == "1")
            {
                checkBox_subjvisual.Checked = true;
            }
        }

        private void save_1a()
        {
            string value = "0";
            if (checkBox_monthh.Checked == true)
            {
                value = "1";
            }
            inicls.IniControl.setIni(".\\printhml.ini", "set", "nusisu", value);

            value = "0";
            if (checkBox_banh.Checked == true)
            {
                value = "1";
            }
            inicls.IniControl.setIni(".\\printhml.ini", "set", "danjujae", value);

            value = "0";
            if (checkBox_subjvisual.Checked == true)
            {
                value = "1";
            }
            inicls.IniControl.setIni(".\\printhml.ini", "set", "daejujae", value);
        }

        /// <summary>
        /// Mode 2 chooses between the radio buttons through set/sjweek: "0" selects radioButton2,
        /// and any other returned value selects radioButton1. radioButton1 moves 26 pixels right,
        /// from X 283 to 309.
        /// </summary>
        private void load_2()
        {
            noview_checkbox();

            radioButton1.Visible = radioButton2.Visible = true;
            radioButton1.Text = "주별표시";
            radioButton2.Text = "날짜별표시";

            Point location = radioButton1.Location;
            radioButton1.Location = new Point(location.X + 26, location.Y);

            checkBox_binweek.Visible = true;
            checkBox_binweek.Text = "비고난에 주제어표시";

            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "sjweek") == "0")
            {
                radioButton2.Checked = true;
            }
            else
            {
                radioButton1.Checked = true;
            }

            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "sjbigoj") == "1")
            {
                checkBox_binweek.Checked = true;
            }
            else
            {
                checkBox_binweek.Checked = false;
            }
        }

        /// <summary>
        /// Inverse of load_2: sjweek is "0" only when radioButton2 is checked. The value variable
        /// is then reused for sjbigoj, which both branches assign explicitly.
        /// </summary>
        private void save_2()
        {
            string value = "1";
            if (radioButton2.Checked == true)
            {
                value = "0";
            }
            inicls.IniControl.setIni(".\\printhml.ini", "set", "sjweek", value);

            if (checkBox_binweek.Checked == true)
            {
                value = "1";
            }
            else
            {
                value = "0";
            }
            inicls.IniControl.setIni(".\\printhml.ini", "set", "sjbigoj", value);
        }

        /// <summary>
        /// Mode 3 shows three boxes and shifts them left (banh 263 to 163, subjvisual 369 to 289,
        /// monthh 158 to 58), keeping the designer caption for monthh.
        /// </summary>
        private void load_3()
        {
            noview_checkbox();
            checkBox_subjvisual.Visible = checkBox_banh.Visible = checkBox_monthh.Visible = true;
            checkBox_banh.Text = "창체 영역별표시";
            checkBox_subjvisual.Text = "기초시간표와 달라진 시간 표시";

            Point location = checkBox_banh.Location;
            checkBox_banh.Location = new Point(location.X - 100, location.Y);
            location = checkBox_subjvisual.Location;
            checkBox_subjvisual.Location = new Point(location.X - 80, location.Y);
            location = checkBox_monthh.Location;
            checkBox_monthh.Location = new Point(location.X - 100, location.Y);

            // set/chang is stored inverted: "1" means the box is clear, and any other value checks
            // it.
            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "chang") == "1")
            {
                checkBox_banh.Checked = false;
            }
            else
            {
                checkBox_banh.Checked = true;
            }
            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "difftime") == "1")
            {
                checkBox_subjvisual.Checked = true;
            }
            else
            {
                checkBox_subjvisual.Checked = false;
            }
            // monthh is only set here, never cleared, and it reads printform/monhy rather than the
            // set section.
            if (inicls.IniControl.getIni(".\\printhml.ini", "printform", "monhy") == "1")
            {
                checkBox_monthh.Checked = true;
            }
        }

        /// <summary>
        /// Mirrors load_3: writes "0" to chang when banh is checked and "1" otherwise.
        /// </summary>
        private void save_3()
        {
            string value = "1";
            if (checkBox_banh.Checked == true)
            {
                value = "0";
            }
            inicls.IniControl.setIni(".\\printhml.ini", "set", "chang", value);

            value = "0";
            if (checkBox_subjvisual.Checked == true)
            {
                value = "1";
            }
            inicls.IniControl.setIni(".\\printhml.ini", "set", "difftime", value);

            value = "0";
            if (checkBox_monthh.Checked == true)
            {
                value = "1";
            }
            inicls.IniControl.setIni(".\\printhml.ini", "printform", "monhy", value);
        }

        /// <summary>
        /// Mode 4 uses only checkBox_binweek, bound to printform/monh1; both branches assign
        /// Checked, so the result does not depend on the designer default.
        /// </summary>
        private void load_4()
        {
            noview_checkbox();

            checkBox_binweek.Visible = true;
            checkBox_binweek.Text = "월간행사 표시";

            if (inicls.IniControl.getIni(".\\printhml.ini", "printform", "monh1") == "1")
            {
                checkBox_binweek.Checked = true;
            }
            else
            {
                checkBox_binweek.Checked = false;
            }
        }

        /// <summary>
        /// Stores "1" or "0" under printform/monh1, the key load_4 reads.
        /// </summary>
        private void save_4()
        {
            string value = "0";
            if (checkBox_binweek.Checked == true)
            {
                value = "1";
            }
            inicls.IniControl.setIni(".\\printhml.ini", "printform", "monh1", value);
        }

        /// <summary>
        /// Mode 5 shows only checkBox_binweek, bound to one character of the shared printform/value
        /// string.
        /// </summary>
        private void load_5()
        {
            noview_checkbox();

            checkBox_binweek.Visible = true;
            checkBox_binweek.Text = "누계시수 표시";

            string aa = inicls.IniControl.getIni(".\\printhml.ini", "printform", "value");
            // The fifth character of the shared "value" string holds this flag. Any character
            // other than '0' checks the box. A stored string shorter than five characters
            // leaves it unchecked.
            if (aa.Length < 5 || aa[4] == '0')
            {
                checkBox_binweek.Checked = false;
            }            
            else
            {
                checkBox_binweek.Checked = true;
            }
        }

        /// <summary>
        /// Rewrites only the fifth character of printform/value and copies every other character
        /// unchanged. The loop runs over the stored length, so a string shorter than five
        /// characters is written back without the flag. For "10010" with the box checked, the
        /// result is "10011".
        /// </summary>
        private void save_5()
        {
            string value = "0";
            if (checkBox_binweek.Checked == true)
            {
                value = "1";
            }
            string rr = inicls.IniControl.getIni(".\\printhml.ini", "printform", "value");
            string save = "";

            for (int i = 0; i < rr.Length; i++)
            {
                if (i == 4)
                {
                    save += value;
                }
                else
                {
                    save += rr[i].ToString();
                }
            }
            inicls.IniControl.setIni(".\\printhml.ini", "printform", "value", save);
        }
    }
}
