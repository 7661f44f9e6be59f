//종합일주학습안내
using System.Data.OleDb;

namespace dravalio.schoolmaster.sm_hml_maker
{
    partial class Form1
    {
        /// <summary>종합 일주학습안내</summary>
        /// <param name="syear">학년</param>
        /// <param name="aban">반</param>
        /// <param name="hakgi">학기</param>
        /// <param name="weekt">해당주</param>
        /// <param name="gigan">기간</param>
        /// <param name="adjust_height">글자세로폭</param>
        /// <param name="dbpath">임시 조회 파일 있는 경로</param>
        public string h_weektable3tjg(string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height, string dbpath, bool yangsicmy)
        {
            // Only sm_md.mdb is checked; an empty string is returned before any connection is
            // opened.
            if (!System.IO.File.Exists(dbpath + "sm_md.mdb")) return "";
            // dbpath is joined directly to file names, so it must end with a separator. For
            // example, hakgi "1" selects sj1.mdb.
            string strCon = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "sj" + hakgi + ".mdb";
            string strCon2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "year_table.mdb";
            string strCon3 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "sm_md.mdb";

            // All three connections are opened here and passed to the overload that takes them.
            // The overload's result is returned unchanged.
            OleDbConnection db_y = new OleDbConnection(strCon2);
            db_y.Open();

            OleDbConnection db_mj = new OleDbConnection(strCon3);
            db_mj.Open();

            OleDbConnection db = new OleDbConnection(strCon);
            db.Open();

            string fname = h_weektable3tjg(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy, db, db_y, db_mj);
            // This method owns the connections and closes them after the overload returns.
            db.Close();
            db_y.Close();
            db_mj.Close();

            return fname;
        }
    }
}
