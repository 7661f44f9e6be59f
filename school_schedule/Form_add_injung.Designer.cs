using System;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    partial class Form_add_injung
    {
        private ComboBox comboBox_bunryu;
        private TextBox textBox_title;
        private TextBox textBox_nae;
        private DateTimePicker dateTimePicker1;
        private DateTimePicker dateTimePicker2;
        private CheckedListBox checkedListBox_daesang;
        private CheckedListBox checkedListBox_damdang;
        private DateTimePicker dateTimePicker_reply;
        private Button button_cchh;
        private Button button_ok;

        private void InitializeComponent()
        {
            comboBox_bunryu = new ComboBox();
            textBox_title = new TextBox();
            textBox_nae = new TextBox { Multiline = true, Height = 70, ScrollBars = ScrollBars.Vertical };
            dateTimePicker1 = new DateTimePicker { Format = DateTimePickerFormat.Short };
            dateTimePicker2 = new DateTimePicker { Format = DateTimePickerFormat.Short };
            checkedListBox_daesang = new CheckedListBox { Height = 80, CheckOnClick = true };
            checkedListBox_damdang = new CheckedListBox { Height = 80, CheckOnClick = true };
            dateTimePicker_reply = new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true };
            button_cchh = new Button { Text = "취합 양식 올리기", Enabled = false, Height = 26 };
            button_ok = ss_dlg.Lay(this, "일정 추가", "확 인", "취 소", "분류", comboBox_bunryu, "제목", textBox_title, "내용", textBox_nae,
                "시작일", dateTimePicker1, "끝날", dateTimePicker2, "대상", checkedListBox_daesang, "담당자", checkedListBox_damdang,
                "회신 기한", dateTimePicker_reply, "취합", button_cchh);
            button_ok.DialogResult = DialogResult.None;
            button_ok.Click += new EventHandler(button_ok_Click);
            button_cchh.Click += new EventHandler(button_cchh_Click);
            comboBox_bunryu.TextChanged += new EventHandler(comboBox_bunryu_TextChanged);
            Load += new EventHandler(Form_add_injung_Load);
        }
    }
}
