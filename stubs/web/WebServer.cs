// Stand-in for the school's web server that the web_hamsu* clients call: an HttpListener on 127.0.0.1
// keeping uploaded files under web/files/ and the board and registration records under web/db/.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using dravalio.schoolmaster.inicls;

namespace ssmain
{
    public class WebServer
    {
        // script: operation (S list, SR list newest first, S1 one record, U update, I insert, D delete), table, key fields
        // (a:v a fixed value, matched or set by an insert; a~b: the field holds b as sent; a=b|c: the field is b or c as sent),
        // then the columns a select answers with (a trailing comma adds a trailing レ) or an insert's reply ("sno": the new record's).
        const string Spec = @"
select_ssall_byymd2 S ss tn,s1 sno,s1-20
select_ssall_byhakyundo S ss tn,s1,s16=h1|h2 sno,s1-20
select_ssall_byhakyundo_title S ss tn,s1,s16=h1|h2,s3~nn sno,s1-20
select_ssall_byhakyundo_nae S ss tn,s1,s16=h1|h2,s4~nn sno,s1-20
select_ssall_byhakyundo_writer S ss tn,s1,s16=h1|h2,s11~nn sno,s1-20
select_ssall_by_ical S ss tn,s1 sno,s1-20
select_ssall_byusername S ss tn,s1,s2,s11,s16 sno,s1-20
select_ssall_reply S ss tn,s14 sno,s1-20
update_ss_hakdone U ss tn,sno
insert_ss I ss - sno
update_ss U ss tn,sno
dell_sss D ss tn,sno
select_bokmuall_byymd S bokmu yundo,s1,s2 sno,s1-20
dell_bokmu D bokmu yundo,s1,sno
insert_bokmu I bokmu - 1
update_bokmu_all U bokmu yundo,sno
select_hak_settings2 S1 hak s1,yundo z1-4
select_hak_bunryu2 S1 hak s1,yundo z1
select_hak_group2 S1 hak s1,yundo z2
select_hak_done2 S1 hak s1,yundo z4
update_hak_done2 U hak s1,yundo
update_hak_bunryu2 U hak s1,yundo
update_hak_group2 U hak s1,yundo
update_hak_port2 U hak s1,yundo
select_user_nae S1 user sno,yundo s5-8,s3
update_user_nae U user sno,yundo
update_user_naes8 U user sno,yundo
select_userlist_name S user s1,yundo sno,s2
select_userlist_pass S user s1,yundo s2,sno,s3,s4
insert_user I user - 1
update_user_namebibun U user sno
select_userpassonly2 S1 user sno,yundo,s1,s2 sno,s1-9
select_suhap_replyall SR suhap yundo,n1,n6 sno,n1-8
select_suhap_reply_hak S suhap n1 sno,n1-8
insert_suhap2 I suhap - 1
insert_suhap2_dell I suhap - 1
update_suhap U suhap sno
update_suhap2 U suhap n1,n6
dell_suhap_all D suhap n1,n6
insert_sstb I sstb - 1
dell_sstb D sstb tn,s6,s4,s7
select_sstb_by_ymd S sstb tn,s6 sno,s1-5,s7-10
insert_sstb_name I sstb s1:t 1
select_sstb_name S sstb tn,s6,s1:t sno,s2,s4,s6
update_sstb_name U sstb tn,s6,sno
select_school_gul_reg S1 schoolreg s1,s2,yundo r1-3
select_school_name_like_reg S1 schoolreg s1,s2,yundo r1-3
gumjung_select_webnae S1 gumjung yundo,s1,s2 nn,
gumjung_select_webnae_g S1 gumjung yundo,ano nn,
select_hdbu_my_yid S1 hdbu s1,s2,s3,s4 s1-8,
select_badport S badport s1 s1-6
insert_geditu I geditu - 성공
insert_subjmal2 I subjmal - 성공
select_myedit S subjmal s1,y1 s1-8,a1-3,y1";

        readonly HttpListener listener = new HttpListener();
        readonly string files, db;
        readonly Dictionary<string, List<NameValueCollection>> tables = new Dictionary<string, List<NameValueCollection>>();

        public WebServer(string root, int port)
        {
            files = Path.Combine(root, "files");
            db = Path.Combine(root, "db");
            Directory.CreateDirectory(files);
            Directory.CreateDirectory(db);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        /// <summary>
        /// The port of the address in liju [serv] s1 (e.g. "127.0.0.1:8087/").
        /// </summary>
        public static int Port()
        {
            return int.Parse(IniControl.getIni(".\\liju", "serv", "s1").Split(':')[1].TrimEnd('/'));
        }

        /// <summary>
        /// Serves from the folder "web" of the data folder until the process ends.
        /// </summary>
        public static void Run()
        {
            new WebServer("web", Port()).Start().Join();
        }

        public System.Threading.Thread Start()
        {
            listener.Start();
            var t = new System.Threading.Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext c;
                    try { c = listener.GetContext(); } catch { return; }
                    try { Handle(c); } catch { c.Response.StatusCode = 500; }
                    try { c.Response.Close(); } catch { }
                }
            });
            t.IsBackground = true;
            t.Start();
            return t;
        }

        public void Stop()
        {
            listener.Stop();
        }

        void Handle(HttpListenerContext c)
        {
            string path = Uri.UnescapeDataString(c.Request.RawUrl.Split('?')[0]).TrimStart('/');   // as sent: Url loses a name's escaped "#"
            int slash = path.LastIndexOf('/');
            string folder = path.Substring(0, slash + 1), script = path.Substring(slash + 1);
            byte[] body;
            using (MemoryStream m = new MemoryStream())
            {
                c.Request.InputStream.CopyTo(m);
                body = m.ToArray();
            }
            if (!script.EndsWith(".php"))
            {
                string f = Local(path);
                if (!File.Exists(f)) { c.Response.StatusCode = 404; return; }
                Reply(c, File.ReadAllBytes(f));
                return;
            }
            string raw = c.Request.RawUrl;
            NameValueCollection q = HttpUtility.ParseQueryString(raw.Contains("?") ? raw.Substring(raw.IndexOf('?') + 1) : "", Encoding.UTF8);
            if ((c.Request.ContentType ?? "").StartsWith("application/x-www-form-urlencoded"))
                q.Add(HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body), Encoding.UTF8));
            script = script.Substring(0, script.Length - 4);
            string a = script == "upload_file" ? Upload(folder, q["uupdir"], c.Request.ContentType, body) : Answer(folder, script, q);
            if (a == null) c.Response.StatusCode = 404;
            else Reply(c, Encoding.UTF8.GetBytes(a));
        }

        static void Reply(HttpListenerContext c, byte[] b)
        {
            c.Response.ContentLength64 = b.Length;
            c.Response.OutputStream.Write(b, 0, b.Length);
        }

        /// <summary>
        /// The stored file for a server path; "./" and ".." parts are dropped.
        /// </summary>
        string Local(string p)
        {
            return Path.Combine(new[] { files }.Concat(p.Replace('\\', '/').Split('/').Where(s => s != "" && s != "." && s != "..")).ToArray());
        }
        static string Num(DateTime t)
        {
            return t.ToString("yyyyMMddHHmmss");
        }
        static string Text(string f)
        {
            return File.Exists(f) ? File.ReadAllText(f, Encoding.UTF8) : "#0";
        }

        string Answer(string folder, string script, NameValueCollection q)
        {
            Func<string, string> F = k => Local(folder + q[k]);
            switch (script)
            {
                case "dir_file":
                    return Directory.Exists(F("ddir")) ? string.Concat(Directory.GetFiles(F("ddir")).Select(f => Path.GetFileName(f) + "ヲ")) : "";
                case "dir_file_time3":
                case "dir2_file_time3":
                    return string.Concat(new[] { "ddir", "ddir1", "ddir2" }.Where(k => q[k] != null).Select(F).Where(Directory.Exists)
                        .SelectMany(Directory.GetFiles).Select(f => Path.GetFileName(f) + "ヲ" + Num(File.GetLastWriteTime(f)) + "レ"));
                case "file_exists":
                    return File.Exists(F("ffile")) || Directory.Exists(F("ffile")) ? "1" : "0";
                case "del_file":
                    if (File.Exists(F("ddir"))) { File.Delete(F("ddir")); return "1"; }
                    if (Directory.Exists(F("ddir"))) { Directory.Delete(F("ddir"), true); return "1"; }
                    return "0";
                case "del_files":
                    foreach (string f in q["darr"].Split('る').Select(p => Local(folder + p)).Where(File.Exists)) File.Delete(f);
                    return "1";
                case "edit_file":
                    Directory.CreateDirectory(Path.GetDirectoryName(F("ffile")));
                    File.WriteAllText(F("ffile"), q["nae"], new UTF8Encoding(false));
                    return "1";
                case "read_filenae":
                    return Text(F("ffile"));
                case "read_filenae_nowtime":
                case "read_file_nowtimenum":
                    return Text(F("ffile")) + "^" + Num(DateTime.Now);
                case "read_file_time_only_num":
                    return File.Exists(F("ffile")) ? Num(File.GetLastWriteTime(F("ffile"))) : "#0";
                case "read_filetime_nae":
                    return (File.Exists(F("ffile1")) ? Num(File.GetLastWriteTime(F("ffile1"))) : "#0") + "^" + Text(F("ffile2"));
                case "file_backup":
                case "file_backup2":
                    if (!File.Exists(F("ffile1"))) return "0";
                    string to = script == "file_backup" ? F("ffile2") : Local(folder + q["ffile2"] + "/" + q["ffile3"].Replace("*", Num(DateTime.Now)));
                    Directory.CreateDirectory(Path.GetDirectoryName(to));
                    File.Copy(F("ffile1"), to, true);
                    return "1";
            }
            string line = Spec.Split('\n').FirstOrDefault(l => l.StartsWith(script + " "));
            if (line == null) return null;
            string[] s = line.Trim().Split(' ');
            return Records(s[1], s[2], s[3].Split(','), s.Length > 4 ? s[4] : "", q);
        }

        List<NameValueCollection> Table(string name)
        {
            if (!tables.ContainsKey(name))
                tables[name] = File.Exists(Path.Combine(db, name)) ? File.ReadAllLines(Path.Combine(db, name)).Select(l => HttpUtility.ParseQueryString(l, Encoding.UTF8)).ToList() : new List<NameValueCollection>();
            return tables[name];
        }
        void Save(string name)
        {
            File.WriteAllLines(Path.Combine(db, name), Table(name).Select(r => string.Join("&", r.AllKeys.Select(k => k + "=" + HttpUtility.UrlEncode(r[k], Encoding.UTF8)))));
        }
        static IEnumerable<string> Columns(string cols)
        {
            foreach (string c in cols.Split(','))
            {
                string[] r = c.Split('-');
                if (r.Length == 1) { yield return c; continue; }
                string head = new string(r[0].TakeWhile(char.IsLetter).ToArray());
                for (int i = int.Parse(r[0].Substring(head.Length)); i <= int.Parse(r[1]); i++) yield return head + i;
            }
        }

        /// <summary>
        /// Board and registration records: a key value may list several values joined by る
        /// (one per record, the others fixed); deletes and inserts answer 1 a record.
        /// </summary>
        string Records(string op, string name, string[] keys, string cols, NameValueCollection q)
        {
            List<NameValueCollection> t = Table(name);
            Func<NameValueCollection, NameValueCollection, bool> match = (r, k) => keys.Where(x => x != "-").All(x =>
                x.Contains(":") ? r[x.Split(':')[0]] == x.Split(':')[1]
                : x.Contains("~") ? (r[x.Split('~')[0]] ?? "").Contains(k[x.Split('~')[1]] ?? "")
                : x.Contains("=") ? x.Split('=')[1].Split('|').Any(y => r[x.Split('=')[0]] == k[y]) : r[x] == k[x]);
            if (op[0] == 'S')
            {
                var found = t.Where(r => match(r, q)).Select(r => string.Join("レ", Columns(cols).Select(x => x == "" ? "" : r[x] ?? "")));
                if (op == "SR") found = found.Reverse();
                if (op != "S1") return string.Concat(found.Select(r => r + "ヲ"));
                return found.FirstOrDefault() ?? "ロ";
            }
            string ret = "";
            if (op == "I")
            {
                if (q["dsno"] != null) t.RemoveAll(r => r["sno"] == q["dsno"]);
                NameValueCollection n = new NameValueCollection(q);
                n["sno"] = (t.Select(r => int.Parse(r["sno"])).DefaultIfEmpty(0).Max() + 1).ToString();
                if (name == "ss") n["s15"] = n["s15"] ?? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");   // an event's time written, which the clients leave to the server
                foreach (string x in keys.Where(x => x.Contains(":"))) n[x.Split(':')[0]] = x.Split(':')[1];
                t.Add(n);
                ret = cols == "sno" ? n["sno"] : cols;
            }
            else if (op == "U")
            {
                List<NameValueCollection> hit = t.Where(r => match(r, q)).ToList();
                if (hit.Count == 0 && !keys.Contains("sno")) { hit.Add(new NameValueCollection()); t.Add(hit[0]); foreach (string k in keys) hit[0][k] = q[k]; }
                foreach (NameValueCollection r in hit) foreach (string k in q.AllKeys.Where(k => name != "user" || q["jj"] == null || !k.StartsWith("s") || q["jj"].Contains(k.Substring(1)))) r[k] = q[k];   // a user's jj names the fields s5-s7 it changes
                ret = hit.Count > 0 ? "1" : "0";
            }
            else
            {
                int count = keys.Max(k => (q[k] ?? "").Split('る').Length);
                for (int i = 0; i < count; i++)
                {
                    NameValueCollection k1 = new NameValueCollection();
                    foreach (string k in keys) { string[] v = (q[k] ?? "").Split('る'); k1[k] = v.Length > i ? v[i] : v[0]; }
                    ret += t.RemoveAll(r => match(r, k1)) > 0 ? "1" : "0";
                }
            }
            Save(name);
            return ret;
        }

        /// <summary>
        /// upload_file.php: stores the multipart part "file" as uupdir + its file name.
        /// </summary>
        string Upload(string folder, string dir, string type, byte[] body)
        {
            Encoding latin = Encoding.GetEncoding(28591);
            string s = latin.GetString(body), b = "--" + type.Substring(type.IndexOf("boundary=") + 9).Trim('"');
            int h = s.IndexOf(b), start = s.IndexOf("\r\n\r\n", h) + 4, end = s.IndexOf("\r\n" + b, start);
            string head = s.Substring(h, start - h), fn = head.Substring(head.IndexOf("filename=\"") + 10);
            fn = Encoding.UTF8.GetString(latin.GetBytes(fn.Substring(0, fn.IndexOf('"'))));
            string f = Local(folder + dir + "/" + Path.GetFileName(fn.Replace('\\', '/')));
            Directory.CreateDirectory(Path.GetDirectoryName(f));
            File.WriteAllBytes(f, latin.GetBytes(s.Substring(start, end - start)));
            return "1";
        }
    }
}
