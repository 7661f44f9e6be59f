using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace ssmain
{
    // The start of every program that the code starts by file name (ssmain.dll, sm_main_hak.dll, ...):
    // all are this one assembly, and each opens the form of the name it was started as.
    public static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "--webserver")
            {
                WebServer.Run();
                return;
            }
            System.Data.OleDb.OleDbConnection.MakeMissing();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += ShowException;
            Form form = FormFor(Path.GetFileNameWithoutExtension(Environment.GetCommandLineArgs()[0]).ToLowerInvariant());
            if (form != null)
                Application.Run(form);
        }

        // An exception on the UI thread that nothing catches: Mono would end the message loop; this is what WinForms
        // does by default (its dialog; Continue/Ignore goes on, Quit/Abort exits).
        public static void ShowException(object sender, ThreadExceptionEventArgs e)
        {
            using (var dialog = new ThreadExceptionDialog(e.Exception))
                if (dialog.ShowDialog() == DialogResult.Abort)
                    Application.Exit();
        }

        public static Form FormFor(string name)
        {
            switch (name)
            {
                case "sm_main_hak":
                    return new sm_main_hak.Form_haksa();
                case "print_goyukgajung":
                    return new dravalio.schoolmaster.print_goyukgajung.Form1();
                case "edjindo2_form":
                    return new dravalio.schoolmaster.edjindo2_form.edjindo();
                case "edjindo2_form2":
                    return new dravalio.schoolmaster.edjindo2_form2.edjindo();
                case "cloud_sisuhak_form":
                    return new dravalio.schoolmaster.cloud_sisuhak_form.Form2("0");
                case "school_schedule":
                    var start = new dravalio.schoolmaster.school_schedule.Form_ss_start();
                    start.ShowDialog();
                    return start.Ee_start_mainform ? new dravalio.schoolmaster.school_schedule.Form1() : null;
                default:
                    return new Form_main(name == "ssmain_adm");
            }
        }
    }
}
