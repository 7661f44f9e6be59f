/*
 * Helpers for this form that turn comma-separated subject and period lists into a fixed grid
 * string, expand one-character subject codes into longer labels, express the change between two
 * counts as a percentage, and read or delete rows through OleDb. Each database helper comes as a
 * pair: the overload without a connection opens one from ConStr2, passes it to the overload that
 * takes an open connection, and closes it afterwards. dell_huupildaanchuckil reads each dan row
 * and calls ishumuil_at_mdno with that row's mdno and y0 to decide whether to delete it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.g_siilsu_get
{
    public partial class Form1 : Form
    {
        
        public enum ilsu_joungry { Mandatory, sunsuupilsu, sunsuupilsu_junilhangsailsu};

        /// <summary>
        /// Returns s1 unless it is exactly the empty string, so a null s1 comes back as null rather
        /// than falling through to s2.
        /// </summary>
        private string hap_subj(string s1, string s2)
        {
            if (s1 == "") return s2;
            else return s1;
        }

        /// <summary>
        /// Fills a 6-row by 8-slot grid and flattens it to 48 comma-joined cells. subj and chasi
        /// are parallel lists, and every matched year gets the same subjects. For example, subj
        /// "A,B", ayear "2", chasi "1,3" puts A in slot 0 and B in slot 2 of row 0, giving "A,,B,"
        /// followed by empty cells.
        /// </summary>
        public string set_allyear_subj(string subj, string ayear, string chasi)
        {
            string[] _1 = new string[] { "", "", "", "", "", "", "", "" };
            string[] _2 = new string[] { "", "", "", "", "", "", "", "" };
            string[] _3 = new string[] { "", "", "", "", "", "", "", "" };
            string[] _4 = new string[] { "", "", "", "", "", "", "", "" };
            string[] _5 = new string[] { "", "", "", "", "", "", "", "" };
            string[] _6 = new string[] { "", "", "", "", "", "", "", "" };
            string[][] sisu = new string[][] { _1, _2, _3, _4, _5, _6 };

            // An empty subject list skips the grid and returns a string made only of commas.
            if (subj == "" ) return ",,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,";
            string[] aySearch = new string[] { "1", "2", "3", "4", "5", "6" };
            List<string> va1 = new List<string>(ayear.Split(','));
            
            var subjs = subj.Split(',');
            var chasis = chasi.Split(',');
            foreach (string ay in aySearch)
            {
                // The row is the year's position inside ayear, not the year's value, so ayear
                // "3,5" fills rows 0 and 1. Any matched year must sit within ayear's first six
                // entries to fit the six rows.
                int _i1 = va1.IndexOf(ay);
                if (_i1 != -1)
                {
                    for (int i = 0; i<chasis.Length;i++)
                    {
                        // Each chasi entry must parse as an integer from 1 to 8. Other text throws
                        // FormatException, and other numbers fall outside the slot array. subj
                        // needs at least as many entries as chasi, and a repeated period keeps the
                        // last subject written.
                        int chaisu =  int.Parse(chasis[i])-1;
                        sisu[_i1][chaisu] = subjs[i];
                    }
                }
            }
            string vr1 = "";
            for (int t1=0;t1<sisu.Length;t1++)
            {
                for (int t2=0;t2<sisu[t1].Length;t2++)
                {
                    vr1 += sisu[t1][t2] + ",";
                }
            }
            // Drops the trailing comma. vr1 always holds 48 cells, so it is never empty here.
            return vr1.Substring(0, vr1.Length-1);
        }
        /// <summary>
        /// Matches the whole string. Any value that is not one of the listed single characters is
        /// returned unchanged.
        /// </summary>
        public string convert_tolongname(string from_shortname)
        {
           string s1=from_shortname;
           switch (from_shortname)
           {
               case "국":
                   s1="국 어";
                   break;
               case "수":
                   s1="수 학";
                   break;
               case "사":
                   s1="사 회";
                   break;
               case "과":
                   s1="과 학";
                   break;
               case "도":
                   s1="도 덕";
                   break;
               case "음":
                   s1="음 악";
                   break;
               case "미":
                   s1="미 술";
                   break;
               case  "체":
                   s1 = "체 육";
                   break;
               case "실":
                   s1="실 과";
                   break;
               case "영":
                   s1="영 어";
                   break;
               case "통":
                   s1 = "통 합";
                   break;
               case "바":
                   s1 = "바 생";
                   break;
               case "슬":
                   s1 = "슬 생";
                   break;
               case "즐":
                   s1 = "즐 생";
                   break;
               case "창":
                   s1 = "창 체";
                   break;
               case "자":
                   s1 = "창체(자율)";
                   break;
               case "동":
                   s1 = "창체(동아리)";
                   break;
               case "봉":
                   s1 = "창체(봉사)";
                   break;
               case "진":
                   s1 = "창체(진로)";
                   break;
           }
           return s1;
       }

        /// <summary>
        /// Switches on only the first character, so any string starting with a listed character
        /// maps to that label and the rest of the string is discarded. An empty string throws on
        /// the index.
        /// </summary>
        private string convert_tolongname_sisu(string from_shortname)
        {
            string s1 = from_shortname;
            switch (from_shortname[0].ToString())
            {
                case "국":
                    s1 = "국어";
                    break;
                case "수":
                    s1 = "수학";
                    break;
                case "사":
                    s1 = "사회";
                    break;
                case "과":
                    s1 = "과학";
                    break;
                case "도":
                    s1 = "도덕";
                    break;
                case "음":
                    s1 = "음악";
                    break;
                case "미":
                    s1 = "미술";
                    break;
                case "체":
                    s1 = "체육";
                    break;
                case "실":
                    s1 = "실과";
                    break;
                case "영":
                    s1 = "영어";
                    break;
                case "통":
                    s1 = "통합";
                    break;
                case "바":
                    s1 = "바른생활";
                    break;
                case "슬":
                    s1 = "슬기로운생활";
                    break;
                case "즐":
                    s1 = "즐거운생활";
                    break;
                case "창":
                    s1 = "창체";
                    break;
                case "자":
                    s1 = "자율";
                    break;
                case "동":
                    s1 = "동아리";
                    break;
                case "봉":
                    s1 = "봉사";
                    break;
                case "진":
                    s1 = "진로";
                    break;
            }
            return s1;
        }

        /// <summary>
        /// Signed percent change of psisu relative to gsisu, rounded half away from zero. For
        /// example, 40 to 45 gives 12.5, which rounds to 13, and 40 to 30 gives -25.
        /// </summary>
        public int set_biul(int gsisu, int psisu)
        {
            float gs1=gsisu;
            float ps1=psisu;
            if (gs1 == ps1) return 0;
            double t1 = Math.Round((ps1 - gs1) / gs1 * 100, 0, MidpointRounding.AwayFromZero);
            return (int)t1;
        }

        /// <summary>
        /// Same magnitude as set_biul, but returned as text with an explicit sign. Only exact
        /// equality yields "0%", so 1000 to 1004 gives 0.4, which rounds to 0 and is returned as
        /// "+0%".
        /// </summary>
        public string set_biul2(int gsisu, int psisu)
        {
            float gs1 = gsisu;
            float ps1 = psisu;
            if (gs1 == ps1) return "0%";
            double t1;
            //하향조정일경우 
            if (gs1 > ps1)
            {
                t1 = Math.Round((gs1 - ps1) / gs1 * 100, 0, MidpointRounding.AwayFromZero);
                return "-" + t1.ToString()+"%";
            }
            t1 = Math.Round((ps1 - gs1) / gs1 * 100, 0, MidpointRounding.AwayFromZero);
            return "+" + t1.ToString()+"%";
        }

        /// <summary>
        /// Replaces zero with 9989 and passes every other value through unchanged.
        /// </summary>
        public int set_chai(int chai)
        {
            if (chai == 0) return 9989;
            return chai;
        }

        /// <summary>
        /// Builds s1 by concatenating the digits 0 to hours-1, for example "0123" when hours is 4.
        /// Each achasi entry is then tested as a substring of s1, not as an exact number. With
        /// achasi "1,5,7" and hours 4, "5" and "7" are absent, so cnt is 2 and the result is 2+4=6.
        /// An entry such as "12" counts as present because it occurs inside "0123".
        /// </summary>
        public int get_hangsa_overtime(string achasi, int hours)
        {
            int cnt = 0;
            string s1 = "";
            for (int i=0;i<hours;i++)
            {
                s1 += i.ToString();
            }
            var ar1 = achasi.Split(',');
            foreach (string s2 in ar1)
            {
                if (!s1.Contains(s2)) cnt += 1;
            }
            if (cnt > 0) cnt += hours;
            return cnt;
        }

        /// <summary>
        /// Maps "2" through "6" to 1 through 5. "1", null and any unrecognised text all give 0.
        /// </summary>
        public int year_index(string yyear)
        {
            int i = 0;
            if (yyear == "2") i = 1;
            else if (yyear == "3") i = 2;
            else if (yyear == "4") i = 3;
            else if (yyear == "5") i = 4;
            else if (yyear == "6") i = 5;
            return i;
        }

        public int dell_huupildaanchuckil()
        {
            // Opens a connection from ConStr2, hands it to the overload that takes a connection,
            // and closes it after the call.
            System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection(ConStr2);
            Conn.Open();
            int returning = dell_huupildaanchuckil(Conn);
            Conn.Close();
            return returning;
        }

        public int dell_huupildaanchuckil(System.Data.OleDb.OleDbConnection Conn)
        {
            // Collects sno values while the reader is open, and deletes only after it closes,
            // because the connection can't run other commands while a reader is active on it.
            List<string> yj1 = new List<string>();

            System.Data.OleDb.OleDbCommand iComm = new System.Data.OleDb.OleDbCommand("Select mdno, sno, y0 From dan", Conn);
            System.Data.OleDb.OleDbDataReader iReader = iComm.ExecuteReader();
            while (iReader.Read())
            {
                // Column 0 is mdno, column 2 is y0 (passed as the year list) and column 1 is sno.
                if (ishumuil_at_mdno(iReader[0].ToString(), iReader[2].ToString(), Conn)) yj1.Add(iReader[1].ToString());
            }
            iReader.Close();
            foreach (string s in yj1)
            {
                long snoValue;
                // A non-numeric sno is skipped but is still included in the returned count.
                if (!long.TryParse(s, out snoValue)) continue;
                // Deletes every dan row sharing this sno, so the number of rows removed can differ
                // from the count returned.
                System.Data.OleDb.OleDbCommand iComm2 = new System.Data.OleDb.OleDbCommand("delete from dan where sno = " + snoValue, Conn);
                iComm2.ExecuteNonQuery();
            }
            return yj1.Count;
        }

        public bool ishumuil_at_mdno(string mdno, string syear)
        {
            System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection(ConStr2);
            Conn.Open();
            bool returning = ishumuil_at_mdno(mdno, syear, Conn);
            Conn.Close();
            return returning;
        }

        /// <summary>
        /// Returns false at once when mdno is not numeric. Otherwise it walks the bcolor rows for
        /// that mdno. Value "1" ends the walk with false, the listed group ends it with true, and
        /// "3", "27" or "28" are checked against huhangsa for each year in syear. Any other value
        /// moves on to the next row.
        /// </summary>
        public bool ishumuil_at_mdno(string mdno, string syear, System.Data.OleDb.OleDbConnection Conn)
        {
            bool tr1 = false;

            long mdnoValue;
            if (!long.TryParse(mdno, out mdnoValue)) return false;

            System.Data.OleDb.OleDbCommand mycomm5 = new System.Data.OleDb.OleDbCommand("Select bcolor From sm_md_haksa where mdno = " + mdnoValue, Conn);
            System.Data.OleDb.OleDbDataReader myDataReader5 = mycomm5.ExecuteReader();
            while (myDataReader5.Read())
            {
                string vr1 = myDataReader5[0].ToString();
                if (vr1 == "1")
                {
                    tr1 = false;
                    break;
                }
                if (vr1 == "0" || vr1 == "2" || vr1 == "7" || vr1 == "50" || vr1 == "31" || 
                    vr1 == "8" || vr1 == "9" || vr1 == "10" || vr1 == "11" || vr1 == "12"||
                    vr1 == "13" || vr1 == "30" || vr1 == "23" || vr1 == "24")
                {
                    tr1 = true;
                    break;
                }
                if (vr1 == "3" || vr1 == "27" || vr1 == "28")
                {
                    foreach (string s1 in syear.Split(','))
                    {
                        // Only all-digit year text is appended to the column name, so each query
                        // targets a column named y followed by digits.
                        if (!s1.All(char.IsDigit)) continue;
                        System.Data.OleDb.OleDbCommand mycomm = new System.Data.OleDb.OleDbCommand("Select huno From huhangsa where y" + s1 + " = '1' and huno = " + mdnoValue, Conn);
                        System.Data.OleDb.OleDbDataReader myDataReader = mycomm.ExecuteReader();
                        // Any returned row means the item is marked for that year. The break
                        // leaves only this reader loop; the next check stops the year loop.
                        while (myDataReader.Read())
                        {
                            tr1 = true;
                            break;
                        }
                        myDataReader.Close();
                        // A true found here does not end the outer bcolor loop, so a later row
                        // with value "1" can still turn the result back to false.
                        if (tr1) break;
                    }
                }
            }
            myDataReader5.Close();
            return tr1;
        }

        public bool nowinterbanghak()
        {
            System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection(ConStr2);
            Conn.Open();
            bool iR = nowinterbanghak(Conn);
            Conn.Close();
            return iR;
        }

        /// <summary>
        /// Reads basemd for abase '6'. When several rows match, the last one read wins. When no row
        /// matches, nbs1 stays empty and the result is false. Only the values "2.28" and "2.29"
        /// give true.
        /// </summary>
        public bool nowinterbanghak(System.Data.OleDb.OleDbConnection Conn)
        {
            string nbs1 = "";
            System.Data.OleDb.OleDbCommand nbmyComm = new System.Data.OleDb.OleDbCommand("Select basemd From basesmmd Where abase = '6'", Conn);
            System.Data.OleDb.OleDbDataReader nbmyDataReader = nbmyComm.ExecuteReader();
            while (nbmyDataReader.Read())
            {
                nbs1 = nbmyDataReader[0].ToString();
            }
            nbmyDataReader.Close();

            if (nbs1 == "2.28" || nbs1 == "2.29") return true;
            else return false;
        }
    }
}
