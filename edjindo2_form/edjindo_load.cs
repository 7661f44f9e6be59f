/*
 * Loads and prepares this form's progress grid. It fills row headers with date-and-period labels
 * read from year_table. It pads the subject table in the second database up to the number of
 * scheduled periods, and colors rows by markers in two grid columns. Most paths branch on isjundam
 * and on selected_subj ("국@@", "통" or any other), and most have two overloads: one opens its own
 * connection, the other uses the caller's. secondTermCode is read from time_table the first time a
 * loader finds it empty and is then shared, while the term radio buttons turn it into an ano
 * filter. The Load handler sets stokk before load_data, and only afterwards sets data_changed
 * false and stok true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.edjindo2_form
{
    public sealed partial class edjindo : Form
    {
        /// <summary>
        /// Only when not isjundam and the table named by ss has no rows, inserts a single row with
        /// sno 1 and the fixed term-summary text; for "통" the row also sets ayoung. ss is
        /// concatenated into the SQL as a table name, so it must already be a valid table name.
        /// </summary>
        private void fix_sj_mu(string ss, System.Data.OleDb.OleDbConnection Conn) // 단원이 없으면 학기말 총정리 넣기
        {
            if (!isjundam && (int)(new System.Data.OleDb.OleDbCommand("Select count(sno2) From " + ss, Conn).ExecuteScalar()) == 0)
            {
                if (selected_subj == "통")
                    (new System.Data.OleDb.OleDbCommand("insert into " + ss + "(sno, ayoung, sdan, ssub, scs, sct) values(1, '즐', '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1')", Conn)).ExecuteNonQuery();
                else
                    (new System.Data.OleDb.OleDbCommand("insert into " + ss + "(sno, sdan, ssub, scs, sct) values(1, '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1')", Conn)).ExecuteNonQuery();

            }
        }

        private void re_load_data()
        {
            // Remembers the top visible row so the user stays at the same scroll position after
            // load_data rebuilds the grid.
            int n = dataGridView1.FirstDisplayedScrollingRowIndex;
            load_data();
            // Restoring can throw, for example when the reload produced fewer rows than the saved
            // index. That exception is ignored and the grid keeps the position load_data left.
            try
            {
                dataGridView1.FirstDisplayedScrollingRowIndex = n;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same as the parameterless overload, but passes the caller's open connection through to
        /// load_data.
        /// </summary>
        private void re_load_data(System.Data.OleDb.OleDbConnection Conn)
        {
            int n = dataGridView1.FirstDisplayedScrollingRowIndex;
            load_data(Conn);
            try
            {
                dataGridView1.FirstDisplayedScrollingRowIndex = n;
            }
            catch
            {
            }
        }

        /// <summary>
        /// True for exactly four area codes; is_chang_ya below accepts the same four plus "안".
        /// </summary>
        private bool is_chang_y(string a)
        {
            if (a == "자" || a == "동" || a == "봉" || a == "진")  // 영역이 창의체험인가?
                return true;
            else
                return false;
        }

        private bool is_chang_ya(string a)
        {
            if (a == "자" || a == "동" || a == "봉" || a == "진" || a == "안")  // 영역이 창의체험인가?
                return true;
            else
                return false;
        }

        /// <summary>
        /// Maps the five codes accepted by is_chang_ya to 0 through 4 in the same order.
        /// </summary>
        private int get_changche_youngyuk_idx(string a)
        {
            if (a == "자")
                return 0;
            else if (a == "동")
                return 1;
            else if (a == "봉")
                return 2;
            else if (a == "진")
                return 3;
            else if (a == "안")
                return 4;
            // Any other input, including an empty string, also yields 0, so a result of 0 alone
            // cannot tell "자" apart from an unknown code.
            return 0;
        }

        /// <summary>
        /// Only the exact value "동아" is expanded; every other string, including longer ones
        /// starting with it, is returned unchanged.
        /// </summary>
        private string fix_donga(string a)
        {
            if (a == "동아")  // 동아리
                return "동아리";
            else
                return a;

        }

        /// <summary>
        /// Returns baseno from the first basesmmd row that has abase '4', or "0" when no row
        /// matches. With no ORDER BY, the row chosen among several matches depends on the provider.
        /// </summary>
        private string get_st2_mdno_by_smmd(System.Data.OleDb.OleDbConnection Connsmmd)
        {
            string str_mdno = "0";
            System.Data.OleDb.OleDbCommand odc = new System.Data.OleDb.OleDbCommand("Select baseno From basesmmd Where abase = '4'", Connsmmd);
            System.Data.OleDb.OleDbDataReader reader = odc.ExecuteReader();
            // The break stops after the first row, so at most one value is read.
            while (reader.Read())
            {
                str_mdno = reader[0].ToString();
                break;
            }
            reader.Close();

            return str_mdno;
        }
        /// <summary>
        /// Paints every cell of each row whose is_hjg code is non-empty: "1" gives SkyBlue, "3"
        /// gives PaleGreen, and anything else (code "2") gives Gold. Rows with an empty code are
        /// not touched, so they keep whatever color they already had.
        /// </summary>
        private void set_jujae_color()
        {
            string y = get_subj_yeargun().Substring(1);
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                string hjg = is_hjg(i);
                if (hjg != "")
                {
                    Color cr = (Color.Gold);
                    if (hjg == "1")
                        cr = Color.SkyBlue;
                    else if (hjg == "3")
                        cr = Color.PaleGreen;
                    for (int j = 0; j < dataGridView1.ColumnCount; j++)
                    {
                        dataGridView1[j, i].Style.BackColor = cr;
                    }
                }
            }
        }
        /// <summary>
        /// nae is a '_'-separated list whose items have the form prefix.rest. The method returns
        /// true as soon as any non-empty prefix is contained in haksim_code[subj_yeargun]. For
        /// example, "3.1_5.2" checks "3" and then "5", and an empty nae is false.
        /// </summary>
        private bool is_haksim(string subj_yeargun, string nae)
        {
            if (nae == "")
                return false;
            string[] ss = nae.Split('_');
            foreach (string s in ss)
            {
                string[] ss1 = s.Split('.');
                string hh = ss1[0];
                if (hh != "")
                {
                    // If the lookup throws, for example because of a missing key, that item simply
                    // counts as no match and the loop moves on.
                    try
                    {
                        if (haksim_code[subj_yeargun].Contains(hh))
                            return true;
                    }
                    catch { }
                }
            }
            return false;
        }

        /// <summary>
        /// Groups ayear into the bands "12", "34" and "56" and appends the band to selected_subj.
        /// "3" and "4" give "34", "5" and "6" give "56", and any other value, including "1", "2" or
        /// empty, gives "12". So "통" with ayear "1" becomes "통12".
        /// </summary>
        private string get_subj_yeargun()
        {
            string yg = "12";
            if (ayear == "3" || ayear == "4")
                yg = "34";
            else if (ayear == "5" || ayear == "6")
                yg = "56";
            return this.selected_subj + yg;
        }

        /// <summary>
        /// A non-empty a is returned as is. An empty a advances the caller's counter and returns
        /// its new value, so with sson 3 an empty a yields "4" and leaves sson at 4.
        /// </summary>
        private string conv_4_sgno(string a, ref int sson)
        {
            if (a == "")
            {
                sson++;
                return sson.ToString();
            }
            else
                return a;
        }

        /// <summary>
        /// Looks up anow in year_table for the given date and period. If several rows match, the
        /// last one read wins. When nothing matches or the value is empty, it falls back to the
        /// counter exactly as conv_4_sgno does.
        /// </summary>
        private string conv_4_sgno_jd(string mmdd, string chasi, System.Data.OleDb.OleDbConnection Conny, ref int sson)
        {
            string sg = "";
            System.Data.OleDb.OleDbCommand oledc = new System.Data.OleDb.OleDbCommand("Select anow From year_table Where adate = ? and achasi = ?", Conny);
            // Null arguments are sent as empty strings so the parameters always carry a value.
            oledc.Parameters.AddWithValue("@adate", mmdd ?? "");
            oledc.Parameters.AddWithValue("@achasi", chasi ?? "");
            System.Data.OleDb.OleDbDataReader reader = oledc.ExecuteReader();
            while (reader.Read())
            {
                sg = reader[0].ToString();
            }
            reader.Close();
            if (sg == "")
            {
                sson++;
                return sson.ToString();
            }
            else
                return sg;
        }

        /// <summary>
        /// Renumbers the xcolumn_ano cells 1, 2, 3 … in current display order, overwriting whatever
        /// numbers were there.
        /// </summary>
        private void set_gridview_sno()
        {
            int sson = 1;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                dataGridView1[xcolumn_ano, i].Value = sson.ToString();
                sson++;
            }
        }

        /// <summary>
        /// The xcolumn_spi marker takes precedence: "h" gives "1" and any other non-empty value
        /// gives "2". Only when that cell is empty is Column_sp1 checked, where "g" gives "3".
        /// Otherwise the result is "". set_jujae_color turns these codes into colors.
        /// </summary>
        private string is_hjg(int i) // 재량, 희망차시 여부를 판단
        {
            string str_h = dataGridView1[xcolumn_spi, i].FormattedValue.ToString();
            if (str_h != "")
            {
                if (str_h == "h")
                    return "1";
                else
                    return "2";
            }
            string str_g = dataGridView1[Column_sp1.Index, i].FormattedValue.ToString();
            if (str_g == "g")
            {
                return "3";
            }
            return "";
        }

        /// <summary>
        /// Chooses the label loader. The isjundam, "국@@" and "통" branches each clear isnotloading
        /// themselves; the general path clears it here and sets it true again only after a complete
        /// load.
        /// </summary>
        private void load_month_day()
        {
            if (isjundam)
            {
                load_month_day_jd();
                return;
            }
            else if (selected_subj == "국@@")
            {
                load_month_day_guk();
                return;
            }
            else if (selected_subj == "통")
            {
                load_month_day_tong();
                return;
            }
            else isnotloading = false;
            // Without stokk the method returns with isnotloading still false and the headers
            // unchanged.
            if (!stokk) return;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                dataGridView1.Rows[i].HeaderCell.Value = "";
            }
            dataGridView1.TopLeftHeaderCell.Value = "월.일-교시";
            System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection(ConStr);
            Conn.Open();
            // Requires time_table to have a row with u1 '2'; the first such row read supplies the
            // shared code for every later loader.
            if (secondTermCode == "") // 초기화 안된 경우
            {
                System.Data.OleDb.OleDbCommand oleDc = new System.Data.OleDb.OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conn);
                System.Data.OleDb.OleDbDataReader read = oleDc.ExecuteReader();
                read.Read();
                secondTermCode = read[0].ToString();
                read.Close();
            }
            string hakkito;
            // The first-term button selects rows before the code and the second term selects the
            // rest. With code "120", term 1 covers ano below 120. The code is inserted as literal
            // SQL, so it must be numeric text.
            if (radioButton_hak1.Checked)
                hakkito = "ano < " + secondTermCode;
            else
                hakkito = "ano >= " + secondTermCode;
            int idx = 0;
            string s = ""; // 월.일 등이 들어갈 자리
            // Labels include ailsu '1', '5' and '4', while set_jindo_sisu_other counts only '1'
            // and '5' when padding the subject table.
            System.Data.OleDb.OleDbCommand oleDc1 = new System.Data.OleDb.OleDbCommand("Select adate, aday, achasi, ailsu, aweekt From year_table Where (asubj = ?)  and (" + hakkito + ") and (ailsu in('1', '5', '4')) order by ano", Conn);
            oleDc1.Parameters.AddWithValue("@asubj", selected_subj ?? "");
            System.Data.OleDb.OleDbDataReader reader = oleDc1.ExecuteReader(); // 해당 과목을 월일로
            while (reader.Read())
            {
                // idx keeps counting past the grid's row count, so total_datachasi reflects every
                // scheduled period. With 40 periods and 35 rows, 35 headers are set and
                // total_datachasi becomes 40.
                if (idx < dataGridView1.RowCount)
                {
                    // Header format is the week label, a space, adate, aday in parentheses, a
                    // dash, then the periods shifted up by one. An achasi of "2,3" is shown as
                    // "3,4".
                    s = FormatWeekLabel(reader[4].ToString()) + " " + reader[0].ToString() + "(" + reader[1].ToString() + ")-" + fix_chasi_p1(reader[2].ToString());
                    dataGridView1.Rows[idx].HeaderCell.Value = s;
                }
                idx++;
            }
            reader.Close();
            total_datachasi = idx;
            Conn.Close();
            isnotloading = true;
        }

        /// <summary>
        /// Uses no database. It copies jd_month_day, which load_month_day_sgno_jd must have filled
        /// beforehand; otherwise headers stay empty and total_datachasi becomes 0.
        /// </summary>
        private void load_month_day_jd()
        {
            isnotloading = false;
            if (!stokk) return;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                dataGridView1.Rows[i].HeaderCell.Value = "";
            }
            dataGridView1.TopLeftHeaderCell.Value = "월.일-교시";

            for (int i = 0; i < jd_month_day.Count; i++)
            {
                if (i < dataGridView1.RowCount)
                {
                    
                    dataGridView1.Rows[i].HeaderCell.Value = jd_month_day[i];
                }
            }
            total_datachasi = jd_month_day.Count;
            isnotloading = true;
        }

        /// <summary>
        /// Opens year_table.mdb relative to the current working directory through the Jet 4.0
        /// provider, instead of using ConStr.
        /// </summary>
        private void load_month_day_sgno_jd() // 준담당 창체 선택적으로 열람하여 자신의 교과로 변환하기 위한 함수
        {
            System.Data.OleDb.OleDbConnection Conny = new System.Data.OleDb.OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conny.Open();
            load_month_day_sgno_jd(Conny);
            Conny.Close();
        }

        /// <summary>
        /// Rebuilds jd_month_day and the two anow lists from scratch. jd_month_day gets one label
        /// per matched row in ano order, while each matched row's anow goes to exactly one of the
        /// two lists.
        /// </summary>
        private void load_month_day_sgno_jd(System.Data.OleDb.OleDbConnection Conny) // 준담당 창체 선택적으로 열람하여 자신의 교과로 변환하기 위한 함수
        {
            this.jd_month_day.Clear();
            this.progressStudentNos.Clear();
            this.progressStudentNosSecond.Clear();
            if (secondTermCode == "") // 초기화 안된 경우
            {
                System.Data.OleDb.OleDbCommand oleDc = new System.Data.OleDb.OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conny);
                System.Data.OleDb.OleDbDataReader read = oleDc.ExecuteReader();
                read.Read();
                secondTermCode = read[0].ToString();
                read.Close();
            }
            string hakkito;
            if (radioButton_hak1.Checked)
                hakkito = "ano < " + secondTermCode;
            else
                hakkito = "ano >= " + secondTermCode;
            string asubj = get_jd_sub();
            // LIKE is only a prefilter. asubj and sp3 hold 'レ'-separated codes, and a row counts
            // only when one element equals the code exactly.
            System.Data.OleDb.OleDbCommand oleDc1 = new System.Data.OleDb.OleDbCommand("Select adate, aday, achasi, anow, asubj, sp3, aweekt From year_table Where (asubj like ? or sp3 like ?) and (" + hakkito + ") and (ailsu in('1', '5', '4')) order by ano", Conny);
            oleDc1.Parameters.AddWithValue("@asubj", "%" + asubj + "%");
            oleDc1.Parameters.AddWithValue("@sp3", "%" + asubj + "%");
            System.Data.OleDb.OleDbDataReader reader = oleDc1.ExecuteReader(); // 해당 과목을 월일로
            while (reader.Read())
            {
                List<string> ls1 = new List<string>(reader[4].ToString().Split('レ')); // 본담당
                List<string> ls2 = new List<string>(reader[5].ToString().Split('レ')); // 준담당
                if (ls1.Contains(asubj) || ls2.Contains(asubj))
                {
                    jd_month_day.Add(FormatWeekLabel(reader[6].ToString()) + " " + reader[0].ToString() + "(" + reader[1].ToString() + ")-" + fix_chasi_p1(reader[2].ToString()));
                    // A row whose code appears in both lists is treated as sp3, so its anow goes
                    // to progressStudentNosSecond.
                    if (ls2.Contains(asubj))
                        progressStudentNosSecond.Add(reader[3].ToString());
                    else
                        progressStudentNos.Add(reader[3].ToString());
                }
            }
            reader.Close();
        }

        /// <summary>
        /// "창체" maps to "창-00". Any other text is split on '-' into the first character of the
        /// first part, a dash, and the second and third parts joined, so "AB-1-2" becomes "A-12".
        /// The text needs at least three dash-separated parts.
        /// </summary>
        private string get_jd_sub() // 준담당 창체 선택적으로 열람하여 자신의 교과로 변환하기 위한 함수
        {
            if (comboBox1.Text == "창체")
                return "창-00";
            string[] ss = comboBox1.Text.Split('-');
            return ss[0][0].ToString() + "-" + ss[1] + ss[2];
        }
   
        /// <summary>
        /// Same steps as the general loader in load_month_day, but the subject filter is the fixed
        /// set '국', '듣', '읽', '쓰' rather than selected_subj.
        /// </summary>
        private void load_month_day_guk()
        {
            isnotloading = false;
            if (!stokk) return;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                dataGridView1.Rows[i].HeaderCell.Value = "";
            }
            dataGridView1.TopLeftHeaderCell.Value = "월.일-교시";
            System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection(ConStr);
            Conn.Open();
            if (secondTermCode == "") // 초기화 안된 경우
            {
                System.Data.OleDb.OleDbCommand oleDc = new System.Data.OleDb.OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conn);
                System.Data.OleDb.OleDbDataReader read = oleDc.ExecuteReader();
                read.Read();
                secondTermCode = read[0].ToString();
                read.Close();
            }
            string hakkito;
            if (radioButton_hak1.Checked)
                hakkito = "ano < " + secondTermCode;
            else
                hakkito = "ano >= " + secondTermCode;
            int idx = 0;
            string s = ""; // 월.일 등이 들어갈 자리
            System.Data.OleDb.OleDbCommand oleDc1 = new System.Data.OleDb.OleDbCommand("Select adate, aday, achasi, ailsu, aweekt From year_table Where (asubj in ('국', '듣', '읽', '쓰'))  and (" + hakkito + ") and (ailsu in('1', '5', '4')) order by ano", Conn);
            System.Data.OleDb.OleDbDataReader reader = oleDc1.ExecuteReader(); // 해당 과목을 월일로
            while (reader.Read())
            {
                if (idx < dataGridView1.RowCount)
                {
                    s = FormatWeekLabel(reader[4].ToString()) + " " + reader[0].ToString() + "(" + reader[1].ToString() + ")-" + fix_chasi_p1(reader[2].ToString());
                    dataGridView1.Rows[idx].HeaderCell.Value = s;
                }
                idx++;
            }
            reader.Close();
            total_datachasi = idx;
            Conn.Close();
            isnotloading = true;
        }

        /// <summary>
        /// Same as the general loader for the fixed set '통', '바', '슬', '즐'. It also recounts
        /// per-subject periods into psisu_tong_hangsa.
        /// </summary>
        private void load_month_day_tong()
        {
            isnotloading = false;
            if (!stokk) return;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                dataGridView1.Rows[i].HeaderCell.Value = "";
            }
            dataGridView1.TopLeftHeaderCell.Value = "월.일-교시";

            // Counters are zeroed first so repeated loads do not accumulate.
            for (int i = 0; i < psisu_tong_hangsa.Length; i++)
            {
                psisu_tong_hangsa[i] = 0;
            }

            // The using block disposes the connection even if a query throws.
            using (System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection(ConStr))
            {
                Conn.Open();
                if (secondTermCode == "") // 초기화 안된 경우
                {
                    System.Data.OleDb.OleDbCommand oleDc = new System.Data.OleDb.OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conn);
                    System.Data.OleDb.OleDbDataReader read = oleDc.ExecuteReader();
                    read.Read();
                    secondTermCode = read[0].ToString();
                    read.Close();
                }
                string hakkito;
                if (radioButton_hak1.Checked)
                    hakkito = "ano < " + secondTermCode;
                else
                    hakkito = "ano >= " + secondTermCode;
                int idx = 0;
                string s = ""; // 월.일 등이 들어갈 자리
                System.Data.OleDb.OleDbCommand oleDc1 = new System.Data.OleDb.OleDbCommand("Select adate, aday, achasi, ailsu, asubj, aweekt From year_table Where (asubj in ('통', '바', '슬', '즐'))  and (" + hakkito + ") and (ailsu in('1', '5', '4')) order by ano", Conn);
                System.Data.OleDb.OleDbDataReader reader = oleDc1.ExecuteReader(); // 해당 과목을 월일로
                while (reader.Read())
                {
                    if (idx < dataGridView1.RowCount)
                    {
                        s = FormatWeekLabel(reader[5].ToString()) + " " + reader[0].ToString() + "(" + reader[1].ToString() + ")-" + fix_chasi_p1(reader[2].ToString());
                        dataGridView1.Rows[idx].HeaderCell.Value = s;
                    }
                    idx++;
                    // Only non-'4' rows are tallied. A '슬' row with ailsu '1' increments slot 1,
                    // while '통' and '즐' both land in slot 2.
                    if (reader[3].ToString() != "4")
                        psisu_tong_hangsa[get_index_tongsubj(reader[4].ToString())]++;
                }
                reader.Close();
                total_datachasi = idx;
                Conn.Close();
            }
            isnotloading = true;
        }

        /// <summary>
        /// "바" gives 0 and "슬" gives 1; every other value, including "통", "즐" and empty, gives 2.
        /// </summary>
        private int get_index_tongsubj(string ss)
        {
            if (ss == "바")
                return 0;
            else if (ss == "슬")
                return 1;
            else
                return 2;

        }

        /// <summary>
        /// Opens the ConStr1 database, which holds the per-subject tables, for the dispatching
        /// overload and closes it afterwards.
        /// </summary>
        private void set_jindo_sisu()
        {
            System.Data.OleDb.OleDbConnection Conn1 = new System.Data.OleDb.OleDbConnection(ConStr1);
            Conn1.Open();
            set_jindo_sisu(Conn1);
            Conn1.Close();
        }

        /// <summary>
        /// isjundam is checked before stokk, so the jd path runs even when stokk is false, while
        /// every other path requires stokk.
        /// </summary>
        private void set_jindo_sisu(System.Data.OleDb.OleDbConnection Conn1)
        {
            if (isjundam)
            {
                set_jindo_sisu_jd(Conn1);
                return;
            }
            else if (!stokk)
                return;
            else if (selected_subj == "국@@")
            {
                set_jindo_sisu_guk(Conn1);
                return;
            }
            else if (selected_subj == "통")
            {
                set_jindo_sisu_tong(Conn1);
                return;
            }
            set_jindo_sisu_other(Conn1);
        }

        /// <summary>
        /// Returns at once for isjundam; otherwise opens ConStr1 for the overload below.
        /// </summary>
        private void set_jindo_sisu_other()
        {
            if (isjundam)
                return;
            System.Data.OleDb.OleDbConnection Conn1 = new System.Data.OleDb.OleDbConnection(ConStr1);
            Conn1.Open();
            set_jindo_sisu_other(Conn1);
            Conn1.Close();
        }

        /// <summary>
        /// Repeats the isjundam check because this overload can also be called directly with a
        /// connection.
        /// </summary>
        private void set_jindo_sisu_other(System.Data.OleDb.OleDbConnection Conn1)
        {
            if (isjundam)
                return;
            System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection(ConStr);
            Conn.Open();
            if (secondTermCode == "") // 초기화 안된 경우
            {
                System.Data.OleDb.OleDbCommand oleDc = new System.Data.OleDb.OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conn);
                System.Data.OleDb.OleDbDataReader read = oleDc.ExecuteReader();
                read.Read();
                secondTermCode = read[0].ToString();
                read.Close();
            }
            string hakkito;
            if (radioButton_hak1.Checked)
                hakkito = "ano < " + secondTermCode;
            else
                hakkito = "ano >= " + secondTermCode;
            string sqlstr;
            // Counts scheduled periods of the subject for the selected term, using only ailsu '1'
            // and '5'.
            sqlstr = "Select count(ano) From year_table Where (asubj = ?)  and (" + hakkito + ") and (ailsu in('1', '5'))";
            System.Data.OleDb.OleDbCommand countCmd = new System.Data.OleDb.OleDbCommand(sqlstr, Conn);
            countCmd.Parameters.AddWithValue("@asubj", selected_subj ?? "");
            int sisu = (int)countCmd.ExecuteScalar();
            Conn.Close();
            // Enforces a minimum of five rows: a count of 3 is raised to 5.
            if (sisu <= 5) sisu = 5; // 최저 5차시
            sqlstr = "Select count(sno) From " + selected_subj;
            int cha = (int)(new System.Data.OleDb.OleDbCommand(sqlstr, Conn1)).ExecuteScalar();
            // Only pads and never deletes. With sisu 34 and 30 existing rows, sno 31 to 34 are
            // appended and arrange_sno then reorders the table; when cha is at least sisu nothing
            // changes.
            if (cha < sisu)
            {
                int n = cha + 1;
                int k = sisu - cha;
                int j = 0;
                while (j < k)
                {
                    sqlstr = "insert into " + selected_subj + "(sno, sdan, ssub, scs, sct) values(" + n.ToString() + ", '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1')";
                    // Tables "A" and "B" get the padding rows with empty unit and subunit text
                    // instead of the summary wording.
                    if (selected_subj == "A" || selected_subj == "B")
                        sqlstr = "insert into " + selected_subj + "(sno, sdan, ssub, scs, sct) values(" + n.ToString() + ", '', '', '1', '1')";
                    (new System.Data.OleDb.OleDbCommand(sqlstr, Conn1)).ExecuteNonQuery();
                    j++;
                    n++;
                }
                arrange_sno(selected_subj, Conn1);
            }
            else if (cha == 0 && sisu == 0)
            {
                int n = 1;
                sqlstr = "insert into " + selected_subj + "(sno, sdan, ssub, scs, sct) values(" + n.ToString() + ", '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1')";
                (new System.Data.OleDb.OleDbCommand(sqlstr, Conn1)).ExecuteNonQuery();
            }

        }

        private void set_jindo_sisu_guk()
        {
            if (isjundam)
                return;
            System.Data.OleDb.OleDbConnection Conn1 = new System.Data.OleDb.OleDbConnection(ConStr1);
            Conn1.Open();
            set_jindo_sisu_guk(Conn1);
            Conn1.Close();
        }

        private void set_jindo_sisu_guk(System.Data.OleDb.OleDbConnection Conn1)
        {
            if (isjundam)
                return;
            System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection(ConStr);
            Conn.Open();
            if (secondTermCode == "") // 초기화 안된 경우
            {
                System.Data.OleDb.OleDbCommand oleDc = new System.Data.OleDb.OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conn);
                System.Data.OleDb.OleDbDataReader read = oleDc.ExecuteReader();
                read.Read();
                secondTermCode = read[0].ToString();
                read.Close();
            }
            string hakkito;
            if (radioButton_hak1.Checked)
                hakkito = "ano < " + secondTermCode;
            else
                hakkito = "ano >= " + secondTermCode;
            // The period count spans all four codes '국', '듣', '읽', '쓰' together.
            int sisu = (int)(new System.Data.OleDb.OleDbCommand("Select count(ano) From year_table Where (asubj in('국', '듣', '읽', '쓰'))  and (" + hakkito + ") and (ailsu in('1', '5'))", Conn)).ExecuteScalar();
            Conn.Close();
            if (sisu <= 5) sisu = 5; // 최저 5차시
            int cha = (int)(new System.Data.OleDb.OleDbCommand("Select count(sno) From " + selected_subj, Conn1)).ExecuteScalar();
            if (cha < sisu)
            {
                int n = cha + 1;
                int k = sisu - cha;
                int j = 0;
                // Appends the missing rows with sno continuing after the current count, each
                // tagged ayoung '읽기', then arrange_sno reorders the table.
                while (j < k)
                {
                    (new System.Data.OleDb.OleDbCommand("insert into " + selected_subj + "(sno, ayoung, sdan, ssub, scs, sct) values(" + n.ToString() + ", '읽기', '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1')", Conn1)).ExecuteNonQuery();
                    j++;
                    n++;
                }
                arrange_sno(selected_subj, Conn1);
            }
        }

        private void set_jindo_sisu_tong()
        {
            if (isjundam)
                return;
            System.Data.OleDb.OleDbConnection Conn1 = new System.Data.OleDb.OleDbConnection(ConStr1);
            Conn1.Open();
            set_jindo_sisu_tong(Conn1);
            Conn1.Close();
        }

        private void set_jindo_sisu_tong(System.Data.OleDb.OleDbConnection Conn1)
        {
            if (isjundam)
                return;
            System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection(ConStr);
            Conn.Open();
            if (secondTermCode == "") // 초기화 안된 경우
            {
                System.Data.OleDb.OleDbCommand oleDc = new System.Data.OleDb.OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conn);
                System.Data.OleDb.OleDbDataReader read = oleDc.ExecuteReader();
                read.Read();
                secondTermCode = read[0].ToString();
                read.Close();
            }
            string hakkito;
            if (radioButton_hak1.Checked)
                hakkito = "ano < " + secondTermCode;
            else
                hakkito = "ano >= " + secondTermCode;
            // Collects the asubj of each scheduled period in ano order, so li[k] is the subject of
            // the (k+1)-th period.
            List<string> li = new List<string>(300);
            System.Data.OleDb.OleDbCommand oleDc1 = new System.Data.OleDb.OleDbCommand("Select asubj From year_table Where asubj in ('통', '바', '슬', '즐') and (" + hakkito + ") and ailsu in ('1', '5') order by ano", Conn);
            System.Data.OleDb.OleDbDataReader reader = oleDc1.ExecuteReader();
            while (reader.Read())
            {
                li.Add(reader[0].ToString());
            }
            reader.Close();
            Conn.Close();
            int sisu = li.Count;
            // When five or fewer periods exist, the target becomes 5 and five "즐" entries are
            // appended, so li[k] stays in range for every k below 5.
            if (sisu <= 5)
            {
                sisu = 5;
                li.Add("즐");
                li.Add("즐");
                li.Add("즐");
                li.Add("즐");
                li.Add("즐");
            }
            int cha = (int)(new System.Data.OleDb.OleDbCommand("Select count(sno) From " + selected_subj, Conn1)).ExecuteScalar();
            if (cha < sisu)
            {
                int n = cha + 1;
                int k = cha;
                // k starts at the existing row count, so the new row with sno k+1 takes the
                // subject of the matching period. For example, li ["바","슬"] padded with five "즐"
                // entries and cha 1 inserts sno 2 to 5 with "슬", "즐", "즐", "즐".
                while (k < sisu)
                {
                    System.Data.OleDb.OleDbCommand insCmd = new System.Data.OleDb.OleDbCommand("insert into " + selected_subj + "(sno, ayoung, sdan, ssub, scs, sct) values(" + n.ToString() + ", ?, '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1')", Conn1);
                    insCmd.Parameters.AddWithValue("@ayoung", li[k] ?? "");
                    insCmd.ExecuteNonQuery();
                    
                    k++;
                    n++;
                }
                arrange_sno(selected_subj, Conn1);
            }
            else if (cha == 0 && sisu == 0)
            {
                (new System.Data.OleDb.OleDbCommand("insert into " + selected_subj + "(sno, ayoung, sdan, ssub, scs, sct) values(1, '즐', '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1')", Conn1)).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs only for isjundam, opening ConStr1 for the overload below.
        /// </summary>
        private void set_jindo_sisu_jd()
        {
            if (!isjundam)
                return;
            System.Data.OleDb.OleDbConnection Conn1 = new System.Data.OleDb.OleDbConnection(ConStr1);
            Conn1.Open();
            set_jindo_sisu_jd(Conn1);
            Conn1.Close();
        }

        /// <summary>
        /// Derives the term as "1" or "2" from the radio button and hands filling to
        /// apply_alldata.Form1.set_jundam_jindo_fill with both connections and comboBox1.Text.
        /// </summary>
        private void set_jindo_sisu_jd(System.Data.OleDb.OleDbConnection Conn1)
        {
            if (!isjundam)
                return;
            string ihak = "2";
            if (radioButton_hak1.Checked)
                ihak = "1";
            System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection(ConStr);
            Conn.Open();
            var app = new apply_alldata.Form1("1"); // 파라미터 1을 넘겨 구형 파라미터를 수정
            app.set_jundam_jindo_fill(Conn, "", ihak, comboBox1.Text, Conn1);
            Conn.Close();
        }

        /// <summary>
        /// Adds one to each number of a comma-separated period list: "0,2" gives "1,3" and "" gives
        /// "". Any element that int.Parse cannot read throws FormatException.
        /// </summary>
        private string fix_chasi_p1(string cc)
        {
            if (cc == "")
                return "";
            string sc = "";
            foreach (string t in cc.Split(','))
            {
                int c = int.Parse(t) + 1;
                sc += c.ToString() + ",";
            }
            return sc.TrimEnd(',');
        }

        /// <summary>
        /// Inverse of fix_chasi_p1: "1,3" gives "0,2", and "" gives "".
        /// </summary>
        private string fix_chasi_m1(string cc)
        {
            if (cc == "")
                return "";
            string sc = "";
            foreach (string t in cc.Split(','))
            {
                int c = int.Parse(t) - 1;
                sc += c.ToString() + ",";
            }
            return sc.TrimEnd(',');
        }


        /// <summary>
        /// Startup sequence: registry and ini settings, tooltips, term and week data, then the grid
        /// load for the isjundam or regular path, then form activation and post-load flags. stokk
        /// must be set before load_data because the loaders return early without it.
        /// </summary>
        private void edjindo_Load(object sender, EventArgs e)
        {
            load_regi();
            // 회전문위한 userdir 값을 로딩
            userdir = inicls.IniControl.getIni(@".\usd.ini", "login", "user");
            // hml_prt is set only when orid.ini hml/hmlp is "1" and syss.ini set/hmlp is any value
            // other than "0".
            if (inicls.IniControl.getIni(@".\orid.ini", "hml", "hmlp") == "1")
                if (inicls.IniControl.getIni(@".\syss.ini", "set", "hmlp") != "0")  // 하이러닝 여부
                    hml_prt = true;
            // Any failure in fix_SjPage is ignored so loading continues.
            try
            {
                sm_gong_hamsu.sm_hamsu smh = new sm_gong_hamsu.sm_hamsu();
                smh.fix_SjPage(false); // 특정교과 주석 수정여부
            }
            catch { }
            set_tooltip();
            set_ini();
            set_hakgiidx();
            loat_week_gigan();
            // comboBox1.Text needs at least four characters here, since its fourth character
            // becomes ayear.
            if (isjundam)
            {
                ayear = comboBox1.Text[3].ToString();
                selected_subj = get_jundam_st(comboBox1.Text);
                날짜교시옮기기ToolStripMenuItem.Visible = button9.Visible = false; // 준담당인 경우 옮기지 못하게
            }
            if (isjundam) // 교과별 담당선생님인 경우
            {
                // First run: restores the term from jindoSemester and selects the combo item equal
                // to jindoSubject, with the last match winning. It recomputes ayear and
                // selected_subj for the new selection, loads, then scrolls and selects the row for
                // jindoStudentNo. Any exception ends this block silently and startup carries on.
                if (!ee_jdmain) // 초기 구동하지는 않았던 경우
                {
                    try
                    {
                        if (jindoSemester == "1")
                            radioButton_hak1.Checked = true;
                        else
                            radioButton_hak2.Checked = true;
                        for (int i = 0; i < comboBox1.Items.Count; i++)
                        {
                            if (comboBox1.Items[i].ToString() == jindoSubject)
                                comboBox1.SelectedIndex = i;
                        }
                        ayear = comboBox1.Text[3].ToString();
                        selected_subj = get_jundam_st(comboBox1.Text);
                        stokk = true;
                        load_data();
                        int kes = get_dgidx(jindoStudentNo);
                        dataGridView1.FirstDisplayedScrollingRowIndex = set_first_cell(kes);
                        set_editsell_sellected(kes);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // Already initialized: just reloads and clears the selection that load_data
                    // may leave on the first row.
                    stokk = true;
                    load_data();
                    try
                    {
                        dataGridView1.ClearSelection();
                    }
                    catch { }
                }
            }
            else // 주석 수정할 필요가 있는가 문서를 불러와 점검하는 루틴
            {
                // Runs fix_sj_gojung_jujae_applyall with this form's position and size. A non-zero
                // result copies the three database files with copy_db_to_user before the grid is
                // loaded from them.
                apply_alldata.Form1 ap = new apply_alldata.Form1("1");
                int resu = ap.fix_sj_gojung_jujae_applyall(this.Location, this.Size);
                ap.Dispose();
                if (resu != 0)
                {
                    copy_db_to_user("year_table.mdb");
                    copy_db_to_user("sj1.mdb");
                    copy_db_to_user("sj2.mdb");
                }
                stokk = true;
                load_data();
                if (ismain)
                {
                    try
                    {
                        dataGridView1.ClearSelection();  // 열기할 때 첫번째 row가 선택되어 있지 않도록 하자
                    }
                    catch { }
                }
            }
            // Brings this form to the front after loading.
            this.Activate();  // 메인창에서 실행시키는 것에서 비활성화되는 문제가 있어 이것 추가
            try
            {
                this.loadform.Close();
            }
            catch { }
            // Reset after all loading, so changes made while filling the grid are not treated as
            // user edits; stok then marks startup as finished.
            this.data_changed = false; // 여기서부터 변경이 반영됨
            stok = true;
            if (!this.ismain)
                this.set_juan_visual();
            set_tonghap_sisu();
            // When reg_user_not is true, the cloud, damim and last-year buttons are disabled.
            if (dravalio.schoolmaster.smhamsu.SubjectNameHelper.reg_user_not())
                button_cloud.Enabled = button_damimload.Enabled = button_lastyear.Enabled = false;
            // For ayear "1" or "2", status label 3 is shown only when the combo text is "통합"; for
            // other years its visibility is left unchanged.
            if (ayear == "1" || ayear == "2")
            {
                if (comboBox1.Text != "통합")
                    toolStripStatusLabel3.Visible = false;
                else
                    toolStripStatusLabel3.Visible = true;
            }
            load_jindo_joungyou();
            // The initial backup is taken only when restart_form is false.
            if (!this.restart_form)
                backup_first_db();
        }


        /// <summary>
        /// Ensures smm.ini gumjung/subj holds four '_'-separated parts of lengths 7, 7, 8 and 8.
        /// Each part of the wrong length is replaced by the same part from get_gumjunginfo_fromweb
        /// if that part has the right length, or else by A's of that length.
        /// </summary>
        private void fix_gumjung_smm()
        {
            bool download = false;
            string stw = "";
            bool needsave = false;
            string[] ss = inicls.IniControl.getIni(@".\smm.ini", "gumjung", "subj").Split('_');
            // With fewer than four stored parts, the web string replaces the whole array once;
            // download keeps the later checks from fetching again in that case.
            if (ss.Length < 4)
            {
                stw = get_gumjunginfo_fromweb();
                download = true;
                ss = stw.Split('_');
                needsave = true;
            }
            // When the first branch did not run, each bad part makes its own
            // get_gumjunginfo_fromweb call. The result always has at least four parts, so indexes
            // 0 to 3 stay in range.
            if (ss[0].Length != 7)
            {
                if (download == false)
                    stw = get_gumjunginfo_fromweb();
                string str0 = stw.Split('_')[0];
                if (str0.Length == 7)
                    ss[0] = str0;
                else
                    ss[0] = "AAAAAAA";
                needsave = true;
            }
            if (ss[1].Length != 7)
            {
                if (download == false)
                    stw = get_gumjunginfo_fromweb();
                string str0 = stw.Split('_')[1];
                if (str0.Length == 7)
                    ss[1] = str0;
                else
                    ss[1] = "AAAAAAA";
                needsave = true;
            }
            if (ss[2].Length != 8)
            {
                if (download == false)
                    stw = get_gumjunginfo_fromweb();
                string str0 = stw.Split('_')[2];
                if (str0.Length == 8)
                    ss[2] = str0;
                else
                    ss[2] = "AAAAAAAA";
                needsave = true;
            }
            if (ss[3].Length != 8)
            {
                if (download == false)
                    stw = get_gumjunginfo_fromweb();
                string str0 = stw.Split('_')[3];
                if (str0.Length == 8)
                    ss[3] = str0;
                else
                    ss[3] = "AAAAAAAA";
                needsave = true;
            }
            // The ini file is rewritten only when some part was replaced or downloaded.
            if (needsave)
                inicls.IniControl.setIni(@".\smm.ini", "gumjung", "subj", ss[0] + "_" + ss[1] + "_" + ss[2] + "_" + ss[3]);
        }

        /// <summary>
        /// Reads gumjung_webnae from web_hamsu.Form1 and uses it only when, after trimming, it is
        /// not "ロ" and splits into at least four parts; otherwise it returns the built-in four-part
        /// default of A's.
        /// </summary>
        private string get_gumjunginfo_fromweb()
        {
            string gumjungsubj = "AAAAAAA_AAAAAAA_AAAAAAAA_AAAAAAAA";
            web_hamsu.Form1 wh = new web_hamsu.Form1(1);
            string h = wh.gumjung_webnae.Trim();
            if (h != "ロ" && h.Split('_').Length >= 4)
                gumjungsubj = h;
            return gumjungsubj;
        }
            
    }
}
