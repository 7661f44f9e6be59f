/*
 * Provides a natural-order string comparer that ranks runs of digits by numeric value, and a set
 * of Form1 helpers that batch-produce weekly study guides and format their text. The two public
 * batch methods pick one of five renderers by the index jj, either for each week of one class or
 * for each data file path. They collect each non-empty result name as an ".hwp" path under
 * "hwp\\", then either pass the paths to copy_file_ttofolder or show a message when nothing was
 * produced. The private helpers map one-character subject abbreviations to display names and
 * format page, period and date text. Some of them read event, notice and calendar rows through
 * OleDb connections that the caller has already opened.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections.Generic;


namespace dravalio.schoolmaster.sm_hml_maker
{
    #region StringComparer
    /// <summary>
    /// Sorts strings in natural order, so that "a9" comes before "a10". Both Compare overloads
    /// delegate to the nested static comparer.
    /// </summary>
    public class StringAsNumericComparer : IComparer<string>
    {
        /// <summary>
        /// Holds the stateless comparison logic as static methods. Callers need no instance of it.
        /// </summary>
        private class StringLogicalComparer
        {
            /// <summary>
            /// Walks both strings position by position. Letters compare case-insensitively and
            /// other non-digits compare by char code. A run of digits is handed to CompareNum,
            /// which compares it as a whole number and moves both indices past it.
            /// </summary>
            public static int Compare(string s1, string s2)
            {
                //Handle Nulls
                if ((null == s1) && (null == s2))
                    return 0;

                // A null string sorts before any non-null string, and an empty string sorts before
                // any non-empty one.
                if (null == s1)
                    return -1;

                if (null == s2)
                    return 1;

                if ((s1.Equals(String.Empty)) && (s2.Equals(String.Empty)))
                    return 0;
                if (s1.Equals(String.Empty))
                    return -1;
                if (s2.Equals(String.Empty))
                    return 1;

                // Only the first characters are classed here. A string that starts with a letter
                // or digit sorts after one that starts with punctuation or a symbol, whatever
                // follows.
                bool IsLetterOrDigit1 = Char.IsLetterOrDigit(s1, 0);
                bool IsLetterOrDigit2 = Char.IsLetterOrDigit(s2, 0);
                if (IsLetterOrDigit1 && !IsLetterOrDigit2)
                    return 1;
                else
                if (!IsLetterOrDigit1 && IsLetterOrDigit2)
                    return -1;
                int len1, len2;

                len1 = s1.Length;
                len2 = s2.Length;
                int index1, index2;
                index1 = index2 = 0;
                int result;

                // The loop ends only through a return. The length checks after each step return
                // before either index can run past its string.
                while (true)
                {
                    bool isDigit1 = Char.IsDigit(s1, index1);
                    bool isDigit2 = Char.IsDigit(s2, index2);
                    if (!isDigit1 && !isDigit2)
                    {
                        //Character is not numeral, do a string comparison
                        //First see if character is Letter
                        bool IsLetter1 = Char.IsLetter(s1, index1);
                        bool IsLetter2 = Char.IsLetter(s2, index2);
                        // When both characters are letters, or both are neither letters nor
                        // digits, they are compared directly. Equal characters continue the loop.
                        if ((IsLetter1 && IsLetter2) || (!IsLetter1 && !IsLetter2))
                        {
                            if (IsLetter1 && IsLetter2)
                            {
                                //case insensitive compare
                                result = (Char.ToLower(s1[index1])).CompareTo(Char.ToLower(s2[index2]));
                            }
                            else
                            {
                                result = (s1[index1]).CompareTo(s2[index2]);
                            }

                            if (result != 0)
                            {
                                return result;
                            }

                            //letters are the same, continue to next iteration.
                        }
                        else
                        {
                            //Not the same type of character, the non-letter is "smaller"
                            if (IsLetter1 && !IsLetter2)
                            {
                                // A letter meets a non-letter, non-digit character here, and the
                                // letter side is the larger one.
                                return 1;
                            }
                            else
                            {
                                return -1;
                            }
                        }
                    }
                    else
                    {
                        // When only one side is a digit, the digit side is smaller. For example,
                        // "1x" sorts before "ax" at the position where they differ.
                        if (isDigit1 && isDigit2)
                        {
                            // CompareNum leaves index1 and index2 on the last digit of each run.
                            // The shared increment below then steps past the whole number on both
                            // sides.
                            result = CompareNum(s1, ref index1, s2, ref index2);
                            if (result != 0)
                            {
                                return result;
                            }
                        }
                        else
                        {
                            if (isDigit1)
                                return -1;
                            else
                                return 1;
                        }
                    }
                    index1++;
                    index2++;

                    // If both strings end together, they compare equal. If one ends first, the
                    // shorter one is the smaller, so "ab" sorts before "abc".
                    if (index1 >= s1.Length && index2 >= s2.Length)
                        return 0;
                    else
                        if (index1 >= s1.Length)
                        return -1;
                    else
                    if (index2 >= s2.Length)
                        return 1;
                }

            }


            /// <summary>
            /// Compares the digit runs that start at i1 and i2 as unsigned numbers of any length,
            /// with no integer parsing, so long runs cannot overflow. Leading zeros are set aside
            /// first. The count of significant digits decides, then the digits themselves, then the
            /// number of leading zeros.
            /// </summary>
            private static int CompareNum(string s1, ref int i1, string s2, ref int i2)
            {
                int nzStart1 = i1;
                int nzStart2 = i2;
                int end1 = i1;
                int end2 = i2;

                ScanNumEnd(s1, i1, ref end1, ref nzStart1);
                ScanNumEnd(s2, i2, ref end2, ref nzStart2);

                int start1 = i1;
                // Moves the caller's index to the last digit of the run, not past it, because the
                // caller increments both indices after this returns.
                i1 = end1 - 1;

                int start2 = i2;
                i2 = end2 - 1;

                int nzLength1 = end1 - nzStart1;
                int nzLength2 = end2 - nzStart2;

                // Example: "10" against "9" gives significant lengths 2 and 1, so "10" is larger
                // and the digits are never read.
                if (nzLength1 < nzLength2)
                    return -1;
                else if (nzLength1 > nzLength2)
                    return 1;

                //The non-zero lengths are equal

                //Step through the digits and return if they don't match.            
                for (int index1 = nzStart1, index2 = nzStart2; index1 <= i1; index1++, index2++)
                {
                    // The significant parts have the same length here, so the first differing
                    // digit decides. The char codes of '0' to '9' are in numeric order.
                    int result = s1[index1].CompareTo(s2[index2]);
                    if (result != 0)
                    {
                        return result;
                    }

                }

                //At this point, the non-zero portions are equal, the numbers can only diff
                //by the number of zeros
                int zl1 = (end1 - start1) - nzLength1;
                // When the numbers are equal, more leading zeros sort first. Example: "007"
                // against "7" gives zero counts 2 and 0, so the result is -1 and "007" sorts
                // before "7".
                int zl2 = (end2 - start2) - nzLength2;

                if (zl1 == zl2)
                {
                    //Strings must really be equal
                    return 0;
                }
                else if (zl1 > zl2)
                {
                    //s1 has more leading zeros so it must be smaller.
                    return -1;
                }
                else
                {
                    //s1 must be larger
                    return 1;
                }
            }

            /// <summary>
            /// Sets end to one past the last digit of the run that starts at start. Sets nzStart to
            /// the first non-zero digit. For an all-zero run such as "00", nzStart equals end, so
            /// the significant length is 0.
            /// </summary>
            private static void ScanNumEnd(string s, int start, ref int end, ref int nzStart)
            {
                nzStart = start;
                end = start;
                bool countZeros = true;

                while (Char.IsDigit(s, end))
                {
                    if (countZeros && s[end].Equals('0'))
                        nzStart++;
                    else
                        countZeros = false;

                    end++;
                    // This stops at the end of the string, because Char.IsDigit(s, index) throws
                    // when the index is out of range.
                    if (end >= s.Length)
                        break;
                }



            }
        }

        public StringAsNumericComparer() { }
        /// <summary>
        /// Any pair in which either argument is not a string returns -1, including a pair where
        /// neither is a string.
        /// </summary>
        public int Compare(object x, object y)
        {
            if ((x is string) && (y is string))
            {
                return StringLogicalComparer.Compare((string)x, (string)y);
            }
            else
                return -1;
        }

        /// <summary>
        /// This is the IComparer&lt;string&gt; member, and nulls are accepted here.
        /// </summary>
        public int Compare(string x, string y)
        {
            return StringLogicalComparer.Compare(x, y);
        }
    }
    #endregion
    public partial class Form1 : Form
    {
        #region 주간학습안내  : hml_weektable_myban_many
        /// <summary>
        /// Produces one guide per week for a single grade and class. It opens the three Jet
        /// databases once and shares them across every week: the term database "sj" plus hakgi, the
        /// year calendar and the common database. Each renderer gets the connections together with
        /// an empty path and true.
        /// </summary>
        public void hml_weektable_myban_many(string syear, string aban, List<string> weekt_list, 
            List<string> gigan_list, int jj, string hakgi, bool adjust_height)
        {
            // With no weeks given, nothing is opened and no message is shown.
            if (weekt_list == null || weekt_list.Count < 1)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            int count = weekt_list.Count;
            int tt = 0;

            List<string> saveresult = new List<string>();

            // The databases are resolved relative to the working directory. Conny, Conny2 and
            // Connsj stay open for the whole loop and are closed only after it.
            string ourdb = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + hakgi + ".mdb";
            string yeartable = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
            string commondb = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";
            OleDbConnection Conny = new OleDbConnection(yeartable);
            Conny.Open();
            OleDbConnection Conny2 = new OleDbConnection(commondb);
            Conny2.Open();
            OleDbConnection Connsj = new OleDbConnection(ourdb);
            Connsj.Open();

            for (int ii = 0; ii < weekt_list.Count; ii++)
            {
                string weekt = weekt_list[ii];
                // gigan_list is read in parallel with weekt_list. It must have at least as many
                // entries as weekt_list, or the indexer throws.
                string gigan = gigan_list[ii];

                tt++;

                // jj selects the layout from 0 to 4. Any other value renders nothing, which ends
                // in the "nothing to convert" message.
                if (jj == 0)
                {
                    string okflag = h_weektable1(syear, aban, hakgi, weekt, gigan, adjust_height, "", true, Connsj, Conny, Conny2);

                    if (okflag != "")
                    {
                        // A renderer returns an empty string when it produced nothing. Otherwise
                        // it returns a file name without extension, which becomes "hwp\\name.hwp".
                        saveresult.Add("hwp\\" + okflag + ".hwp");
                    }
                }
                else if (jj == 1)
                {
                    string okflag = h_weektable2_raper(syear, aban, hakgi, weekt, gigan, adjust_height, "", true, Connsj, Conny, Conny2);

                    if (okflag != "")
                    {
                        saveresult.Add("hwp\\" + okflag + ".hwp");
                    }
                }
                else if (jj == 2)
                {
                    string okflag = h_weektable3_raper(syear, aban, hakgi, weekt, gigan, adjust_height, "", true, Connsj, Conny, Conny2);

                    if (okflag != "")
                    {
                        saveresult.Add("hwp\\" + okflag + ".hwp");
                    }
                }
                else if (jj == 3)
                {
                    string okflag = h_weektable3t_raper(syear, aban, hakgi, weekt, gigan, adjust_height, "", true, Connsj, Conny, Conny2);

                    if (okflag != "")
                    {
                        saveresult.Add("hwp\\" + okflag + ".hwp");
                    }
                }
                else if (jj == 4)
                {
                    string okflag = h_weektable3d_raper(syear, aban, hakgi, weekt, gigan, adjust_height, "", true, Connsj, Conny, Conny2);

                    if (okflag != "")
                    {
                        saveresult.Add("hwp\\" + okflag + ".hwp");
                    }
                }
            } // end of for


            // The connections are closed only after all weeks are rendered, because every renderer
            // call shares them.
            Connsj.Close();
            Conny.Close();
            Conny2.Close();

            Cursor.Current = Cursors.Default;
            // Files are copied to a user-chosen folder only when ee_hwpopen is false. When
            // ee_hwpopen is true and files exist, this method does nothing further.
            if (saveresult.Count > 0 && ee_hwpopen == false)
            {
                this.copy_file_ttofolder(saveresult,
                        "주간학습안내를 저장할 폴더를 선택하세요.",
                        "선택한 폴더에 주간학습안내 한글 파일을 저장시켰습니다.",
                        "주간학습안내");
            }
            else
            {
                if (saveresult.Count == 0)
                {
                    MessageBox.Show("한글로 변환할 주간학습이 없습니다. 출력 범위를 확인해 보세요.");
                }
            }
        }
        #endregion
        #region 주간학습안내 : hml_weektable
        /// <summary>
        /// Produces one guide for each data file path in dblist, all for the same week weekt and
        /// term hakgi. Each renderer gets the path and no shared connections.
        /// </summary>
        public void hml_weektable(List<string> dblist, List<string> alllist, int jj, 
            string hakgi, string weekt, string gigan, bool adjust_height, bool yangsicmy)
        {
            // Only the emptiness of alllist stops the run. The loop itself walks dblist.
            if (alllist.Count == 0) return;

            Cursor.Current = Cursors.WaitCursor;

            int count = alllist.Count;
            int tt = 0;

            List<string> saveresult = new List<string>();
            foreach (string line in dblist)
            {
                tt++;
                // Expects paths shaped like "dir\\grade_class...". The second segment's first two
                // "_" fields become syear and aban. Paths with fewer parts are skipped silently.
                string[] ss = line.Split(new char[] { '\\' });
                if (ss.Length >= 2)
                {
                    string[] aa = ss[1].Split(new char[] { '_' });
                    if (aa.Length >= 2)
                    {
                        string datapath = line;
                        string syear = aa[0];
                        // Example: the segment "3_02_x" gives syear "3" and aban "2", because the
                        // class number is normalised through int parsing.
                        string aban = this.conv_isnum_string(aa[1]);
                        string newfile = "weekhwp\\" + ss[1];

                        if (jj == 0)
                        {
                            // The full path line is passed as datapath, so the renderer reads that
                            // file's data.
                            string okflag = h_weektable1(syear, aban, hakgi, weekt, gigan, adjust_height, datapath);

                            if (okflag != "")
                            {
                                saveresult.Add("hwp\\" + okflag + ".hwp");
                            }
                        }
                        else if (jj == 1)
                        {
                            string okflag = h_weektable2_raper(syear, aban, hakgi, weekt, gigan, adjust_height, datapath);

                            if (okflag != "")
                            {
                                saveresult.Add("hwp\\" + okflag + ".hwp");
                            }
                        }
                        else if (jj == 2)
                        {
                            string okflag = h_weektable3_raper(syear, aban, hakgi, weekt, gigan, adjust_height, datapath);

                            if (okflag != "")
                            {
                                saveresult.Add("hwp\\" + okflag + ".hwp");
                            }
                        }
                        else if (jj == 3)
                        {
                            string okflag = h_weektable3t_raper(syear, aban, hakgi, weekt, gigan, adjust_height, datapath);

                            if (okflag != "")
                            {
                                saveresult.Add("hwp\\" + okflag + ".hwp");
                            }
                        }
                        else if (jj == 4)
                        {
                            string okflag = h_weektable3d_raper(syear, aban, hakgi, weekt, gigan, adjust_height, datapath);

                            if (okflag != "")
                            {
                                saveresult.Add("hwp\\" + okflag + ".hwp");
                            }
                        }
                    }
                }
            } // end of foreach

            Cursor.Current = Cursors.Default;
            if (saveresult.Count > 0 && ee_hwpopen == false)
            {
                this.copy_file_ttofolder(saveresult,
                        "주간학습안내를 저장할 폴더를 선택하세요.",
                        "선택한 폴더에 주간학습안내 한글 파일을 저장시켰습니다.",
                        "주간학습안내");
            }
            else
            {
                if (saveresult.Count == 0)
                {
                    MessageBox.Show("한글로 변환할 주간학습이 없습니다. 출력 범위를 확인해 보세요.");
                }
            }
        }
        #endregion   
        #region conv_isnum_string
        /// <summary>
        /// Drops leading zeros from integer text, for example "07" becomes "7". Text that
        /// int.TryParse rejects, such as "7a", comes back unchanged.
        /// </summary>
        public string conv_isnum_string(string aa)
        {
            int tt = 0;
            if (int.TryParse(aa, out tt))
            {
                return tt.ToString();
            }
            else
            {
                return aa;
            }
        }
        #endregion conv_isnum_string

        #region fix_gigan_sanvename
        /// <summary>
        /// Makes a period label usable in a file name. It removes spaces, ')' and '&lt;', then
        /// turns the text between '&gt;' and '(' into an underscore-wrapped suffix. Example:
        /// "ab&lt;cd&gt;(ef)" becomes "abcd_ef_". The text changes only when it splits into exactly
        /// two parts at '('.
        /// </summary>
        private string fix_gigan_sanvename(string g)
        {
            string[] ss = g.Replace(" ", "").Replace(")", "").Replace("<", "").Replace(">", "レ").Split(new char[] { '(' });
            if (ss.Length == 2)
            {
                g = ss[0].Replace("レ", "_" + ss[1] + "_");
            }

            return g;
        }
        #endregion
        #region get_sungchicode 성취기준 코드 빼고 얻어오기
        /// <summary>
        /// Returns the bracketed code at the start, including its ']'. Example: "[X1] text" gives
        /// "[X1]". Text without ']' gives "".
        /// </summary>
        private string get_sungchicode(string nn)
        {
            string[] ss = nn.Split(new char[] { ']' });
            if (ss.Length >= 2)
            {
                return ss[0] + "]";
            }
            else
            {
                return "";
            }
        }
        #endregion
        #region fix_gigan : 제8차까지입니다.(12.16 ~ 12.20) => 제8차까지입니다.(12.16 ~ 12.22) 으로 바꾸기
        /// <summary>
        /// Replaces the end date of a period label with the date of that week's Friday (aday '금')
        /// from year_table. Only the first matching row is used.
        /// </summary>
        private string fix_gigan(string gigan, string weekt, OleDbConnection Conny)
        {
            string ret = "";

            OleDbCommand cmd = new OleDbCommand("Select adate From year_table" +
                " Where aweekt = ? and aday = '금'", Conny);
            cmd.Parameters.AddWithValue("@aweekt", weekt ?? "");
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                ret = dr[0].ToString();
                break;
            }
            dr.Close();

            // When the week has no Friday row, the label is returned unchanged.
            if (ret == "")
            {
                return gigan;
            }
            else
            {
                try
                {
                    string[] ss = gigan.Split(new char[] { '~' });
                    // Takes the text between the first '(' and the next '('. Any missing '~', '('
                    // or '.' throws inside the try, and the original label is returned.
                    string ya = gigan.Split(new char[] { '(' })[1];
                    string[] tt = ret.Split(new char[] { '.' });

                    // Example: gigan "A ~ B (C)" with adate "3.6" gives "A ~ 3월 6일 (C)", with the
                    // month and day suffixes added.
                    string rr = tt[0] + "월 " + tt[1] + "일 (" + ya;

                    return ss[0].TrimEnd() + " ~ " + rr;
                }
                catch
                {
                    return gigan;
                }
            }
        }
        #endregion
        #region get_sungchi_view
        /// <summary>
        /// Mode "1" puts the full standard text on a new line. Mode "2" appends only its bracketed
        /// code after a space. Any other mode, or empty input, gives "".
        /// </summary>
        private string get_sungchi_view(string sungnae, string jj)
        {
            if (sungnae == "" || jj == "")
            {
                return "";
            }
            else
            {
                if (jj == "1")
                {
                    return "\r\n" + sungnae;
                }
                else if (jj == "2")
                {
                    return " " + this.get_sungchicode(sungnae);
                }
                else
                {
                    return "";
                }
            }
        }
        #endregion
        #region 창체인가
        /// <summary>
        /// Treats a subject as a creative-activity subject when its first character is one of six
        /// markers.
        /// </summary>
        private bool is_changche(string sub)
        {
            try
            {
                // An empty or null subject throws here and is caught, so it counts as not an
                // activity subject.
                string c3 = sub[0].ToString();
                if (c3 == "창" || c3 == "자" || c3 == "동" || c3 == "봉" || c3 == "진" || c3 == "안")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

        }
        #endregion
        #region ch3 : 과목명으로 변환
        /// <summary>
        /// Maps a one-character abbreviation to a mid-length subject name. All four
        /// integrated-subject markers become "통합", and all six activity markers become "창체".
        /// Unknown input is returned unchanged.
        /// </summary>
        private string ch3(string aa)
        {
            string ret;
            switch (aa)
            {
                case "국":
                    ret = "국어";
                    break;
                case "도":
                    ret = "도덕";
                    break;
                case "사":
                    ret = "사회";
                    break;
                case "수":
                    ret = "수학";
                    break;
                case "과":
                    ret = "과학";
                    break;
                case "실":
                    ret = "실과";
                    break;
                case "체":
                    ret = "체육";
                    break;
                case "음":
                    ret = "음악";
                    break;
                case "미":
                    ret = "미술";
                    break;
                case "영":
                    ret = "영어";
                    break;
                case "통":
                    ret = "통합";
                    break;
                case "즐":
                    ret = "통합";
                    break;
                case "슬":
                    ret = "통합";
                    break;
                case "바":
                    ret = "통합";
                    break;
                case "창":
                    ret = "창체";
                    break;
                case "자":
                    ret = "창체";
                    break;
                case "동":
                    ret = "창체";
                    break;
                case "봉":
                    ret = "창체";
                    break;
                case "진":
                    ret = "창체";
                    break;
                case "안":
                    ret = "창체";
                    break;
                default:
                    ret = aa;
                    break;
            }
            return ret;
        }
        #endregion
        #region 창체 명을 바꾸기
        /// <summary>
        /// Gives the full activity name for a single-character code. The name for "자" depends on
        /// the grade: only the exact strings "1" to "4" get the longer form. Unknown codes give "".
        /// </summary>
        private string gg_cyy(string a, string syear)
        {
            if (a == "자")
            {
                if (syear == "1" || syear == "2" || syear == "3" || syear == "4")
                {
                    return "자율⋅자치활동";
                }
                else
                {
                    return "자율활동";
                }
            }
            else if (a == "동")
            {
                return "동아리활동";
            }
            else if (a == "봉")
            {
                return "봉사활동";
            }
            else if (a == "진")
            {
                return "진로활동";
            }
            else if (a == "안")
            {
                return "안전한생활";
            }
            else return "";
        }

        /// <summary>
        /// The same mapping as gg_cyy, with the shorter names used in tight table cells.
        /// </summary>
        private string gg_cyy2(string a, string syear)
        {
            if (a == "자")
            {
                if (syear == "1" || syear == "2" || syear == "3" || syear == "4")
                {
                    return "자율⋅자치";
                }
                else
                {
                    return "자율";
                }
            }
            else if (a == "동")
            {
                return "동아리";
            }
            else if (a == "봉")
            {
                return "봉사";
            }
            else if (a == "진")
            {
                return "진로";
            }
            else if (a == "안")
            {
                return "안전";
            }
            else return "";
        }
        #endregion
        #region ch5_2 :출력할 페이지 얻어오기
        /// <summary>
        /// Joins the two page parts: both give "aa(bb)", one alone gives itself, and neither gives
        /// "".
        /// </summary>
        private string ch5_2(string aa, string bb) // 교과서~교과종합~장구쪽 얻어오기
        {
            string ret = "";
            if (aa != "")
            {
                if (bb != "")
                {
                    ret = aa + "(" + bb + ")";
                }
                else
                {
                    ret = aa + "";
                }
            }
            else
            {
                if (bb != "")
                {
                    ret = bb + "";
                }
            }

            return ret;
        }
        #endregion

        #region 창체 명을 바꾸기
        /// <summary>
        /// Expands the three integrated-subject markers to their full names. Any other text passes
        /// through unchanged.
        /// </summary>
        private string fix_basuljul_2string(string s)
        {
            if (s == "바")
            {
                return "바른생활";
            }
            else if (s == "슬")
            {
                return "슬기로운생활";
            }
            else if (s == "즐")
            {
                return "즐거운생활";
            }

            return s;
        }

        /// <summary>
        /// With both parts present, the activity code is turned into its short name and bb is
        /// appended in parentheses. get_chyyname returns "" for an unknown first character, which
        /// leaves just "(bb)".
        /// </summary>
        private string ch_an2(string aa, string bb, string syear)
        {
            string ret = "";
            if (aa != "")
            {
                if (bb != "")
                {
                    ret = this.get_chyyname(aa, syear) + "(" + bb + ")";
                }
                else
                {
                    ret = aa;
                }
            }
            else
            {
                if (bb != "")
                {
                    ret = bb;
                }
                else
                {
                    ret = "";
                }
            }

            return ret;
        }
        #endregion
        #region fix_tohap_subj :통합교과에서 뒤에 책명을 떼어 통합 뒤에 붙이는 것
        /// <summary>
        /// For the integrated subject, the first word of page becomes the subject label. This
        /// applies only when page has at least two words and the first two are non-empty. Example:
        /// page "X 12-15" gives "X".
        /// </summary>
        private string fix_tohap_subj(string subj, string page)
        {
            if (subj == "통합")
            {
                string[] ss = page.Split(new char[] { ' ' });
                string tt = ss[0];
                if (ss.Length > 1 && tt != "" && ss[1] != "")
                {
                    return ss[0];
                }
                else
                {
                    return subj;
                }
            }
            return subj;
        }
        #endregion
        #region conv_4sgno
        /// <summary>
        /// Adds exactly one leading zero whenever the length is not 4. Example: "123" becomes
        /// "0123".
        /// </summary>
        private string conv_4sgno(string sgno)
        {
            if (sgno.Length == 4)
            {
                return sgno;
            }
            else
            {
                return "0" + sgno;
            }
        }
        #endregion conv_4sgno

        #region 가정통신
        /// <summary>
        /// Returns the notice text for the term and week. The loop does not break, so if several
        /// rows match, the last row read wins. No row gives "".
        /// </summary>
        private string get_gajungtongsin(string hakgi, string weekt, OleDbConnection Conny)
        {
            string ret = "";

            // weekt is placed into the SQL text unquoted, so it has to be a bare number for the
            // query to parse.
            OleDbCommand cmd = new OleDbCommand("Select naeyoung From gajungtongsin" +
                " Where hakgi = ? and aweekt = " + weekt, Conny);
            cmd.Parameters.AddWithValue("@hakgi", hakgi ?? "");
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                ret = dr[0].ToString();
            }
            dr.Close();

            return ret;
        }
        #endregion

        #region check_soo_hangsa
        /// <summary>
        /// True when table "행" has at least one row with this sgno.
        /// </summary>
        private bool is_hangsa_by_sgno(string sgno, OleDbConnection Connsj)
        {
            bool ret = false;
            OleDbCommand cmd = new OleDbCommand("Select sno From 행 Where sgno = ?", Connsj);
            cmd.Parameters.AddWithValue("@sgno", sgno ?? "");
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                ret = true;
                break;
            }
            dr.Close();
            return ret;
        }
        #endregion
        #region fix_chasi_p
        /// <summary>
        /// Adds 1 to each number in a comma-separated list, for example "1,3" becomes "2,4". A
        /// non-integer item, including an empty one from ",,", makes int.Parse throw.
        /// </summary>
        private string fix_chasi_p1(string cc)
        {
            if (cc == "")
            {
                return "";
            }
            else
            {
                string ret = "";
                string[] ss = cc.Split(new char[] { ',' });
                foreach (string ccc in ss)
                {
                    // Each shifted number is followed by a comma, and the final comma is trimmed
                    // after the loop.
                    int c1 = int.Parse(ccc) + 1;
                    ret = ret + c1.ToString() +",";
                }

                return ret.TrimEnd(new char[]{','});
            }
        }

        /// <summary>
        /// Subtracts 1 from each number in a comma-separated list, for example "2,4" becomes "1,3".
        /// It has the same parsing rules as fix_chasi_p1.
        /// </summary>
        private string fix_chasi_m1(string cc)
        {
            if (cc == "")
            {
                return "";
            }
            else
            {
                string ret = "";
                string[] ss = cc.Split(new char[] { ',' });
                foreach (string ccc in ss)
                {
                    int c1 = int.Parse(ccc) - 1;
                    ret = ret + c1.ToString() + ",";
                }

                return ret.TrimEnd(new char[] { ',' });
            }
        }
        #endregion
        #region 창체 명을 바꾸기
        /// <summary>
        /// The same short activity names as gg_cyy2, but keyed on the first character only. A
        /// longer value such as "자율" therefore still maps, and empty input gives "".
        /// </summary>
        private string get_chyyname(string aaa, string syear)
        {
            if (aaa == "")
            {
                return "";
            }
            else
            {
                string a = aaa[0].ToString();
                if (a == "자")
                {
                    if (syear == "1" || syear == "2" || syear == "3" || syear == "4")
                    {
                        return "자율⋅자치";
                    }
                    else
                    {
                        return "자율";
                    }
                }
                else if (a == "동")
                {
                    return "동아리";
                }
                else if (a == "봉")
                {
                    return "봉사";
                }
                else if (a == "진")
                {
                    return "진로";
                }
                else if (a == "안")
                {
                    return "안전";
                }
                else return "";
            }
        }
        #endregion

        #region 요일 인덱스를 리턴하자
        /// <summary>
        /// Maps the weekday characters Monday to Saturday to the indices 0 to 5. Anything else
        /// gives -1.
        /// </summary>
        private int yuilidx(string a)
        {
            if (a == "월")
            {
                return 0;
            }
            else if (a == "화")
            {
                return 1;
            }
            else if (a == "수")
            {
                return 2;
            }
            else if (a == "목")
            {
                return 3;
            }
            else if (a == "금")
            {
                return 4;
            }
            else if (a == "토")
            {
                return 5;
            }
            else
            {
                return -1;
            }
        }
        #endregion
        #region conv_dd_young
        /// <summary>
        /// Collapses the three integrated-subject markers to "통" and the five activity markers to
        /// "창", so they can be grouped by category.
        /// </summary>
        private string conv_dd_young(string a)
        {
            if (a == "즐" || a == "슬" || a == "바")
            {
                return "통";
            }
            else if (a == "자" || a == "동" || a == "봉" || a == "진" || a == "안")
            {
                return "창";
            }
            else
            {
                return a;
            }
        }
        #endregion 
        #region get 3교시 page2
        /// <summary>
        /// Builds the page cell text. Activity subjects use activity names: the full label when
        /// there is no page, and the short name with the page in parentheses otherwise. Other
        /// subjects join the two page parts.
        /// </summary>
        private string get_h_page2(string p1, string p2, string subj, string syear)
        {
            if (is_changche(subj))
            {
                if (p2 == "")
                {
                    return this.gg_cyy(subj, syear);
                }
                else
                {
                    return this.ch_an2(subj, p2, syear);
                }
            }
            else
            {
                return this.ch5_2(p1, p2);
            }
        }

        /// <summary>
        /// The cell variant of get_h_page2. Labels lose the "활동" suffix, for example "동아리활동"
        /// becomes "동아리". Page text is broken across lines by ch5_2hml.
        /// </summary>
        private string get_h_page2hml(string p1, string p2, string subj, string syear)
        {
            if (is_changche(subj))
            {
                if (p2 == "")
                {
                    // gg_cyy matches the whole subject string. A multi-character activity subject,
                    // or "창", therefore gives an empty label here.
                    return this.gg_cyy(subj, syear).Replace("활동", "");
                }
                else
                {
                    return this.ch_an2(subj, p2, syear);
                }
            }
            else
            {
                return this.ch5_2hml(p1, p2);
            }
        }
        /// <summary>
        /// Like ch5_2, but puts the bracketed part on its own line. When there is only aa, every
        /// space in it becomes a line break.
        /// </summary>
        private string ch5_2hml(string aa, string bb) // 교과서~교과종합~장구쪽 얻어오기
        {
            string ret = "";
            if (aa != "")
            {
                if (bb != "")
                {
                    ret = aa + "\r\n(" + bb + ")";
                }
                else
                {
                    ret = (aa.Replace(" ", "\r\n")) + "";
                }
            }
            else
            {
                if (bb != "")
                {
                    ret = bb + "";
                }
            }

            return ret;
        }
        #endregion
        #region w_gyosi_binn
        /// <summary>
        /// Splits a period tag into tens and units. Example: "23" gives {2, 3}, and "123" gives
        /// {12, 3}. The tag "0" gives {0, 0}.
        /// </summary>
        private int[] w_gyosi_binn(string tagn)
        {
            if (tagn == "0")
            {
                return new int[2];
            }
            // Non-numeric input makes int.Parse throw, because nothing here catches the error.
            int y = int.Parse(tagn);
            int m = y / 10;
            int d = y % 10;

            return new int[] { m, d };
        }
        #endregion
        #region get_week_hangsa
        /// <summary>
        /// Lists the week's events for the grade as one comma-separated line. Rows are filtered by
        /// type 4 or 6, by week, and by the grade flag column named "y" plus syear. They are read
        /// in huno order.
        /// </summary>
        private string get_week_hangsa(string syear, string hakgi, string st2md, string weekt, OleDbConnection Connsmmd)
        {
            string ret = "";

            string query = "Select shmd, nayoung, yuil, huyear, huha, huchasi From huhangsa" +
                " Where huno < " + st2md + " and huweek = ? and huha in ('4', '6') and y" + syear +
                " = '1' order by huno";
            // st2md divides the year. Term "2" takes rows with huno at or after it, and any other
            // hakgi takes rows before it. st2md and syear go into the SQL text directly.
            if (hakgi == "2")
            {
                query = "Select shmd, nayoung, yuil, huyear, huha, huchasi From huhangsa" +
                " Where huno >= " + st2md + " and huweek = ? and huha in ('4', '6') and y" + syear +
                " = '1' order by huno";
            }
            OleDbCommand cmd = new OleDbCommand(query, Connsmmd);
            cmd.Parameters.AddWithValue("@huweek", weekt ?? "");
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                // A type-4 row shows its period list shifted by one through fix_chasi_p1. Example:
                // huchasi "1,2" is shown as "(2,3교시)". A type-6 row has no period list.
                if (dr[4].ToString() == "4")
                {
                    ret = ret + "◈" + dr[0].ToString() + "(" + dr[2].ToString() + ") " + dr[1].ToString() +
                        "(" + fix_chasi_p1(dr[5].ToString()) + "교시), ";
                }
                else if (dr[4].ToString() == "6")
                {
                    ret = ret + "◈" + dr[0].ToString() + "(" + dr[2].ToString() + ") " + dr[1].ToString() +
                        ", ";
                }
                else
                {
                    ret = ret + "◉" + dr[0].ToString() + "(" + dr[2].ToString() + ") " + dr[1].ToString() + ", ";
                }
            }
            dr.Close();

            if (ret != "")
            {
                // Removes the trailing ", " left by the last row. Example: two rows give "◈3.5(화)
                // A(2,3교시), ◈3.6(수) B".
                ret = ret.Trim().TrimEnd(new char[] { ',' });
            }

            return ret;
        }
        #endregion
        #region ch2
        /// <summary>
        /// The same lookup as ch3, except that the three integrated-subject markers keep distinct
        /// short names instead of all becoming "통합".
        /// </summary>
        private string ch2(string aa)
        {
            string ret;
            switch (aa)
            {
                case "국":
                    ret = "국어";
                    break;
                case "도":
                    ret = "도덕";
                    break;
                case "사":
                    ret = "사회";
                    break;
                case "수":
                    ret = "수학";
                    break;
                case "과":
                    ret = "과학";
                    break;
                case "실":
                    ret = "실과";
                    break;
                case "체":
                    ret = "체육";
                    break;
                case "음":
                    ret = "음악";
                    break;
                case "미":
                    ret = "미술";
                    break;
                case "영":
                    ret = "영어";
                    break;
                case "통":
                    ret = "통합";
                    break;
                case "즐":
                    ret = "즐생";
                    break;
                case "슬":
                    ret = "슬생";
                    break;
                case "바":
                    ret = "바생";
                    break;
                case "창":
                    ret = "창체";
                    break;
                case "자":
                    ret = "창체";
                    break;
                case "동":
                    ret = "창체";
                    break;
                case "봉":
                    ret = "창체";
                    break;
                case "진":
                    ret = "창체";
                    break;
                case "안":
                    ret = "창체";
                    break;
                default:
                    ret = aa;
                    break;
            }

            return ret;
        }
        #endregion
        #region ch_tong :통합명으로 바꿔서 리턴하자
        /// <summary>
        /// Finds the first configured integrated-subject book name that appears in the subject text
        /// once spaces are removed. The list order decides when several names match.
        /// </summary>
        private string ch_tong2(string subjj, string basuljum)
        {
            this.set_tonghap_subjlist();

            string trim = subjj.Trim().Replace(" ", "");
            string ret = "";
            foreach (string s in tonghapsubjname)
            {
                if (trim.Contains(s))
                {
                    // A matched name longer than two characters is cut to its first two characters
                    // for the short label.
                    if (s.Length > 2)
                    {
                        ret = s.Substring(0, 2);
                    }
                    else
                    {
                        ret = s;
                    }
                    break;
                }
            }

            // If no book name matches, the marker character decides the short name. An unknown
            // marker gives "".
            if (ret == "")
            {
                if (basuljum == "즐")
                {
                    ret = "즐생";
                }
                else if (basuljum == "슬")
                {
                    ret = "슬생";
                }
                else if (basuljum == "바")
                {
                    ret = "바생";
                }
            }

            return ret;
        }
        #endregion
        #region 날일 구하기 get_hhname
        /// <summary>
        /// Returns the first event name whose date key equals mmdd, or "" when no row matches.
        /// </summary>
        private string get_hhname(string mmdd, OleDbConnection Connsmmd)
        {
            string ret = "";
            OleDbCommand cmd = new OleDbCommand("Select nayoung From huhangsa" +
                " Where shmd = ?", Connsmmd);
            cmd.Parameters.AddWithValue("@shmd", mmdd ?? "");
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                ret = dr[0].ToString();
                break;
            }
            dr.Close();

            return ret;
        }
        #endregion
        #region rrnn2 each word
        /// <summary>
        /// Removes spaces and puts one space between the remaining characters. Example: "ab c"
        /// becomes "a b c".
        /// </summary>
        private string rrnn2(string nn)
        {
            if (nn == "")
            {
                return "";
            }
            nn = nn.Replace(" ", "");
            string ret = "";
            for (int i = 0; i < nn.Length; i++)
            {
                ret = ret + nn[i].ToString() + " ";
            }
            return ret.Trim();
        }
        #endregion
        #region set_tonghap_subjlist
        /// <summary>
        /// Fills tonghapsubjname from the comma-separated tonghap_bookname on first use. Empty
        /// items are skipped.
        /// </summary>
        private void set_tonghap_subjlist()
        {
            // The list is refilled whenever it holds fewer than two entries. A list with one entry
            // therefore has the parsed names appended after it.
            if (tonghapsubjname.Count > 1)
            {
                return;
            }
            else
            {
                string[] ss = tonghap_bookname.Split(new char[] { ',' });
                foreach (string s in ss)
                {
                    if (s != "")
                    {
                        tonghapsubjname.Add(s);
                    }
                }
            }
        }
        #endregion
        #region getdd2 return "5일"
        /// <summary>
        /// Returns the day part of "M.D" with the day suffix, so "3.5" gives "5일". Input without a
        /// '.', or null input, throws inside the try and gives "".
        /// </summary>
        private string getdd2(string mmdd)
        {
            try
            {
                string[] ss = mmdd.Split(new char[] { '.' });
                return ss[1] + "일";
            }
            catch
            {
                return "";
            }
        }
        #endregion
        #region get 3교시 page
        /// <summary>
        /// Like get_h_page2, but page parts carry the page suffix "쪽" through ch_an and ch5.
        /// </summary>
        private string get_h_page(string p1, string p2, string subj, string syear)
        {
            if (is_changche(subj))
            {
                if (p2 == "")
                {
                    return this.gg_cyy(subj, syear);
                }
                else
                {
                    return this.ch_an(subj, p2, syear);
                }
            }
            else
            {
                return this.ch5(p1, p2);
            }
        }

        /// <summary>
        /// Both parts give the short activity name plus "(bb쪽)". Only bb gives "bb쪽". Only aa gives
        /// aa itself, except the two autonomous-activity names listed below.
        /// </summary>
        private string ch_an(string aa, string bb, string syear)
        {
            string ret = "";
            if (aa != "")
            {
                if (bb != "")
                {
                    ret = this.get_chyyname(aa, syear) + "(" + bb + "쪽)";
                }
                else
                {
                    // For grades "1" to "4", the plain autonomous-activity names are upgraded to
                    // the combined names. For other grades they pass through unchanged.
                    if (aa == "자율")
                    {
                        if (syear == "1" || syear == "2" || syear == "3" || syear == "4")
                        {
                            return "자율⋅자치";
                        }
                    }
                    else if (aa == "자율활동")
                    {
                        if (syear == "1" || syear == "2" || syear == "3" || syear == "4")
                        {
                            return "자율⋅자치활동";
                        }
                    }

                    ret = aa;
                }
            }
            else
            {
                if (bb != "")
                {
                    ret = bb + "쪽";
                }
                else
                {
                    ret = "";
                }
            }

            return ret;
        }

        /// <summary>
        /// Joins the page parts with the page suffix. Example: "12-15" and "3" give "12-15(3)쪽",
        /// and only "12-15" gives "12-15쪽".
        /// </summary>
        private string ch5(string aa, string bb) // 교과서~교과종합~장구쪽 얻어오기
        {
            string ret = "";
            if (aa != "")
            {
                if (bb != "")
                {
                    ret = aa + "(" + bb + ")쪽";
                }
                else
                {
                    ret = aa + "쪽";
                }
            }
            else
            {
                if (bb != "")
                {
                    ret = bb + "쪽";
                }
            }
            return ret;
        }
        #endregion
        #region get_suhnae2
        /// <summary>
        /// Formats each 'レ'-separated entry as "《a》b ☞ c (d)". It wraps to line widths from
        /// get_maxlines, where index 0 is the one-line limit and index 1 is the wrap limit.
        /// </summary>
        private string get_suhnae2(List<string> suhlist, int cellfontsize)
        {
            int bincount = 75;
            int bincount2 = 70;

            // The width values 75 and 70 set above are overwritten here by the limits for the cell
            // font size.
            int[] vv = this.get_maxlines(cellfontsize);
            bincount = vv[0];
            bincount2 = vv[1];


            string ret = "";
            string frontsub2 = "\r\n       ";
            foreach (string line in suhlist)
            {
                // Entries with fewer than four fields are skipped. Fields beyond the fourth are
                // ignored.
                string[] ss = line.Split(new char[] { 'レ' });
                if (ss.Length >= 4)
                {
                    string oo1 = "《" + ss[0] + "》" + ss[1] + " ☞ " + ss[2] + " (" + ss[3] + ")";
                    // Lengths are counted in chars. An entry shorter than the one-line limit is
                    // written on one line.
                    if (oo1.Length < bincount)
                    {
                        ret = ret + oo1 + "\r\n";
                    }
                    else
                    {
                        string vv1 = "《" + ss[0] + "》" + ss[1] + " ☞ " + ss[2];
                        // Otherwise, if the text without the parenthesised part fits within the
                        // wrap limit, that part moves to a continuation line indented by seven
                        // spaces.
                        if (vv1.Length < bincount2)
                        {
                            ret = ret + vv1 + frontsub2 + "(" + ss[3] + ")\r\n";
                        }
                        else
                        {
                            // For still longer entries, spaces are removed from the last field,
                            // and cut_string_bin splits the rest at the wrap limit, using the same
                            // indented line prefix.
                            string ss4 = ss[3].Replace(" ", "");
                            string tindn = ss[1] + " ☞ " + ss[2] + " (" + ss4 + ")";
                            string vv2 = "《" + ss[0] + "》" + cut_string_bin(tindn, bincount2, frontsub2);

                            ret = ret + vv2 + "\r\n";
                        }
                    }
                }
            }

            // Removes the final line break, so entries are separated but not followed by one.
            return ret.TrimEnd(new char[] { '\n' }).TrimEnd(new char[] { '\r' });
        }
        #endregion
        #region rrnn each line
        /// <summary>
        /// Removes spaces and puts each character on its own line, with a blank line between
        /// characters, for vertical text. Example: "ab" becomes "a\r\n\r\nb".
        /// </summary>
        private string rrnn(string nn)
        {
            if (nn == "")
            {
                return "";
            }
            nn = nn.Replace(" ", "");
            string ret = "";
            for (int i = 0; i < nn.Length; i++)
            {
                ret = ret + nn[i].ToString() + "\r\n\r\n";
            }
            // Each TrimEnd removes trailing runs of only one character, so the alternating trims
            // are needed to strip the final "\r\n\r\n".
            return ret.TrimEnd(new char[] { '\n' }).TrimEnd(new char[] { '\r' }).TrimEnd(new char[] { '\n' }).TrimEnd(new char[] { '\r' });
        }
        #endregion
        #region ch1
        /// <summary>
        /// The most verbose subject mapping. Integrated and activity markers get their full names,
        /// and the safety marker "안" keeps its own name instead of the generic creative-activity
        /// name.
        /// </summary>
        private string ch1(string aa)
        {
            string ret;
            switch (aa)
            {
                case "국":
                    ret = "국어";
                    break;
                case "도":
                    ret = "도덕";
                    break;
                case "사":
                    ret = "사회";
                    break;
                case "수":
                    ret = "수학";
                    break;
                case "과":
                    ret = "과학";
                    break;
                case "실":
                    ret = "실과";
                    break;
                case "체":
                    ret = "체육";
                    break;
                case "음":
                    ret = "음악";
                    break;
                case "미":
                    ret = "미술";
                    break;
                case "영":
                    ret = "영어";
                    break;
                case "통":
                    ret = "통합교과";
                    break;
                case "즐":
                    ret = "즐거운생활";
                    break;
                case "슬":
                    ret = "슬기로운생활";
                    break;
                case "바":
                    ret = "바른생활";
                    break;
                case "창":
                    ret = "창의적 체험활동";
                    break;
                case "자":
                    ret = "창의적 체험활동";
                    break;
                case "동":
                    ret = "창의적 체험활동";
                    break;
                case "봉":
                    ret = "창의적 체험활동";
                    break;
                case "진":
                    ret = "창의적 체험활동";
                    break;
                case "안":
                    ret = "안전한생활";
                    break;
                default:
                    ret = aa;
                    break;
            }

            return ret;
        }
        #endregion
        #region ch_tong :통합명으로 바꿔서 리턴하자
        /// <summary>
        /// Like ch_tong2, but returns the full matched book name and the full names as the marker
        /// fallback.
        /// </summary>
        private string ch_tong1(string subjj, string basuljum)
        {
            this.set_tonghap_subjlist();

            string trim = subjj.Trim().Replace(" ", "");
            string ret = "";
            foreach (string s in tonghapsubjname)
            {
                if (trim.Contains(s))
                {
                    ret = s;
                    break;
                }
            }

            if (ret == "")
            {
                if (basuljum == "즐")
                {
                    ret = "즐거운생활";
                }
                else if (basuljum == "슬")
                {
                    ret = "슬기로운생활";
                }
                else if (basuljum == "바")
                {
                    ret = "바른생활";
                }
            }

            return ret;
        }
        #endregion
        #region getdd
        /// <summary>
        /// Returns the day of "M.D" in parentheses, so "3.5" gives "(5일)". Input without a '.', or
        /// null input, gives "".
        /// </summary>
        private string getdd(string mmdd)
        {
            try
            {
                string[] ss = mmdd.Split(new char[] { '.' });
                return "(" + ss[1] + "일)";
            }
            catch
            {
                return "";
            }
        }
        #endregion
    }
}
