/*
 * Shows the signed-in teacher's bookings in a three-column grid and turns a chosen row back into
 * request strings for its owner. refresh_myform keeps a copy of the raw records in ee_nae in the
 * same order as the grid rows. Because the grid cannot be sorted, a row index also indexes ee_nae.
 * A double-click or a confirmed 예약취소 picks fields from that record and raises FormSendEvent with
 * them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    // 나의 특별실 예약: the signed-in teacher's bookings, as Form1 keeps them in tw_tb_mymy_list
    // (room ム booking key ム day header ム week index ム record number; the key's last digit is the
    // period's row). Form1 finds the open window by its Name and refreshes it with refresh_myform.
    public class pop_tb_myviewForm2 : Form
    {
        public delegate void FormSendDataHandler(object obj);
        public event FormSendDataHandler FormSendEvent;

        private DataGridView dataGridView1;
        private Button button1;
        private Button button2;
        private List<string> ee_nae = new List<string>();

        public pop_tb_myviewForm2()
        {
            InitializeComponent();
        }

        public List<string> Ee_nae
        {
            // Write-only: assigning a list redraws the grid at once through refresh_myform.
            set { refresh_myform(value); }
        }

        public void refresh_myform(List<string> nae)
        {
            // The list is copied, so later changes to the caller's list cannot move it out of step
            // with the grid rows.
            ee_nae = new List<string>(nae);
            dataGridView1.Rows.Clear();
            foreach (string each in ee_nae)
            {
                string[] seg = each.Split('ム');
                // The period shown is the key's last digit plus one, so a key ending in "3" shows
                // "4교시". That last character must be a digit, or int.Parse throws.
                int vv = int.Parse(seg[1].Substring(seg[1].Length - 1)) + 1;
                dataGridView1.Rows.Add(seg[0], seg[2], vv.ToString() + "교시");
            }
            dataGridView1.ClearSelection();
        }

        // A double-click sends room ム week ム key: Form1 shows that week of that room.
        private void DataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header gives RowIndex -1.
            if (e.RowIndex < 0) return;
            string[] seg = ee_nae[e.RowIndex].Split('ム');
            FormSendEvent?.Invoke(seg[0] + "ム" + seg[3] + "ム" + seg[1]);
        }

        // 예약취소 sends room ム key: Form1 deletes this teacher's booking of that key.
        private void Button1_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count == 0) return;
            // MultiSelect is off, so at most one row is selected.
            int rr = dataGridView1.SelectedRows[0].Index;
            // Spaces are stripped from the day header so the question reads compactly.
            string mm = "《 " + dataGridView1[0, rr].Value + " " + dataGridView1[1, rr].Value.ToString().Replace(" ", "") + " " + dataGridView1[2, rr].Value + " 》의 예약을 취소할까요?";
            kjuclass.Form1 cc = new kjuclass.Form1(2, true, mm, "예", "아니오", "취소");
            cc.kju_margin_x = 20;
            cc.kju_image_view = true;
            cc.kju_image_size = new Size(40, 40);
            cc.kju_image = kjuclass.Form1.image_selection.IS_14질문;
            cc.kju_Parent_location = Location;
            cc.kju_Parent_size = Size;
            cc.kju_X_move = -10;
            DialogResult kw = cc.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            cc.Dispose();
            // Only 예 goes on. 아니오 and the 취소 result both leave the booking untouched.
            if (kw != DialogResult.Yes) return;
            string[] seg = ee_nae[rr].Split('ム');
            FormSendEvent?.Invoke(seg[0] + "ム" + seg[1]);
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView { Location = new Point(8, 8), BackgroundColor = Color.White, Size = new Size(330, 260), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false, RowHeadersVisible = false, MultiSelect = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            this.dataGridView1.Columns.Add("Column1", "특별실");
            this.dataGridView1.Columns.Add("Column2", "요일");
            this.dataGridView1.Columns.Add("Column3", "교시");
            foreach (DataGridViewColumn c in this.dataGridView1.Columns) c.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.DataGridView1_CellDoubleClick);
            this.button1 = new Button { Text = "예약취소", Location = new Point(182, 276), Size = new Size(75, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.button1.Click += new EventHandler(this.Button1_Click);
            this.button2 = new Button { Text = "닫 기", Location = new Point(263, 276), Size = new Size(75, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.button2.Click += new EventHandler(this.Button2_Click);
            this.ClientSize = new Size(346, 310);
            this.Controls.AddRange(new Control[] { this.dataGridView1, this.button1, this.button2 });
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "pop_tb_myviewForm2";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "나의 특별실 예약";
        }
    }
}
