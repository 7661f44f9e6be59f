extern alias program;
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using program::System.Data.OleDb;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ssmain.Tests
{
    // Each test runs in a data folder of its own, made from data/ (the databases are made from db/ when first opened).
    static class TestData
    {
        static string last;

        // One statement on a database of the test's folder, with ? parameters in order.
        static OleDbCommand Command(OleDbConnection con, string sql, object[] args)
        {
            con.Open();
            var cmd = new OleDbCommand(sql, con);
            foreach (object a in args) cmd.Parameters.AddWithValue("?", a);
            return cmd;
        }
        public static object Scalar(string db, string sql, params object[] args)
        {
            using (var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db)) return Command(con, sql, args).ExecuteScalar();
        }
        public static int Exec(string db, string sql, params object[] args)
        {
            using (var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db)) return Command(con, sql, args).ExecuteNonQuery();
        }
        // The shipped year has no lessons (no base timetable): weekdays of six lesson periods without subjects, as applying the calendar makes them for six periods a day.
        public static void SixPeriods() => Exec("year_table.mdb", "update year_table set ailsu = '1' where ailsu = '8' and aday <> '토' and achasi < '6'");

        // The folder of the test before goes (Mono's file dialog stalls on a crowded temp folder), and its windows are hidden.
        public static string NewFolder()
        {
            if (last != null) try { Directory.Delete(last, true); } catch (IOException) { }
            foreach (Form f in new System.Collections.Generic.List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms))) f.Hide(); // what a test before left open, out of the next one's dialog answers
            string dir = Path.Combine(Path.GetTempPath(), "ssmain-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string data = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "data"));
            foreach (string f in Directory.GetFiles(data, "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(dir, f.Substring(data.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to);
            }
            Environment.CurrentDirectory = dir;
            return last = dir;
        }

        // Mono's file dialog lists its folder on a worker thread that ends the process if the dialog closes first: wait for it.
        public static void Settle(Form dialog)
        {
            const BindingFlags any = BindingFlags.Instance | BindingFlags.NonPublic;
            object owner = dialog.GetType().GetField("owner", any)?.GetValue(dialog), view = owner == null ? null : typeof(FileDialog).GetField("mwfFileView", any).GetValue(owner);
            object vfs = view?.GetType().GetField("vfs", any).GetValue(view);
            (vfs?.GetType().GetField("worker", any).GetValue(vfs) as Thread)?.Join(5000);
            Application.DoEvents();
        }

        // A Mono file dialog answered with path: its folder opened, the name typed and Save/Open pressed.
        public static void Choose(Form dialog, string path)
        {
            const BindingFlags any = BindingFlags.Instance | BindingFlags.NonPublic;
            var owner = (FileDialog)dialog.GetType().GetField("owner", any).GetValue(dialog);
            Settle(dialog);
            object view = typeof(FileDialog).GetField("mwfFileView", any).GetValue(owner);
            view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) }).Invoke(view, new object[] { null, Path.GetDirectoryName(path) });
            Settle(dialog);
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", any).GetValue(owner)).Text = Path.GetFileName(path);
            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", any).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        // The replacement web server on a free port, as liju [serv] s1/w2 and the lijuso files name it.
        public static program::ssmain.WebServer Serve()
        {
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            string address = "127.0.0.1:" + ((System.Net.IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            dravalio.schoolmaster.inicls.IniControl.setIni(".\\liju", "serv", "s1", address);
            dravalio.schoolmaster.inicls.IniControl.setIni(".\\liju", "serv", "w2", address);
            foreach (string f in Directory.GetFiles(".", "lijuso*.uuu")) File.WriteAllText(f, "ロヲレ98" + address, System.Text.Encoding.Unicode);
            var s = new program::ssmain.WebServer("web", program::ssmain.WebServer.Port());
            s.Start();
            return s;
        }

        const BindingFlags Member = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        // A field of a window by its name, whatever its access.
        public static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Member).GetValue(o);

        // A method of a window by its name; an event handler called without arguments gets (null, EventArgs.Empty).
        public static object Call(object o, string name, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethod(name, Member);
            return m.Invoke(o, args.Length == 0 && m.GetParameters().Length == 2 ? new object[] { null, EventArgs.Empty } : args);
        }

        // 019's main window as Program opens it behind the sign-in: ssj.ini [login] as login_hak and the user pick leave it.
        public static dravalio.schoolmaster.school_schedule.Form1 ScheduleMain(string name = "홍길동(3-1)", string sno = "1")
        {
            foreach (var kv in new[] { ("jiyuk", "서울"), ("ahak", "한빛"), ("hak_sno", "1"), ("sno", sno), ("aname", name) })
                dravalio.schoolmaster.inicls.IniControl.setIni(".\\ssj.ini", "login", kv.Item1, kv.Item2);
            string dir = Environment.CurrentDirectory;
            var f = new dravalio.schoolmaster.school_schedule.Form1();
            Environment.CurrentDirectory = dir;   // the program runs in its data folder; a test's is its own
            f.Show();
            Application.DoEvents();
            return f;
        }

        // Runs act; each modal window it opens is handed to answer (once) and closed with the result answer gives.
        public static void Answer(Action act, Func<Form, DialogResult> answer)
        {
            var done = new System.Collections.Generic.HashSet<Form>();
            var t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (Form m in System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                    if (m.Modal && m.Visible && done.Add(m)) m.DialogResult = answer(m);
            };
            t.Start();
            try { act(); } finally { t.Stop(); t.Dispose(); }
        }
    }
}
