// Missing pieces of the web popup: fields, constructor, dispatcher, address helpers, file up/download.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Ionic.Zip;
using dravalio.schoolmaster.inicls;

namespace dravalio.web_hamsu_ss
{
    public sealed partial class popup_load_filenamelist_from_web : Form
    {
        /// <summary>
        /// Filled by load_file_time_fromdata3 with the entries of the server's レ-separated listing.
        /// On a failed read a "ロ" entry is appended, which is what callers test for with
        /// Contains("ロ").
        /// </summary>
        internal List<string> webfile_time = new List<string>();
        List<string> gong1 = new List<string>();
        List<string> gong2 = new List<string>();
        List<string> gong3 = new List<string>();
        List<string>[] gong_file_timelist;
        internal List<string> dir_list = new List<string>();
        internal string banname = "";
        string ayear = "";
        internal Encoding encoding = Encoding.Default;
        internal string jiyuk_com = "";
        internal string ahak_com = "";
        internal bool nojiyuk = true;
        internal bool ee_lastyear = false;
        internal bool ee_data = false;
        internal bool ee_zip = false;
        internal bool ee_ss = false;   // files of the schedule's data folder (get_cafe_dbsv)
        /// <summary>
        /// One entry a file: down {server path, local folder, local name, password}; up {server
        /// folder, server name, password, local files...}. Password "0" or "" means none.
        /// </summary>
        internal List<string[]> items = new List<string[]>();
        string job;

        public popup_load_filenamelist_from_web(string job, params string[] d)
        {
            this.job = job;
            // The arguments are padded into ten slots, so any folder not passed leaves its dir
            // field null. More than ten arguments make CopyTo throw.
            string[] a = new string[10];
            d.CopyTo(a, 0);
            dir = a[0]; dir2 = a[1]; dir3 = a[2]; dir4 = a[3]; dir5 = a[4];
            dir6 = a[5]; dir7 = a[6]; dir8 = a[7]; dir9 = a[8]; dir10 = a[9];
        }
        internal bool Ok { get { return rr; } }
        internal string Ft { get { return filetext; } }

        /// <summary>
        /// Runs the job named in the constructor; an exception leaves rr false.
        /// </summary>
        internal popup_load_filenamelist_from_web run()
        {
            try
            {
                // job is looked up by name as a parameterless instance method, public or not. An
                // unknown name makes the lookup return null and the call throw. An exception
                // inside the method arrives wrapped by Invoke. The empty catch swallows all of
                // these.
                GetType().GetMethod(job, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
            }
            catch { }
            // Returning this lets callers chain, as in new P("load_file_time_fromdata3",
            // dir).run().webfile_time.
            return this;
        }

        /// <summary>
        /// Address files hold "ロヲレ98" and the address, as the code's own make_armh_withhangle
        /// (002, 019, 023, 024, 025) writes them; anything else reads as "ロ".
        /// </summary>
        private string get_amfromstring(string a)
        {
            // The prefix "ロヲレ98" is five characters, so Substring(5) drops exactly that prefix and
            // keeps the rest.
            return a.StartsWith("ロヲレ98") ? a.Substring(5) : "ロ";
        }
        private string get_jiyuk_chosung_hak(string jiyuk, string hak)
        {
            // Builds "jiyuk/hak/" with a trailing slash, e.g. ("a", "b") gives "a/b/".
            // get_jiyuk_chosung returns the same string.
            return jiyuk + "/" + hak + "/";
        }
        private string get_jiyuk_chosung_hak()
        {
            return get_jiyuk_chosung_hak(IniControl.getIni(".\\usd.ini", "login", "jiyuk"), IniControl.getIni(".\\usd.ini", "login", "ahak"));
        }
        private string get_jiyuk_chosung(string jiyuk, string hak)
        {
            return get_jiyuk_chosung_hak(jiyuk, hak);
        }
        private string get_base_url()
        {
            // Precedence runs ee_ss first, then ee_data, then the school's server.
            return ee_ss ? get_cafe_dbsv() : ee_data ? get_data_server_url_direct() : get_hak_server_url();
        }
        private static string local(string p)
        {
            // Only swaps backslashes for slashes; the result also serves as a local path.
            return p.Replace('\\', '/');
        }
        private static string escape_path(string p)
        {
            // Each segment is escaped on its own, so the slashes stay separators: "a b\c" gives
            // "a%20b/c".
            return string.Join("/", p.Replace('\\', '/').Split('/').Select(Uri.EscapeDataString).ToArray());
        }

        public void load_file_time_fromdata3()
        {
            // The folder goes in as "./" plus dir, URL-encoded in the system default code page.
            // The same encoding is used for uupdir in up_files_do.
            string a2 = get_php(get_data_server_url_direct() + "dir_file_time3.php?ddir=./" + HttpUtility.UrlEncode(dir, Encoding.Default)).Trim();
            if (!a2.Contains("ロ"))
            {
                webfile_time.Clear();
                // TrimEnd drops a trailing separator so Split yields no empty last entry: "xレyレ"
                // gives ["x", "y"]. Earlier entries are cleared only on success.
                webfile_time.AddRange(a2.TrimEnd('レ').Split('レ'));
                webfile_time.Sort();
            }
            else { webfile_time.Add("ロ"); }
        }

        /// <summary>
        /// Fetches each file of items; with ee_zip it is an archive unpacked into the local folder.
        /// </summary>
        public void down_files_do()
        {
            string url = get_base_url();
            using (WebClient wc = new WebClient())
            {
                foreach (string[] it in items)
                {
                    // it[0] is a path under the base URL, and the whole file is held in memory.
                    byte[] data = wc.DownloadData(url + escape_path(it[0]));
                    string to = local(it[1]);
                    // Creates nested folders and does nothing if they exist. to is joined to it[2]
                    // with no separator, so it[1] needs a trailing slash: "data/" + "a.txt" gives
                    // "data/a.txt".
                    Directory.CreateDirectory(to);
                    if (!ee_zip)
                    {
                        File.WriteAllBytes(to + local(it[2]), data);
                        continue;
                    }
                    using (ZipFile zip = ZipFile.Read(new MemoryStream(data)))
                    {
                        if (it[3] != "0" && it[3] != "") zip.Password = it[3];
                        // The archive unpacks into the folder itself, and its entries overwrite
                        // same-named files there.
                        zip.ExtractAll(to, ExtractExistingFileAction.OverwriteSilently);
                    }
                }
            }
            // This line is reached only after every item. An exception stops at the failing item,
            // leaves the earlier files written and does not set rr.
            rr = true;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Sends each entry of items through upload_file.php under its server name; with ee_zip
        /// its local files go in one archive first.
        /// </summary>
        public void up_files_do()
        {
            string url = get_base_url();
            // A fresh folder for each call: the "N" format gives 32 hex digits with no dashes.
            string tmp = Path.Combine(Path.GetTempPath(), "webup" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(tmp);
            try
            {
                using (WebClient wc = new WebClient())
                {
                    foreach (string[] it in items)
                    {
                        // The staged file carries the server name it[1], and UploadFile sends it
                        // under that file name.
                        string up = Path.Combine(tmp, it[1]);
                        // Without ee_zip only it[3] is sent, copied over any staged file of the
                        // same name.
                        if (ee_zip)
                        {
                            using (ZipFile zip = new ZipFile())
                            {
                                zip.AlternateEncoding = Encoding.UTF8;
                                // UTF-8 is used only for entry names the default zip encoding
                                // cannot hold, such as Korean names.
                                zip.AlternateEncodingUsage = ZipOption.AsNecessary;
                                if (it[2] != "0" && it[2] != "") zip.Password = it[2];
                                // The empty directory puts every file at the archive root, so two
                                // local files with the same name cannot both be added.
                                for (int i = 3; i < it.Length; i++) zip.AddFile(local(it[i]), "");
                                zip.Save(up);
                            }
                        }
                        else File.Copy(local(it[3]), up, true);
                        wc.Headers["Content-Type"] = "binary/octet-stream";
                        byte[] ret = wc.UploadFile(url + "upload_file.php?uupdir=./" + HttpUtility.UrlEncode(it[0], Encoding.Default), "POST", up);
                        // Only a trimmed reply of "1" counts as success. Any other reply stops the
                        // loop, the remaining items are not sent, and the dialog result becomes
                        // No.
                        if (Encoding.UTF8.GetString(ret).Trim() != "1")
                        {
                            rr = false;
                            DialogResult = DialogResult.No;
                            return;
                        }
                    }
                }
                rr = true;
                DialogResult = DialogResult.OK;
            }
            finally
            {
                // Runs on success, on a rejected reply and on an exception, removing every staged
                // file and archive.
                Directory.Delete(tmp, true);
            }
        }
    }
}
