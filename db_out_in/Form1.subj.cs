// db_out_in.Form1's members for the comment writers: export and import of the comments (bname.mdb) and their automatic backups.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.db_out_in
{
    public partial class Form1
    {
        const string subj_filter = "교과 의견 파일(*.smsub)|*.smsub";

        /// <summary>Saves bname.mdb, which holds the comments, into a file the user names (Ee_save_filename).</summary>
        public void out_user_total_subj(bool showok)
        {
            savefile_progressbar_zip(new List<string> { "bname.mdb" }, subj_filter, "", "", showok);
        }

        /// <summary>
        /// Takes from a file saved by out_user_total_subj the comment columns of list, "grade-class_column" items joined
        /// with ',' ("3-2_국어1,3-3_국어1j"; a closing 'j' marks a specialist), student by student.
        /// </summary>
        public bool load_user_total_subj(string list, string hakgi)
        {
            string tmp = Path.Combine("temp", "subjin");
            if (Directory.Exists(tmp)) Directory.Delete(tmp, true);
            if (!loadfile_progressbar_unzip("\\temp\\subjin", subj_filter, "", "", false)) return false;
            int n = 0;
            using (var from = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(tmp, "bname.mdb")))
            using (var to = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb"))
            {
                from.Open();
                to.Open();
                foreach (string item in list.TrimEnd('j').Split(','))
                {
                    string[] a = item.Split('_');
                    if (a.Length < 2) continue;
                    string ban = a[0].Replace("-", ""), col = a[1];
                    var rows = new List<string[]>();
                    try
                    {
                        OleDbDataReader r = new OleDbCommand("Select bno, [" + col + "] From [" + ban + "]", from).ExecuteReader();
                        while (r.Read()) rows.Add(new[] { r[0].ToString(), r[1].ToString() });
                        r.Close();
                    }
                    catch (OleDbException) { continue; }
                    foreach (string[] row in rows)
                    {
                        var cmd = new OleDbCommand("update [" + ban + "] set [" + col + "] = ? where bno = ?", to);
                        cmd.Parameters.AddWithValue("?", row[1]);
                        cmd.Parameters.AddWithValue("?", int.Parse(row[0]));
                        n += cmd.ExecuteNonQuery();
                    }
                }
            }
            MessageBox.Show(n > 0 ? "의견을 불러왔습니다." : "불러올 의견이 없습니다.");
            return n > 0;
        }

        /// <summary>
        /// Copies bname.mdb into the backup room «dir»\autodb as bname_«time».mdb, with the note of tempset.ini [set] timem
        /// beside it; the 30 newest are kept.
        /// </summary>
        public void auto_backup_totalsibj(string dir, bool showmessage)
        {
            string room = Path.Combine(dir, "autodb");
            Directory.CreateDirectory(room);
            string f = Path.Combine(room, "bname_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".mdb");
            File.Copy("bname.mdb", f, true);
            string memo = IniControl.getIni(".\\tempset.ini", "set", "timem");
            File.WriteAllText(Path.ChangeExtension(f, ".txt"), memo == "error" ? "" : memo);
            foreach (string old in Directory.GetFiles(room, "bname_*.mdb").OrderByDescending(x => x).Skip(30))
            {
                File.Delete(old);
                File.Delete(Path.ChangeExtension(old, ".txt"));
            }
            if (showmessage) MessageBox.Show("의견을 백업했습니다.");
        }
    }
}
