extern alias program;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using Xunit;
using Settings = dravalio.schoolmaster.edjindo2_form3.edjindo;
using static ssmain.Tests.ChangcheEditorTests;

namespace ssmain.Tests
{
    // 006: the school-shared 창체 table settings, opened from 004's menu, against the replacement web server.
    public class SharedChangcheTests
    {
        const string Shared = "0학기-0-창체";

        // A data folder whose web settings point at a replacement web server of its own (web/files/gong/time/ holds the shared copy).
        static WebServer Serve()
        {
            TestData.NewFolder();
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string address = "127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            IniControl.setIni(".\\liju", "serv", "s1", address);
            IniControl.setIni(".\\liju", "serv", "w2", address);
            foreach (string f in Directory.GetFiles(".", "lijuso*.uuu"))
                File.WriteAllText(f, "ロヲレ98" + address, Encoding.Unicode);
            var s = new WebServer("web", WebServer.Port());
            s.Start();
            return s;
        }

        static void Row(string ssub, string table = "자율활동")
        {
            Exec("changche_h.mdb", "insert into " + table + " (sno, sgs, sdan, ssub, y_h, y1, y2, y3, y4, y5, y6, sp1) values (1, '자율활동', '적응', ?, '1', '0', '0', '1', '0', '0', '0', '1')", ssub);
        }

        // The shared copy on the server: a table with one row, uploaded as 006 uploads it; the local table stays without it.
        static void PutShared(string ssub, string table = "자율활동")
        {
            Row(ssub, table);
            Directory.CreateDirectory("webup");
            File.Copy("changche_h.mdb", Path.Combine("webup", Shared), true);
            Assert.True(new dravalio.web_hamsu.Form1().up_file_zip_from_webdup("gong/time/", new List<string> { Shared }, "0", new List<string> { Shared }, false, "", ""));
            Exec("changche_h.mdb", "delete from " + table);
        }

        static List<string> Local(string table = "자율활동") { return Rows("changche_h.mdb", "select ssub from " + table + " order by sno2"); }

        // What the server keeps as the shared copy, downloaded anew.
        static List<string> OnServer()
        {
            Directory.CreateDirectory("check");
            if (!new dravalio.web_hamsu.Form1().down_file_fromweb("gong/time/", "check\\", new List<string> { Shared }, new List<string> { Shared }, true, "0")) return null;
            File.Copy(Path.Combine("check", Shared), "check.mdb", true);
            return Rows("check.mdb", "select ssub from 자율활동 order by sno2");
        }

        static Settings Open()
        {
            var f = new Settings { Ee_ayear = "3" };
            f.Show();
            Application.DoEvents();
            return f;
        }

        static List<string> Grid(Settings f)
        {
            return Get<DataGridView>(f, "dataGridView1").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["Column2"].FormattedValue.ToString()).ToList();
        }

        [Fact]
        public void OpenedFrom004ItShowsTheLatestSharedCopy()
        {
            WebServer s = Serve();
            try
            {
                // 004's subject is 국어: the settings open for the school's shared 국어 table.
                PutShared("학교 둘러보기", "국어");
                List<string> shown = null;
                using (Form main = Program.FormFor("edjindo2_form"))
                {
                    main.Show();
                    Application.DoEvents();
                    var t = new Timer { Interval = 300 };
                    t.Tick += (a, b) =>
                    {
                        Form d = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                        if (d is Settings) { t.Stop(); shown = Grid((Settings)d); d.Close(); }
                        else if (d != null) d.DialogResult = d is dravalio.schoolmaster.kjuclass.Form1 ? DialogResult.Yes : DialogResult.OK;
                    };
                    t.Start();
                    Click(main, "학교공유진도표설정ToolStripMenuItem");
                    t.Dispose();
                }
                Assert.Equal(new List<string> { "학교 둘러보기" }, shown);
                Assert.Equal(new[] { "학교 둘러보기" }, Local("국어"));
            }
            finally { s.Stop(); }
        }
    }
}
