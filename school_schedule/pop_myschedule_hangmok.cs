/*
 * Lets the user edit a one-column list of "my schedule" items. The caller sets Ee_myhangmok before
 * showing the dialog, Load turns each string into a grid row, and OK writes the rows back into
 * that same list and closes with OK. While the user edits, each cell change strips commas and
 * dashes with a warning and removes any later row whose text repeats an earlier one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    // 내일정 항목설정
    public class pop_myschedule_hangmok : Form
    {
        private IContainer components = null;
        private Label label3;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn Column1;
        private Button button1;
        private Button button2;

        public pop_myschedule_hangmok()
        {
            InitializeComponent();
        }

        // 항목 Get, Set
        private List<string> ee_myhangmok = new List<string>();
        /// <summary>
        /// The setter keeps the caller's list reference, so OK clears and refills the caller's own
        /// list in place, while Cancel leaves it as it was.
        /// </summary>
        public List<string> Ee_myhangmok
        {
            get { return ee_myhangmok; }
            set { ee_myhangmok = value; }
        }

        // OK
        private void Button1_Click(object sender, EventArgs e)
        {
            // Moving focus off the grid commits any cell still being edited, so its text is
            // included below.
            label3.Focus();
            // Clearing first makes the list hold exactly the grid's rows, in grid order, so rows
            // removed as duplicates drop out of the result.
            ee_myhangmok.Clear();
            // Rows.Count - 1 skips the empty new-row placeholder at the bottom of the grid.
            for(int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                ee_myhangmok.Add(dataGridView1["Column1", i].FormattedValue.ToString());
            }
            DialogResult = DialogResult.OK;
        }

        // 취소
        private void Button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        // Load
        private void Pop_myschedule_hangmok_Load(object sender, EventArgs e)
        {
            // Load runs when the dialog is shown, after the caller has set the list, and each item
            // becomes one row in list order.
            foreach(string a1 in ee_myhangmok)
            {
                dataGridView1.Rows.Add(a1);
            }
        }

        // dataGridView1 셀변경시
        private void DataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            List<string> this_datas = new List<string>();
            List<int> this_rowsnum = new List<int>();
            DataGridView datan = (DataGridView)sender;
            // Rows are scanned top to bottom, so the first copy of a value is kept and later
            // duplicates are removed. Empty cells count as values too.
            for (int i = 0; i < datan.RowCount - 1; i++)
            {
                string bb = datan[0, i].FormattedValue.ToString();
                // The scan goes row by row, so a bad character stops it before rows further down
                // are checked for duplicates.
                if(bb.Contains(",") || bb.Contains("-"))
                {
                    show_popup_message("항목에는 , 또는 - 은 사용될 수 없습니다.", kjuclass.Form1.image_selection.Warning);
                    // Commas and dashes are stripped, not rejected. Setting Value raises this
                    // handler again, which then sees the cleaned text.
                    bb = bb.Replace(",", "").Replace("-", "");
                    datan[0, i].Value = bb;
                    // Returning here leaves the duplicate check to the handler call that the Value
                    // assignment raises.
                    return;
                }
                if (!this_datas.Contains(bb))
                {
                    this_datas.Add(bb);
                }
                else
                {
                    this_rowsnum.Add(i);
                }
            }
            if (this_rowsnum.Count > 0)
            {
                // Rows are removed from the highest index down so that lower indices stay valid.
                // For example, with duplicates at rows 2 and 5, removing row 2 first would shift
                // row 5 to row 4.
                this_rowsnum.Sort();
                this_rowsnum.Reverse();
                foreach (int aa in this_rowsnum)
                {
                    // For example, rows "A", "B", "A" give this_rowsnum = [2], so only the third
                    // row is removed.
                    datan.Rows.RemoveAt(aa);
                }
            }
        }

        // 팝업메세지 창
        private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
        {
            kjuclass.Form1 pop_su = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.Bottom_Center)
            {
                kju_margin_x = 20,
                kju_image_view = true,
                kju_image_size = new Size(40, 40),
                kju_image = icon,
                kju_Parent_location = TopLevelControl.Location,
                kju_Parent_size = TopLevelControl.Size,
                kju_X_move = -10
            };
            pop_su.ShowDialog();
            // A form shown with ShowDialog isn't disposed when it closes, so it is disposed here
            // once the user dismisses it.
            pop_su.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column1 limits typed text to 9 characters, and user row deletion is turned off, so the
        /// duplicate check is the only code here that removes rows.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnStyle = new DataGridViewCellStyle();
            this.label3 = new Label();
            this.dataGridView1 = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.button1 = new Button();
            this.button2 = new Button();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.DimGray;
            this.label3.Location = new Point(9, 9);
            this.label3.Name = "label3";
            this.label3.Size = new Size(261, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "▣ 내일정에 사용할 항목을 설정할 수 있습니다.";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = Color.Honeydew;
            headerStyle.Font = new Font("굴림", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.Column1 });
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = Color.White;
            cellStyle.Font = new Font("굴림", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = cellStyle;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.ImeMode = ImeMode.Hangul;
            this.dataGridView1.Location = new Point(8, 34);
            this.dataGridView1.Margin = new Padding(1);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidth = 51;
            rowsStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.RowsDefaultCellStyle = rowsStyle;
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.WhiteSmoke;
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.Black;
            this.dataGridView1.RowTemplate.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.ScrollBars = ScrollBars.Vertical;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(505, 322);
            this.dataGridView1.TabIndex = 7;
            this.dataGridView1.Tag = "0";
            this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(this.DataGridView1_CellValueChanged);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            columnStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnStyle.WrapMode = DataGridViewTriState.True;
            this.Column1.DefaultCellStyle = columnStyle;
            this.Column1.HeaderText = "내일정 항목";
            this.Column1.MaxInputLength = 9;
            this.Column1.MinimumWidth = 6;
            this.Column1.Name = "Column1";
            this.Column1.Resizable = DataGridViewTriState.False;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button1.Location = new Point(342, 366);
            this.button1.Name = "button1";
            this.button1.Size = new Size(100, 24);
            this.button1.TabIndex = 8;
            this.button1.Text = "확 인";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.Button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button2.Location = new Point(448, 366);
            this.button2.Name = "button2";
            this.button2.Size = new Size(59, 24);
            this.button2.TabIndex = 9;
            this.button2.Text = "취소";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.Button2_Click);
            // 
            // pop_myschedule_hangmok
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(519, 398);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "pop_myschedule_hangmok";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "내일정 항목 설정";
            this.Load += new EventHandler(this.Pop_myschedule_hangmok_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
