/*
 * Implements one timetable cell: a WinForms user control whose label shows a subject abbreviation
 * and whose changes are written to the year_table.mdb Access database. A right-click menu, trimmed
 * to the grade read from usd.ini or passed to the constructor, lets the user pick or delete a
 * subject. subj_name2 shortens the menu text for display, conv_one reduces it to a one-character
 * code, and input_data stores that code in the column named by Ttime, in the row whose u1 equals
 * Hakgi. Left-dragging one cell onto another swaps their subjects, and the target hands its old
 * text back through the clipboard. Menu choices, deletes and the source side of a drag raise
 * click_time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
namespace time_table
{
    /// <summary>
    /// Ttime and Hakgi must be set before the user picks, deletes or drops a subject, because both
    /// the SQL column and the row key come from them.
    /// </summary>
    public class time_table : UserControl
    {
        /// <summary>
        /// Relative path, so the database is looked up in the current working directory.
        /// </summary>
        string ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
        /// <summary>
        /// Grade that picks the menu layout. The parameterless constructor overwrites the "1" with
        /// the value read from usd.ini.
        /// </summary>
        private string ayear = "1";
        //-----------------------------
        public time_table()
        {
            InitializeComponent();

            set_contextmenu_item();
        }
        /// <summary>
        /// Takes the grade directly as aa and skips the usd.ini lookup, so the menu follows the
        /// caller's value.
        /// </summary>
        public time_table(string aa)
        {
            InitializeComponent();

            set_contextmenu_item(aa);
        }

        //-----------------------------
        //-----------------------------
        public event clicktime_eventhandler click_time;
        /// <summary>
        /// msg1 is the first character of the old label, or "드래그" when a drag-and-drop made the
        /// change. msg2 is the first character of the new label, or "" when the cell was cleared.
        /// hak is the cell's Hakgi.
        /// </summary>
        public delegate void clicktime_eventhandler(string msg1, string msg2, char hak);

        //-----------------------------
        //-----------------------------
        #region 필드
        private string ttime;
        private char hakgi;
        private IContainer components;
        /// <summary>
        /// The only child control. Its Text is the displayed abbreviation, and the database code is
        /// derived from that Text.
        /// </summary>
        private LinkLabel time_label;
        /// <summary>
        /// Filled for the whole year in InitializeComponent and rebuilt per grade by
        /// set_contextmenu_item.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 국어ToolStripMenuItem;
        private ToolStripMenuItem 도덕ToolStripMenuItem;
        private ToolStripMenuItem 사회ToolStripMenuItem;
        private ToolStripMenuItem 수학ToolStripMenuItem;
        private ToolStripMenuItem 과학ToolStripMenuItem;
        private ToolStripMenuItem 실과ToolStripMenuItem;
        private ToolStripMenuItem 체육ToolStripMenuItem;
        private ToolStripMenuItem 음악ToolStripMenuItem;
        private ToolStripMenuItem 미술ToolStripMenuItem;
        private ToolStripMenuItem 외국어영어ToolStripMenuItem;
        private ToolStripMenuItem 창의적재량활동ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem 삭제ToolStripMenuItem;
        private ToolStripMenuItem 창의적체험활동toolStripMenuItem1;
        private ToolStripMenuItem 바른생활toolStripMenuItem1;
        private ToolStripMenuItem 즐거운생활toolStripMenuItem1;
        private ToolStripMenuItem 슬기로운생활toolStripMenuItem1;
        private ToolStripMenuItem 자율활동ToolStripMenuItem;
        private ToolStripMenuItem 동아리활동ToolStripMenuItem;
        private ToolStripMenuItem 봉사활동ToolStripMenuItem;
        private ToolStripMenuItem 진로활동ToolStripMenuItem;
        private ToolStripMenuItem 창의적체험활동ToolStripMenuItem;
        private ToolStripMenuItem 안전한생활toolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem 학교자율과목ToolStripMenuItem;
        private ToolStripMenuItem a학교자율ToolStripMenuItem;
        private ToolStripMenuItem b학교자율ToolStripMenuItem;

        #endregion
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Every subject item, including the submenu items, is wired to 국어ToolStripMenuItem_Click,
        /// which acts on the sender's Text, so item texts must match the cases in subj_name2 and
        /// conv_one. 학교자율과목 has no Click handler and only opens its A/B submenu. 안전한생활 starts
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.time_label = new System.Windows.Forms.LinkLabel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.삭제ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.국어ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.도덕ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.사회ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.수학ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.과학ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.실과ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.체육ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.음악ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.미술ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.외국어영어ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.창의적재량활동ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.바른생활toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.슬기로운생활toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.즐거운생활toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.창의적체험활동toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.창의적체험활동ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.자율활동ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.동아리활동ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.봉사활동ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.진로활동ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.안전한생활toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.학교자율과목ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.a학교자율ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.b학교자율ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // time_label
            // 
            this.time_label.AllowDrop = true;
            this.time_label.BackColor = System.Drawing.Color.White;
            this.time_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.time_label.ContextMenuStrip = this.contextMenuStrip1;
            this.time_label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.time_label.Font = new System.Drawing.Font( "굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)) );
            this.time_label.LinkArea = new System.Windows.Forms.LinkArea( 0, 0 );
            this.time_label.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.time_label.LinkColor = System.Drawing.Color.Black;
            this.time_label.Location = new System.Drawing.Point( 0, 0 );
            this.time_label.Margin = new System.Windows.Forms.Padding( 1 );
            this.time_label.MaximumSize = new System.Drawing.Size( 54, 28 );
            this.time_label.Name = "time_label";
            this.time_label.Padding = new System.Windows.Forms.Padding( 0, 3, 0, 0 );
            this.time_label.Size = new System.Drawing.Size( 44, 20 );
            this.time_label.TabIndex = 0;
            this.time_label.Text = "국어";
            this.time_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.time_label.MouseEnter += new System.EventHandler( this.time_label_MouseEnter );
            this.time_label.MouseLeave += new System.EventHandler( this.time_label_MouseLeave );
            this.time_label.MouseDown += new System.Windows.Forms.MouseEventHandler( this.time_label_MouseDown );
            this.time_label.MouseUp += new System.Windows.Forms.MouseEventHandler( this.time_label_MouseUp );
            this.time_label.DragDrop += new System.Windows.Forms.DragEventHandler( this.time_label_DragDrop );
            this.time_label.DragLeave += new System.EventHandler( this.time_label_DragLeave );
            this.time_label.DragEnter += new System.Windows.Forms.DragEventHandler( this.time_label_DragEnter );
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.삭제ToolStripMenuItem,
            this.toolStripSeparator1,
            this.국어ToolStripMenuItem,
            this.도덕ToolStripMenuItem,
            this.사회ToolStripMenuItem,
            this.수학ToolStripMenuItem,
            this.과학ToolStripMenuItem,
            this.실과ToolStripMenuItem,
            this.체육ToolStripMenuItem,
            this.음악ToolStripMenuItem,
            this.미술ToolStripMenuItem,
            this.외국어영어ToolStripMenuItem,
            this.창의적재량활동ToolStripMenuItem,
            this.바른생활toolStripMenuItem1,
            this.슬기로운생활toolStripMenuItem1,
            this.즐거운생활toolStripMenuItem1,
            this.창의적체험활동toolStripMenuItem1,
            this.toolStripSeparator2,
            this.학교자율과목ToolStripMenuItem} );
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size( 156, 412 );
            // 
            // 삭제ToolStripMenuItem
            // 
            this.삭제ToolStripMenuItem.Name = "삭제ToolStripMenuItem";
            this.삭제ToolStripMenuItem.Size = new System.Drawing.Size( 133, 22 );
            this.삭제ToolStripMenuItem.Text = "삭제";
            this.삭제ToolStripMenuItem.Click += new System.EventHandler( this.삭제ToolStripMenuItem_Click );
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size( 130, 6 );
            // 
            // 국어ToolStripMenuItem
            // 
            this.국어ToolStripMenuItem.Name = "국어ToolStripMenuItem";
            this.국어ToolStripMenuItem.Size = new System.Drawing.Size( 133, 22 );
            this.국어ToolStripMenuItem.Text = "국어";
            this.국어ToolStripMenuItem.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // 도덕ToolStripMenuItem
            // 
            this.도덕ToolStripMenuItem.Name = "도덕ToolStripMenuItem";
            this.도덕ToolStripMenuItem.Size = new System.Drawing.Size( 133, 22 );
            this.도덕ToolStripMenuItem.Text = "도덕";
            this.도덕ToolStripMenuItem.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // 사회ToolStripMenuItem
            // 
            this.사회ToolStripMenuItem.Name = "사회ToolStripMenuItem";
            this.사회ToolStripMenuItem.Size = new System.Drawing.Size( 133, 22 );
            this.사회ToolStripMenuItem.Text = "사회";
            this.사회ToolStripMenuItem.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // 수학ToolStripMenuItem
            // 
            this.수학ToolStripMenuItem.Name = "수학ToolStripMenuItem";
            this.수학ToolStripMenuItem.Size = new System.Drawing.Size( 133, 22 );
            this.수학ToolStripMenuItem.Text = "수학";
            this.수학ToolStripMenuItem.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // 과학ToolStripMenuItem
            // 
            this.과학ToolStripMenuItem.Name = "과학ToolStripMenuItem";
            this.과학ToolStripMenuItem.Size = new System.Drawing.Size( 133, 22 );
            this.과학ToolStripMenuItem.Text = "과학";
            this.과학ToolStripMenuItem.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // 실과ToolStripMenuItem
            // 
            this.실과ToolStripMenuItem.Name = "실과ToolStripMenuItem";
            this.실과ToolStripMenuItem.Size = new System.Drawing.Size( 133, 22 );
            this.실과ToolStripMenuItem.Text = "실과";
            this.실과ToolStripMenuItem.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // 체육ToolStripMenuItem
            // 
            this.체육ToolStripMenuItem.Name = "체육ToolStripMenuItem";
            this.체육ToolStripMenuItem.Size = new System.Drawing.Size( 133, 22 );
            this.체육ToolStripMenuItem.Text = "체육";
            this.체육ToolStripMenuItem.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // 음악ToolStripMenuItem
            // 
            this.음악ToolStripMenuItem.Name = "음악ToolStripMenuItem";
            this.음악ToolStripMenuItem.Size = new System.Drawing.Size( 133, 22 );
            this.음악ToolStripMenuItem.Text = "음악";
            this.음악ToolStripMenuItem.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // 미술ToolStripMenuItem
            // 
            this.미술ToolStripMenuItem.Name = "미술ToolStripMenuItem";
            this.미술ToolStripMenuItem.Size = new System.Drawing.Size( 133, 22 );
            this.미술ToolStripMenuItem.Text = "미술";
            this.미술ToolStripMenuItem.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // 외국어영어ToolStripMenuItem
            // 
            this.외국어영어ToolStripMenuItem.Name = "외국어영어ToolStripMenuItem";
            this.외국어영어ToolStripMenuItem.Size = new System.Drawing.Size( 133, 22 );
            this.외국어영어ToolStripMenuItem.Text = "영어";
            this.외국어영어ToolStripMenuItem.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // 창의적재량활동ToolStripMenuItem
            // 
            this.창의적재량활동ToolStripMenuItem.Name = "창의적재량활동ToolStripMenuItem";
            this.창의적재량활동ToolStripMenuItem.Size = new System.Drawing.Size( 133, 22 );
            this.창의적재량활동ToolStripMenuItem.Text = "재량활동";
            this.창의적재량활동ToolStripMenuItem.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // 바른생활toolStripMenuItem1
            // 
            this.바른생활toolStripMenuItem1.Name = "바른생활toolStripMenuItem1";
            this.바른생활toolStripMenuItem1.Size = new System.Drawing.Size( 133, 22 );
            this.바른생활toolStripMenuItem1.Text = "바른생활";
            this.바른생활toolStripMenuItem1.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // 슬기로운생활toolStripMenuItem1
            // 
            this.슬기로운생활toolStripMenuItem1.Name = "슬기로운생활toolStripMenuItem1";
            this.슬기로운생활toolStripMenuItem1.Size = new System.Drawing.Size( 133, 22 );
            this.슬기로운생활toolStripMenuItem1.Text = "슬기로운생활";
            this.슬기로운생활toolStripMenuItem1.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // 즐거운생활toolStripMenuItem1
            // 
            this.즐거운생활toolStripMenuItem1.Name = "즐거운생활toolStripMenuItem1";
            this.즐거운생활toolStripMenuItem1.Size = new System.Drawing.Size( 133, 22 );
            this.즐거운생활toolStripMenuItem1.Text = "즐거운생활";
            this.즐거운생활toolStripMenuItem1.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // 창의적체험활동toolStripMenuItem1
            // 
            this.창의적체험활동toolStripMenuItem1.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.창의적체험활동ToolStripMenuItem,
            this.자율활동ToolStripMenuItem,
            this.동아리활동ToolStripMenuItem,
            this.봉사활동ToolStripMenuItem,
            this.진로활동ToolStripMenuItem,
            this.안전한생활toolStripMenuItem1} );
            this.창의적체험활동toolStripMenuItem1.Name = "창의적체험활동toolStripMenuItem1";
            this.창의적체험활동toolStripMenuItem1.Size = new System.Drawing.Size( 133, 22 );
            this.창의적체험활동toolStripMenuItem1.Text = "창의적체험활동";
            this.창의적체험활동toolStripMenuItem1.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // 창의적체험활동ToolStripMenuItem
            // 
            this.창의적체험활동ToolStripMenuItem.Name = "창의적체험활동ToolStripMenuItem";
            this.창의적체험활동ToolStripMenuItem.Size = new System.Drawing.Size( 180, 22 );
            this.창의적체험활동ToolStripMenuItem.Text = "창의적체험활동";
            this.창의적체험활동ToolStripMenuItem.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // 자율활동ToolStripMenuItem
            // 
            this.자율활동ToolStripMenuItem.Name = "자율활동ToolStripMenuItem";
            this.자율활동ToolStripMenuItem.Size = new System.Drawing.Size( 180, 22 );
            this.자율활동ToolStripMenuItem.Text = "자율활동";
            this.자율활동ToolStripMenuItem.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // 동아리활동ToolStripMenuItem
            // 
            this.동아리활동ToolStripMenuItem.Name = "동아리활동ToolStripMenuItem";
            this.동아리활동ToolStripMenuItem.Size = new System.Drawing.Size( 180, 22 );
            this.동아리활동ToolStripMenuItem.Text = "동아리활동";
            this.동아리활동ToolStripMenuItem.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // 봉사활동ToolStripMenuItem
            // 
            this.봉사활동ToolStripMenuItem.Name = "봉사활동ToolStripMenuItem";
            this.봉사활동ToolStripMenuItem.Size = new System.Drawing.Size( 180, 22 );
            this.봉사활동ToolStripMenuItem.Text = "봉사활동";
            this.봉사활동ToolStripMenuItem.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // 진로활동ToolStripMenuItem
            // 
            this.진로활동ToolStripMenuItem.Name = "진로활동ToolStripMenuItem";
            this.진로활동ToolStripMenuItem.Size = new System.Drawing.Size( 180, 22 );
            this.진로활동ToolStripMenuItem.Text = "진로활동";
            this.진로활동ToolStripMenuItem.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // 안전한생활toolStripMenuItem1
            // 
            this.안전한생활toolStripMenuItem1.Name = "안전한생활toolStripMenuItem1";
            this.안전한생활toolStripMenuItem1.Size = new System.Drawing.Size( 180, 22 );
            this.안전한생활toolStripMenuItem1.Text = "안전한생활";
            this.안전한생활toolStripMenuItem1.Visible = false;
            this.안전한생활toolStripMenuItem1.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size( 152, 6 );
            // 
            // 학교자율과목ToolStripMenuItem
            // 
            this.학교자율과목ToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.a학교자율ToolStripMenuItem,
            this.b학교자율ToolStripMenuItem} );
            this.학교자율과목ToolStripMenuItem.Name = "학교자율과목ToolStripMenuItem";
            this.학교자율과목ToolStripMenuItem.Size = new System.Drawing.Size( 155, 22 );
            this.학교자율과목ToolStripMenuItem.Text = "학교자율과목";
            // 
            // a학교자율ToolStripMenuItem
            // 
            this.a학교자율ToolStripMenuItem.Name = "a학교자율ToolStripMenuItem";
            this.a학교자율ToolStripMenuItem.Size = new System.Drawing.Size( 180, 22 );
            this.a학교자율ToolStripMenuItem.Text = "A학교자율";
            this.a학교자율ToolStripMenuItem.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // b학교자율ToolStripMenuItem
            // 
            this.b학교자율ToolStripMenuItem.Name = "b학교자율ToolStripMenuItem";
            this.b학교자율ToolStripMenuItem.Size = new System.Drawing.Size( 180, 22 );
            this.b학교자율ToolStripMenuItem.Text = "B학교자율";
            this.b학교자율ToolStripMenuItem.Click += new System.EventHandler( this.국어ToolStripMenuItem_Click );
            // 
            // time_table
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.time_label );
            this.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
            this.Name = "time_table";
            this.Size = new System.Drawing.Size( 44, 23 );
            this.contextMenuStrip1.ResumeLayout( false );
            this.ResumeLayout( false );

        }

        //-----------------------------
        //-----------------------------
        #region 속성 체크
        public char Hakgi
        {
            // Used as the u1 key of the row to update, and passed on in click_time.
            get { return hakgi; }
            set { hakgi = value; }
        }
        /// <summary>
        /// Must be set before input_data or dell_data runs, or the UPDATE statement has no column
        /// name.
        /// </summary>
        public string Ttime
        {
            // Column name in time_table for this cell. It is spliced directly into SQL.
            get { return ttime; }
            set { ttime = value; }
        }
        /// <summary>
        /// The host colours cells here. Gainsboro marks a time outside the standard hours and
        /// triggers the warning in the menu handler.
        /// </summary>
        public Color Bcolor
        {
            get { return time_label.BackColor; }
            set { time_label.BackColor = value; }
        }
        #endregion
        /// <summary>
        /// Assumes the last menu item is a ToolStripMenuItem (학교자율과목). A different last item makes
        /// the cast throw.
        /// </summary>
        private void set_noimagemargin()
        {
            ( (ToolStripDropDownMenu) ( (ToolStripMenuItem) contextMenuStrip1.Items[ contextMenuStrip1.Items.Count - 1 ] ).DropDown ).ShowImageMargin = false;
        }
        /// <summary>
        /// Setting this only changes the display; it neither writes to the database nor raises
        /// click_time.
        /// </summary>
        public string Time_Label_text
        {
            get
            {
                return time_label.Text;
                
            }
            set
            {
                time_label.Text = value;
            }
        }

        /// <summary>
        /// Colour to restore after the yellow hover or the GreenYellow drag highlight. It starts
        /// White.
        /// </summary>
        private Color pre_color = Color.White;
        //-----------------------------
        //-----------------------------
        #region 컨트롤러

        private void time_label_MouseEnter( object sender, EventArgs e )
        {
            // Saves the colour so MouseLeave and DragLeave can restore it, which keeps Gainsboro
            // cells grey after the hover.
            pre_color = time_label.BackColor;
            time_label.BackColor = Color.Yellow;
        }

        /// <summary>
        /// Skipped while this cell is the source of a drag (dn false), so the drag highlight stays
        /// on.
        /// </summary>
        private void time_label_MouseLeave( object sender, EventArgs e )
        {
            if ( dn )
            {
                time_label.BackColor = pre_color;

            }
        }

        /// <summary>
        /// A finished click always ends any drag state, so leave events restore colours again.
        /// </summary>
        private void time_label_MouseUp( object sender, MouseEventArgs e )
        {
            dn = true;
            // Restores the colour before the menu opens, so the Gainsboro check in the click
            // handler sees the cell's real colour and not the hover yellow.
            time_label.BackColor = pre_color;

            if ( e.Button == MouseButtons.Right )
            {
                // The offset opens the menu beside the cell rather than over it.
                contextMenuStrip1.Show( time_label, 40, (-20) );
            }
        }
        /// <summary>
        /// The grade value is passed on as read. A missing or unexpected value matches no case and
        /// leaves the full menu.
        /// </summary>
        private void set_contextmenu_item()
        {

            // Replaces the default "1" with the grade stored under login/ayear in usd.ini next to
            // the program.
            ayear = dravalio.schoolmaster.inicls.IniControl.getIni( ".\\usd.ini", "login", "ayear" );
            set_contextmenu_item( ayear );


        }
        /// <summary>
        /// Builds the menu for the grade. Grades 1–4 rename 자율활동 to "자율⋅자치활동" and hide 봉사활동. Grades
        /// 5–6 leave both as designed. Any other value keeps the full menu from
        /// InitializeComponent.
        /// </summary>
        private void set_contextmenu_item(string aayear)
        {


            // Each case clears the menu and re-adds the shared item objects, so the order in the
            // array is the order the user sees.
            switch ( aayear )
            {
                // Grades 1–2 show only 국어, 수학, the three 생활 subjects, 창체 and the school-chosen A/B
                // items.
                case "1":
                case "2":
                    contextMenuStrip1.Items.Clear();
                    contextMenuStrip1.Items.AddRange( new ToolStripItem[]
                    {

삭제ToolStripMenuItem,
toolStripSeparator1,
국어ToolStripMenuItem,
수학ToolStripMenuItem,
바른생활toolStripMenuItem1,
슬기로운생활toolStripMenuItem1,
즐거운생활toolStripMenuItem1,
창의적체험활동toolStripMenuItem1,
toolStripSeparator2,
학교자율과목ToolStripMenuItem,
                    } );
                    // The new text reaches subj_name2 as "자율⋅자치활동", which has its own case there
                    // and still displays as "창(자)".
                    자율활동ToolStripMenuItem.Text = "자율⋅자치활동";
                    봉사활동ToolStripMenuItem.Visible = false;
                    break;
                // Grades 3–4 add 도덕, 사회, 과학, 체육, 음악, 미술 and 영어, but leave out 실과, 재량활동 and the 생활
                // subjects.
                case "3":
                case "4":
                    contextMenuStrip1.Items.Clear();
                    contextMenuStrip1.Items.AddRange( new ToolStripItem[]
                    {

삭제ToolStripMenuItem,
toolStripSeparator1,
국어ToolStripMenuItem,
도덕ToolStripMenuItem,
사회ToolStripMenuItem,
수학ToolStripMenuItem,
과학ToolStripMenuItem,
체육ToolStripMenuItem,
음악ToolStripMenuItem,
미술ToolStripMenuItem,
외국어영어ToolStripMenuItem,

창의적체험활동toolStripMenuItem1,
toolStripSeparator2,
학교자율과목ToolStripMenuItem,
                    } );
                    자율활동ToolStripMenuItem.Text = "자율⋅자치활동";
                    봉사활동ToolStripMenuItem.Visible = false;
                    break;
                // Grades 5–6 also add 실과, and keep 자율활동's text and 봉사활동 as InitializeComponent set
                // them.
                case "5":
                case "6":
                    contextMenuStrip1.Items.Clear();
                    contextMenuStrip1.Items.AddRange( new ToolStripItem[]
                    {

삭제ToolStripMenuItem,
toolStripSeparator1,
국어ToolStripMenuItem,
도덕ToolStripMenuItem,
사회ToolStripMenuItem,
수학ToolStripMenuItem,
과학ToolStripMenuItem,
실과ToolStripMenuItem,
체육ToolStripMenuItem,
음악ToolStripMenuItem,
미술ToolStripMenuItem,
외국어영어ToolStripMenuItem,
창의적체험활동toolStripMenuItem1,
toolStripSeparator2,
학교자율과목ToolStripMenuItem,
                    } );

                    break;
            }


        }
        /// <summary>
        /// Returns the first character of the current label, or "" for an empty cell. The handler
        /// receives this as the old subject.
        /// </summary>
        private string before_sub()
        {
            if ( time_label.Text != "" )
            {
                // Only the first character is kept, e.g. "창(동)" gives "창", matching what the click
                // handler sends as the new subject.
                return time_label.Text[ 0 ].ToString();
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Shortens a menu text to the label shown in the cell, e.g. "슬기로운생활" -&gt; "슬생", which
        /// conv_one then stores as "슬". Both "자율활동" and the grade 1–4 text "자율⋅자치활동" map to "창(자)".
        /// Unlisted texts such as "국어" are shown unchanged.
        /// </summary>
        private string subj_name2(string aaa)
        {
            // Starts from the input, so the default case returns the menu text unchanged.
            string return_subj = aaa;
            switch ( return_subj )
            {
                case "통합교과":
                    return_subj = "통합";
                    break;
                case "바른생활":
                    return_subj = "바생";
                    break;
                case "슬기로운생활":
                    return_subj = "슬생";
                    break;
                case "즐거운생활":
                    return_subj = "즐생";
                    break;
                // Both the top-level 창의적체험활동 item and its same-named first submenu item land here
                // and show "창체".
                case "창의적체험활동":
                    return_subj = "창체";
                    break;
                case "자율활동":
                    return_subj = "창(자)";
                    break;
                case "자율⋅자치활동":
                    return_subj = "창(자)";
                    break;
                case "동아리활동":
                    return_subj = "창(동)";
                    break;
                case "봉사활동":
                    return_subj = "창(봉)";
                    break;
                case "진로활동":
                    return_subj = "창(진)";
                    break;
                // The school-chosen items show a single letter, which conv_one then stores
                // unchanged.
                case "A학교자율":
                    return_subj = "A";
                    break;
                case "B학교자율":
                    return_subj = "B";
                    break;
                default:
                    break;
            }
            return return_subj;
        }
        /// <summary>
        /// Shared by every subject item. Example: choosing 동아리활동 shows "창(동)", stores "동", and
        /// raises click_time(old, "창", hakgi).
        /// </summary>
        private void 국어ToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // The cast needs a ToolStripMenuItem sender, which holds for every item wired to this
            // handler in InitializeComponent.
            ToolStripMenuItem t = (ToolStripMenuItem) sender;
            // Read before the label changes, otherwise the event would report the new subject as
            // the old one.
            string before_subj = before_sub();
            time_label.Text = subj_name2( t.Text );
            // Only a warning. The subject is still saved to a Gainsboro (non-standard) cell.
            if ( time_label.BackColor == System.Drawing.Color.Gainsboro )
            {
                MessageBox.Show("선택하신 시간은 기준시간 이외의 시간입니다!\r\n\r\n기준시간은 바탕색이 흰색입니다.\r\n기준시간을 수정하시려면 《1학기시간표》왼쪽 윗부분의 《기준시간설정》을 클릭하여 수정할 수 있습니다.\r\n\r\n기준시간 이외의 시간에 기초시간표를 설정하면 연간시수가 올바르게 집계되지 않을 수도 있습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Runs after the label is set, because input_data derives the stored code from
            // time_label.Text.
            input_data();
            // The event carries the first characters of the old and new labels and the term. Every
            // "창(…)" label reports "창" here, not its stored code.
            click_time( before_subj, time_label.Text[ 0 ].ToString(), hakgi );
        }

        //컨텍스트 메뉴-클릭-삭제
        private void 삭제ToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // The same order as a menu choice: capture the old subject, clear the label, empty the
            // column, then raise the event with "".
            string before_subj = before_sub();
            time_label.Text = "";
            dell_data();
            click_time( before_subj, "", hakgi );
        }
        private void input_data()
        {
            // Opens a new connection on every call. The relative Data Source makes the working
            // directory decide which file is updated.
            System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection( ConStr );
            conn.Open();
            //year_table.mdb
            string sql = "update time_table set " + ttime + " = ? where u1 = ? ";

            // ttime is concatenated into the SQL text. Only the value and the u1 key go through
            // parameters.
            System.Data.OleDb.OleDbCommand cmd
                = new System.Data.OleDb.OleDbCommand( sql, conn );
            // OLE DB binds "?" by position and ignores the names, so these two Add calls must stay
            // in the same order as the placeholders.
            cmd.Parameters.AddWithValue( "@subj", conv_one( time_label.Text ) );
            // The term character becomes the key text, e.g. hakgi '1' matches rows whose u1 is
            // "1".
            cmd.Parameters.AddWithValue( "@u1", hakgi.ToString() );
            // Updates every row that matches u1. If no row matches, nothing changes and no error
            // is raised.
            cmd.ExecuteNonQuery();
            conn.Close();

        }
        /// <summary>
        /// Maps a displayed label to the one-character code stored in the database, e.g. "창(자)"
        /// -&gt; "자" and "국어" -&gt; "국". Both "창(자)" and "특(자)" store "자", and "창(봉)" and "특(봉)"
        /// store "봉". An unknown label stores its first character, and "" stores "".
        /// </summary>
        private string conv_one(string aa)
        {
            string return_string;
            // Example: a menu choice of 즐거운생활 shows "즐생", and this maps it to "즐".
            switch ( aa )
            {
                case "국어":
                    return_string = "국";
                    break;
                case "도덕":
                    return_string = "도";
                    break;
                case "사회":
                    return_string = "사";
                    break;
                case "수학":
                    return_string = "수";
                    break;
                case "과학":
                    return_string = "과";
                    break;
                case "실과":
                    return_string = "실";
                    break;
                case "체육":
                    return_string = "체";
                    break;
                case "음악":
                    return_string = "음";
                    break;
                case "미술":
                    return_string = "미";
                    break;
                case "영어":
                    return_string = "영";
                    break;
                case "바생":
                    return_string = "바";
                    break;
                case "슬생":
                    return_string = "슬";
                    break;
                case "즐생":
                    return_string = "즐";
                    break;
                case "통합":
                    return_string = "통";
                    break;
                case "창체":
                    return_string = "창";
                    break;
                case "창(자)":
                    return_string = "자";
                    break;
                case "창(동)":
                    return_string = "동";
                    break;
                case "창(봉)":
                    return_string = "봉";
                    break;
                case "창(진)":
                    return_string = "진";
                    break;
                case "창(안)":
                    return_string = "안";
                    break;
                case "재량":
                    return_string = "재";
                    break;
                case "특활":
                    return_string = "특";
                    break;
                case "특(자)":
                    return_string = "자";
                    break;
                case "특(적)":
                    return_string = "적";
                    break;
                case "특(계)":
                    return_string = "계";
                    break;
                case "특(봉)":
                    return_string = "봉";
                    break;
                case "특(행)":
                    return_string = "행";
                    break;
                // The A/B labels are already one character and are stored as they are.
                case "A":
                    return_string = "A";
                    break;
                case "B":
                    return_string = "B";
                    break;
                // Texts with no case, such as "안전한생활", store their first character, here "안".
                default:
                    return_string = "";
                    // An empty label skips the indexer, which would throw on "".
                    if ( aa != "" )
                    {
                        return_string = aa[ 0 ].ToString();
                    }

                    break;
            }
            return return_string;
        }
        //컨텍스트 메뉴-클릭-끝
        private void dell_data()
        {
            System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection( ConStr );
            conn.Open();
            // The column is set to an empty string, not NULL, the same value input_data writes for
            // an empty label.
            string sql = "update time_table set " + ttime + " ='' " +
                          "where u1 = ?";

            System.Data.OleDb.OleDbCommand cmd
                = new System.Data.OleDb.OleDbCommand( sql, conn );
            // Empties this cell's column for the row whose u1 equals the term character.
            cmd.Parameters.AddWithValue( "@u1", hakgi.ToString() );
            // As in input_data, every row with a matching u1 is changed, and zero matches is
            // silent.
            cmd.ExecuteNonQuery();
            conn.Close();
        }
        //-----------------------
        //DragDrop

        #endregion
        private void time_label_DragDrop( object sender, DragEventArgs e )
        {
            // Only string drops change the cell. Any other drop just resets the colour below.
            if ( e.Data.GetDataPresent( DataFormats.StringFormat ) )
            {

                // Kept before the overwrite so it can be returned to the drag source.
                string st1 = time_label.Text;
                // The dragged text is the source's display label, e.g. "수학" or "창(동)". input_data
                // converts it with conv_one.
                time_label.Text = ( (String) e.Data.GetData( DataFormats.StringFormat ) );
                if ( st1 != "" )
                {
                    // Hands the previous subject back to the drag source through the clipboard.
                    // This overwrites whatever the user had copied.
                    Clipboard.SetText( st1 );
                }
                else
                {
                    // Marker for "target was empty". The source clears itself instead of taking
                    // this text, so a real subject must never be named "빈것".
                    Clipboard.SetText( "빈것" );
                }
                // The target saves its new subject but never raises click_time; only the source
                // raises it after the swap.
                input_data();
            }
            time_label.BackColor = Color.White;
        }

        /// <summary>
        /// Restores the colour only when this cell isn't the drag source.
        /// </summary>
        private void time_label_DragLeave( object sender, EventArgs e )
        {
            if ( dn )
            {
                time_label.BackColor = pre_color;
            }
            // Resets dn because a drag that leaves the cell has ended its highlight.
            dn = true;
        }

        /// <summary>
        /// Any dragged data is offered a Move effect and highlighted, even data that DragDrop will
        /// then ignore.
        /// </summary>
        private void time_label_DragEnter( object sender, DragEventArgs e )
        {
            e.Effect = DragDropEffects.Move;
            time_label.BackColor = Color.GreenYellow;
        }
        /// <summary>
        /// True whenever this cell isn't the source of an ongoing left-button drag.
        /// </summary>
        private bool dn = true;
        /// <summary>
        /// Example swap: A shows "국어" and B shows "수학". Dragging A onto B makes B "국어" and puts
        /// "수학" on the clipboard. A then becomes "수학", stores "수" and raises ("드래그", "수", hakgi).
        /// </summary>
        private void time_label_MouseDown( object sender, MouseEventArgs e )
        {
            if ( e.Button == MouseButtons.Left )
            {
                // dn stays false for the whole drag, so MouseLeave and DragLeave keep the
                // highlight instead of restoring pre_color while the drag is in progress.
                dn = false;
                time_label.BackColor = Color.GreenYellow;

                // Windows' DoDragDrop returns after the target's DragDrop, Mono's before it (the loop
                // below waits for it). A target that received the text puts its own old
                // text on the clipboard, or "빈것" if it was empty. This cell then takes that text,
                // so a drag swaps two cells. A target outside these cells hands nothing back, and
                // this cell then stays as it was.
                Clipboard.Clear();
                // The label text is the drag payload. Any result other than Move goes to the plain
                // reset branch.
                if ( DoDragDrop( (Object) ( time_label.Text ), DragDropEffects.Move ) == DragDropEffects.Move )
                {
                    string st2 = Clipboard.GetText();
                    // Polls up to 100 times at 10 ms, about one second, pumping messages so a drop
                    // still in progress can write the clipboard.
                    for ( int i = 0; i < 100 && st2 == ""; i++ ) { Application.DoEvents(); System.Threading.Thread.Sleep( 10 ); st2 = Clipboard.GetText(); }
                    // Nothing came back in time: the source keeps its subject and only loses the
                    // highlight.
                    if ( st2 == "" )
                    {
                        time_label.BackColor = Color.White;
                    }
                    else if ( st2 != "빈것" )
                    {
                        time_label.Text = st2;
                        time_label.BackColor = Color.White;
                        dn = true;
                        input_data();
                        // "드래그" in place of the old subject tells the handler this change came
                        // from a drag.
                        click_time( "드래그", time_label.Text[ 0 ].ToString(), hakgi );


                    }
                    else
                    {
                        // "빈것" means the target was empty, so the subject moved rather than
                        // swapped and this cell is cleared.
                        time_label.Text = "";
                        time_label.BackColor = Color.White;
                        dn = true;
                        dell_data();
                        click_time( "드래그", "", hakgi );

                    }

                }
                else
                {
                    // A cancelled drag, or one that didn't end as Move, leaves the subject and
                    // database unchanged.
                    time_label.BackColor = Color.White;
                }
                // Also covers the branches that don't set dn, so later hovers and leaves restore
                // colours again.
                dn = true;







            }
        }
    }
}
