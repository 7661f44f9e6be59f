// The program's popup message box (kjuclass.Form1): text, an icon, one to three buttons (Yes/No/Cancel).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.kjuclass
{
    public partial class Form1 : Form
    {
        // Member names taken by a script from their uses in the parts.
        public enum image_selection
        {
            /// <summary>
            /// OnLoad lowercases the chosen member's name and Icon_of picks an icon from substrings
            /// of it. So warning_red and 경고1 give the warning icon, bug gives the error icon, and a
            /// name that matches no rule, such as key or happy, gives the information icon.
            /// </summary>
            @checked, Alert, CAUTION, Cancel, Care, Caution, ERROR, Erroes, Error, Exclamation, IS_01정보, IS_09느낌표,
            IS_14질문, Info, Infomation, Information, J, Misstake, Notify, OK_image, Ok_colr_image, PEOPLE,
            PopUp_needed, QUESTION, QUES_updown, Question, QuestionRed, Question_128_yes, Question_image, Saved,
            Screening, Stop, Stop_128x128, TRUE, Tip, W, WARNING, WARNNING, WARNNING_NOT_MS, Warning, Warning_image,
            X, _질문, accept, alert, angry, anne_g, attention, attention_mark_orange_b, big_exclamation_mark,
            blue_inform, blue_ok, bug, c, caution, check, check_mark_green_b, check_mark_red_b, clock_blu, close,
            couple, d, dell, down_arrow_b, ef, error, error1, error_error, exclamation, happy, help, how,
            i_Complete, i_error, i_info, i_question, i_warning, icon_warning, info, info1, infomation, information,
            key, key_32x32, lock1, minus, normal, notice, ok, out_light_bulb, out_save_icon, plastic_delete_shadow,
            question, question1, red_error, refresh3, sad, setting, shield_security, spark, success, system_32x32,
            warn, warning, warning2, warning_2, warning_3, warning_red, warning_white_48x48, warring, 嫌い, 경고, 경고1,
            경고아이콘, 관리자님, 낙서_, 느낌표, 느낌표1, 닫기_, 만들기, 문서, 문제, 물음표, 물음표1, 바, 보안, 사용자오류, 삭제_, 성공, 셈, 신호, 업로드, 에러표시, 오류,
            완료, 응, 자료, 전구, 정보, 정상처리, 직사각형X, 체크, 춤추는느낌표, 확인_
        }
        public enum poptext_aligion
        {
            /// <summary>
            /// The constructor lowercases the name. Any name containing "left" or "letf" (LeftTop,
            /// MiddleLetf, txtleftimgright, popup_left) aligns left, only "right" aligns right, and
            /// every other name, _왼쪽그림오른쪽글씨 included, centers the text.
            /// </summary>
            BASE1, Bottom_Center, CENTER, Center, Center_aligion, Left, LeftTop, MiddleLetf, _왼쪽그림오른쪽글씨, c, center,
            center_center, left, main_center, mid, most_center_text, popup_left, right, text_center_center,
            text_left, txtleftimgright, 가운데, 가운데_정렬, 보통, 중간정렬
        }
        /// <summary>
        /// Both constants equal 3, which is the message_kinds value that gives all three buttons.
        /// </summary>
        public static class okno { public const int YesNoCancel = 3; }
        public static class enbutton_new { public const int yesnocancel = 3; }

        public static List<string> random_arry;
        public static string school_guri_folder = ".";

        /// <summary>
        /// Left and right padding that OnLoad uses for the image, the label and the width of the
        /// button row.
        /// </summary>
        public int kju_margin_x { get; set; } = 20;
        public bool kju_image_view { get; set; }
        public Size kju_image_size { get; set; } = new Size(40, 40);
        public image_selection kju_image { get; set; } = image_selection.info;
        /// <summary>
        /// When both the parent location and size are left empty, OnLoad centers the box on the
        /// screen instead of over the parent.
        /// </summary>
        public Point kju_Parent_location { get; set; }
        public Size kju_Parent_size { get; set; }
        /// <summary>
        /// Horizontal offset in pixels, added only when the box is centered over a parent.
        /// </summary>
        public int kju_X_move { get; set; }
        public int kju_button_width { get; set; } = 80;
        /// <summary>
        /// These write-only setters forward to the kju_ properties, so setting either name changes
        /// the same value that OnLoad reads.
        /// </summary>
        public int quavavex_margin_x { set { kju_margin_x = value; } }
        public bool quavavex_image_view { set { kju_image_view = value; } }
        public Size quavavex_image_size { set { kju_image_size = value; } }
        public image_selection quavavex_image { set { kju_image = value; } }
        public Point quavavex_Parent_location { set { kju_Parent_location = value; } }
        public Size quavavex_Parent_size { set { kju_Parent_size = value; } }
        public int quavavex_X_move { set { kju_X_move = value; } }

        readonly Label label1 = new Label();
        readonly PictureBox pictureBox1 = new PictureBox { SizeMode = PictureBoxSizeMode.Zoom };
        /// <summary>
        /// Holds one to three buttons in Yes, No, Cancel order.
        /// </summary>
        readonly List<Button> buttons = new List<Button>();

        // message_kinds: the number of buttons (1 to 3); the buttons answer Yes, No and Cancel.
        public Form1(int message_kinds, bool Counting, string poptext, string Textlist1, string Textlist2, string Textlist3, poptext_aligion Textalign = poptext_aligion.center)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            // Manual placement leaves the position to OnLoad, which sets Location or calls
            // CenterToScreen.
            StartPosition = FormStartPosition.Manual;
            label1.Text = poptext;
            string a = Textalign.ToString().ToLower();
            label1.TextAlign = a.Contains("left") || a.Contains("letf") ? ContentAlignment.MiddleLeft : a == "right" ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
            Controls.Add(label1);
            Controls.Add(pictureBox1);
            string[] texts = { Textlist1, Textlist2, Textlist3 };
            DialogResult[] results = { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
            // The count is clamped to 1..3, so 0 or a negative value gives one button and 5 gives
            // three. This guarantees buttons[0] exists for AcceptButton. Texts beyond the count
            // are ignored.
            for (int i = 0; i < Math.Max(1, Math.Min(3, message_kinds)); i++)
                buttons.Add(new Button { Text = texts[i], DialogResult = results[i] });
            Controls.AddRange(buttons.ToArray());
            // Pressing Enter clicks the first button, which closes the box with DialogResult.Yes.
            AcceptButton = buttons[0];
        }

        protected override void OnLoad(EventArgs e)
        {
            pictureBox1.Visible = kju_image_view;
            pictureBox1.Size = kju_image_size;
            // An image is assigned even when the picture box is hidden.
            pictureBox1.Image = Icon_of(kju_image.ToString().ToLower()).ToBitmap();
            // With the defaults (margin 20, image 40 wide) and the image shown, the label starts
            // at 20+40+10 = 70.
            int left = kju_margin_x + (kju_image_view ? kju_image_size.Width + 10 : 0);
            Size text = TextRenderer.MeasureText(label1.Text, label1.Font, new Size(480, 0), TextFormatFlags.WordBreak);
            int n = buttons.Count;
            // The width fits whichever is wider, the text or the button row. For example, text 200
            // wide gives 70+200+20+10 = 300, and three 80-pixel buttons give 3*90+40 = 310, so the
            // width is 310.
            int width = Math.Max(left + text.Width + kju_margin_x + 10, n * (kju_button_width + 10) + 2 * kju_margin_x);
            // top is the y of the button row: the taller of text and image, plus the 20 above the
            // label and a 20 gap.
            int top = Math.Max(text.Height, kju_image_view ? kju_image_size.Height : 0) + 40;
            pictureBox1.Location = new Point(kju_margin_x, (top - kju_image_size.Height) / 2);
            label1.SetBounds(left, 20, width - left - kju_margin_x, top - 40);
            for (int i = 0; i < n; i++)
                buttons[i].SetBounds((width - n * (kju_button_width + 10)) / 2 + i * (kju_button_width + 10) + 5, top, kju_button_width, 30);
            ClientSize = new Size(width, top + 45);
            if (kju_Parent_size.IsEmpty && kju_Parent_location.IsEmpty) CenterToScreen();
            else Location = kju_Parent_location + new Size((kju_Parent_size.Width - Width) / 2 + kju_X_move, (kju_Parent_size.Height - Height) / 2);
            // The base call comes last so that Load handlers see the final size and position.
            base.OnLoad(e);
        }

        // The images themselves are missing: the system icon of the same kind stands in.
        static Icon Icon_of(string n)
        {
            // The checks run in order, so a name that matches several groups gets the first one:
            // question, then error, then warning.
            if (n.Contains("ques") || n.Contains("질문") || n.Contains("물음") || n == "how") return SystemIcons.Question;
            if (n.Contains("err") || n.Contains("stop") || n.Contains("오류") || n.Contains("에러") || n == "bug") return SystemIcons.Error;
            if (n.Contains("warn") || n.Contains("warr") || n.Contains("caution") || n.Contains("alert") || n.Contains("경고") || n.Contains("느낌표") || n.Contains("exclamation")) return SystemIcons.Warning;
            return SystemIcons.Information;
        }
    }
}
