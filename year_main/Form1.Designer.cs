namespace year_main {
    using System;
    
    
    /// <summary>
    ///Form1에 대한 클래스입니다.
    ///</summary>
    public sealed partial class Form1 : System.Windows.Forms.Form {

        private void apply_jucha_reload()
        {
            int iWhereFrom = 504;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            dravalio.schoolmaster.apply_alldata.Form1 f = new
             dravalio.schoolmaster.apply_alldata.Form1(iWhereFrom);
            f.ShowDialog();

             f.Dispose();

             re_select_cells(true);   
            backup_db_undoredo(true);
            reset_listview_click_backcolor();   

            time_changed = true;
            button12.Enabled = true;

             sisu1.loadsisu();sisu1.load_gijun();

            reload_whatbutton();
            load_hangsaily();
        }
     
        private void label1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (picturebox_undo_enable)
            {
                pictureBox_undo.Image = System.Drawing.Image.FromFile("imag2\\blue17_back_c");
            }
        }

        private void label1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (picturebox_undo_enable)
            {
                do_undo();
                set_undo_redo_button();
                
            }
        }

        private void label2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (picturebox_redo_enable)
            {
                pictureBox_redo.Image = System.Drawing.Image.FromFile("imag2\\blue17_next_c");
            }
        }

        private void label2_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (picturebox_redo_enable)
            {
                do_redo();
                set_undo_redo_button();
            }
        }

        private string fix_chasi_p1(string cc)
        {
            if (cc == "")
                return "";
            string tmp = "";
            foreach (string s in cc.Split(new char[] { ',' }))
            {
                int x = int.Parse(s)+1;
                tmp += x.ToString() + ",";
            }
            return tmp.TrimEnd(new char[] { ',' });
        }

        private string fix_chasi_m1(string cc)
        {
            if (cc == "")
                return "";
            string tmp = "";
            foreach (string s in cc.Split(new char[] { ',' }))
            {
                int x = int.Parse(s) - 1;
                tmp += x.ToString() + ",";
            }
            return tmp.TrimEnd(new char[] { ',' });
        }
        
        private void button_memo_Click(object sender, EventArgs e)
        {
            re_select_cells(true);
            backup_db_undoredo(true); 
            string mm = "3";
            try
            {
                string[] n = yearTables[0].Month_date.Split(new char[] { '.' });
                if (n.Length == 2) mm = n[0];
            } catch { }
            dravalio.schoolmaster.year_table_memo.Form1 f = new
             dravalio.schoolmaster.year_table_memo.Form1();
            f.Ee_mm = mm;
            

            f.ShowDialog();

            if (f.Ee_dbchanged)
            {
                button12.Enabled = true;
                time_changed = true;
                reload_whatbutton();
            }
        }
        
        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 모든 사용 중인 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
