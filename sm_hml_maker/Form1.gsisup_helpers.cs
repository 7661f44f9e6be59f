/*
 * Helpers on Form1 that sum per-year hour arrays, look up values in parallel lists, parse text to
 * integers, and format counts and percentage changes as display strings. They also provide entry
 * points that build the h_weektable3 output. Two helpers can replace a "no change" result with a
 * fixed sentinel: set_biul returns 9988 when convzero is set, and set_chai returns 9989, which
 * fix_plus prints without a sign. The h_weektable3_raper overloads read an ini flag on every call
 * to choose between h_weektable3j and h_weektable3.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// hakyun is 1-based, so hakyun 1 reads row 0. Every hakja_sisu[hy][0..3] needs at least
        /// two entries, or the indexing throws. Column 0 is added when subj matches name A and
        /// column 1 when it matches name B. If both names equal subj, both four-entry sums are
        /// added.
        /// </summary>
        private int get_hakja_gsubj_sisu(String subj, int hakyun, List<int>[][] hakja_sisu, String[] hakja_subjnamea, String[] hakja_subjnameb)
        {
            int r = 0;
            int hy = hakyun - 1;
            if (hakja_subjnamea[hy] == subj)
            {
                r += hakja_sisu[hy][0][0]
                   + hakja_sisu[hy][1][0]
                   + hakja_sisu[hy][2][0]
                   + hakja_sisu[hy][3][0];
            }
            if (hakja_subjnameb[hy] == subj)
            {
                r += hakja_sisu[hy][0][1]
                   + hakja_sisu[hy][1][1]
                   + hakja_sisu[hy][2][1]
                   + hakja_sisu[hy][3][1];
            }
            return r;
        }

        /// <summary>
        /// Zero is shown as a dot character instead of "0", and any other value prints as a plain
        /// number.
        /// </summary>
        private String fix_0_dit(int n)
        {
            if (n == 0)
            {
                return "⋅";
            }
            else
            {
                return n.ToString();
            }
        }
        /// <summary>
        /// a and b are parallel lists: the value comes from b at the first index where q occurs in
        /// a. A missing q yields 0, so "absent" and a real 0 look the same.
        /// </summary>
        private int get_hakja_vv(List<String> a, List<int> b, String q)
        {
            int idx;
            idx = a.IndexOf(q);
            if (idx != -1)
            {
                return b[idx];
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Text that Int32.Parse rejects, including overflowing or null input, is returned
        /// unchanged instead of formatted.
        /// </summary>
        private String fix_hakja_sisu(String ww, int hh, int hakyunidx)
        {
            try
            {
                Int32 w = Int32.Parse(ww);
                return fix_hakja_sisu(w, hh, hakyunidx);
            }
            catch
            {
                return ww;
            }
        }
        /// <summary>
        /// With hh of 0 only the total is printed. Otherwise a hakja_gsisu_hakyun_punp entry of 0
        /// removes hh from the total, so ww=34, hh=4 gives "30(4)". Any other entry gives "34(4)".
        /// An index of -1 or past the array keeps the total, and any exception falls back to the
        /// plain total.
        /// </summary>
        private String fix_hakja_sisu(int ww, int hh, int hakyunidx)
        {
            if (hh == 0)
            {
                return (ww).ToString();
            }
            try
            {
                Int32 w = ww;
                if (hakyunidx != -1 && hakyunidx < hakja_gsisu_hakyun_punp.Length && hakja_gsisu_hakyun_punp[hakyunidx] == 0)
                {
                    w = ww - hh; //합에서 진도 제외
                }
                return (w).ToString() + "(" + hh.ToString() + ")";
            }
            catch
            {
                return (ww).ToString();
            }
        }
        /// <summary>
        /// Empty, null and unparsable text all become 0.
        /// </summary>
        private int conv_string_to_int(String a)
        {
            if (a == "")
            {
                return 0;
            }
            try
            {
                return Int32.Parse(a);
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Returns the percent change from gsisu to psisu, rounded half away from zero. For
        /// example, 30 to 33 gives 10. When convzero is set, every no-change case returns 9988
        /// instead of 0.
        /// </summary>
        private int set_biul(int gsisu, int psisu, bool convzero)
        {
            float gs = gsisu;
            float ps = psisu;
            int zz = 9988;
            if (gs == ps)
            {
                if (convzero)
                { 
                    return zz;
                }
                else
                {
                    return 0;
                }
            }
            // If gsisu is 0 and psisu is not, there is no base for a percentage, so no ratio is
            // given, as for no change.
            if (gs == 0)
            {
                return convzero ? zz : 0;
            }
            // The ratio is computed in float and only then widened to double. For example, 300 to
            // 301 gives 0.33, which rounds to 0 and so counts as unchanged below.
            int bbi=(int)(Math.Round((double)((ps - gs) / gs * 100.0f),0,MidpointRounding.AwayFromZero));
            if (bbi == 0)
            { //그대로 유지
                if (convzero)
                {
                    return zz;
                }
                else
                {
                    return bbi;
                }
            }
            return bbi;
        }
        /// <summary>
        /// Same ratio as set_biul, but returned as signed text; for example, 30 to 27 gives "-10%".
        /// A small rise that rounds to 0, such as 300 to 301, still gets a sign and prints "+0%".
        /// </summary>
        private String set_biul2(int gsisu, int psisu)
        {
            float gs = gsisu;
            float ps = psisu;
            // If gsisu is 0 and psisu is not, there is no base for a percentage, so no ratio is
            // given, as for no change.
            if (gs == ps || gs == 0)
            {
                return "0%";
            }
            if (gs > ps)
            {
                double bbi0 = Math.Round((double)((gs - ps) / gs * 100.0f), 0, MidpointRounding.AwayFromZero);
                return "-" + bbi0.ToString() + "%";
            }
            double bbi = Math.Round((double)((ps - gs) / gs * 100.0f), 0, MidpointRounding.AwayFromZero);
            return "+" + bbi.ToString() + "%";
        }
        
        /// <summary>
        /// A difference of 0 is replaced by 9989, which fix_plus then prints as-is without a plus
        /// sign.
        /// </summary>
        private int set_chai(int chai)
        {
            if (chai == 0)
            {
                return 9989;
            }
            return chai;
        }

        /// <summary>
        /// Only positive values get an explicit "+"; negative values already carry "-" from
        /// ToString.
        /// </summary>
        private String fix_plus(int n)
        {
            if (n == 9989)
            {
                return (n).ToString();
            }
            if (n > 0)
            {
                return "+" + (n).ToString();
            }
            return (n).ToString();
        }
        /// <summary>
        /// The flag is read from smm.ini relative to the current directory, and only the exact text
        /// "1" selects the h_weektable3j variant.
        /// </summary>
        public String h_weektable3_raper(String syear, String aban, String hakgi, String weekt, String gigan, bool adjust_height, String dbpath, bool yangsicmy)
        {
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check2") == "1")
            {
                return h_weektable3j(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy);
            }
            else
            {
                return h_weektable3(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy);
            }
        }
        /// <summary>
        /// The connections belong to the caller: they are passed through already open, and they are
        /// neither opened nor closed here.
        /// </summary>
        public String h_weektable3_raper(String syear, String aban, String hakgi, String weekt, String gigan, bool adjust_height, String dbpath, bool yangsicmy
            , OleDbConnection Connsj, OleDbConnection Conny, OleDbConnection Connsmmd)
        {
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check2") == "1")
            {
                return h_weektable3j(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy, Connsj, Conny, Connsmmd);
            }
            else
            {
                return h_weektable3(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy, Connsj, Conny, Connsmmd);
            }
        }

        /// <summary>
        /// dbpath is joined directly to file names, so it must end with a path separator. Only
        /// sm_md.mdb is checked; if sj{hakgi}.mdb or year_table.mdb is missing, Open throws to the
        /// caller.
        /// </summary>
        public String h_weektable3(String syear, String aban, String hakgi, String weekt, String gigan, bool adjust_height, String dbpath, bool yangsicmy)
        {
            if (!System.IO.File.Exists(dbpath + "sm_md.mdb"))
            {
                return "";
            }
            String sj_connstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "sj" + hakgi + ".mdb";
            String y_connstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "year_table.mdb";
            String smmd_connstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "sm_md.mdb";
            OleDbConnection Conny = new OleDbConnection(y_connstring);
            Conny.Open();
            OleDbConnection Connsmmd = new OleDbConnection(smmd_connstring);
            Connsmmd.Open();
            OleDbConnection Connsj = new OleDbConnection(sj_connstring);
            Connsj.Open();
            // The three connections are opened just before this delegation and closed right after
            // it.
            String returns = h_weektable3(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy, Connsj, Conny, Connsmmd);
            Connsj.Close();
            Conny.Close();
            Connsmmd.Close();
            return returns;
            
        }
    }

}
