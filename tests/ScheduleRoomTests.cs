extern alias program;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.school_schedule;
using Xunit;
using static ssmain.Tests.TestData;

namespace ssmain.Tests
{
    // 019's special rooms (특별실): room names, booking, cancelling, my bookings, and the refresh that
    // one open window sends the others on this machine.
    public class ScheduleRoomTests
    {
        // The tab opens on the first week of the school year's list (inis.ini [ayear] week1…) that ends today or later. The test
        // lays that week and the next as the list, Monday to Friday, a week across the year's end cut at 12.31 as the shipped list
        // cuts it (the program reads a week's end in the year of its start): this week, from Saturday on the next; in the last
        // week of a school year the next year's first two, as installed before it starts.
        static DateTime End(DateTime monday) => monday.AddDays(4).Year > monday.Year ? new DateTime(monday.Year, 12, 31) : monday.AddDays(4);
        static readonly DateTime Monday = FirstMonday();
        static DateTime FirstMonday()
        {
            DateTime m = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
            if (End(m) < DateTime.Today) m = m.AddDays(7);
            return SchoolScheduleTests.SchoolYear(m) == SchoolScheduleTests.SchoolYear(m.AddDays(7)) ? m : m.AddDays(7);
        }
        static string Year => SchoolScheduleTests.SchoolYear(Monday).ToString();

        static string Md(DateTime d) => d.Month + "." + d.Day;

        // A folder with the shipped settings, and a server where the school's settings give a free refresh port
        // (no other run's windows hear this one's).
        static WebServer Folder()
        {
            TestData.NewFolder();
            IniControl.setIni(".\\inis.ini", "ayear", "ayear", Year);
            IniControl.setIni(".\\inis.ini", "ayear", "week1", string.Join("_", new[] { Monday, Monday.AddDays(7) }.Select(m => Md(m) + "~" + Md(End(m)))));
            for (int i = 2; i < 8; i++) IniControl.setIni(".\\inis.ini", "ayear", "week" + i, "");
            var free = new UdpClient(0);
            Directory.CreateDirectory("web/db");
            File.WriteAllText("web/db/hak", "s1=1&yundo=" + Year.Substring(2) + "&z3=" + ((IPEndPoint)free.Client.LocalEndPoint).Port + "\n");
            free.Close();
            return TestData.Serve();
        }

        // The same, where the school has the room 과학실.
        static WebServer Rooms()
        {
            WebServer s = Folder();
            new dravalio.web_hamsu_ss.Form1(1).sstb_insert_name(Year, "1", "관리자", "과학실");
            return s;
        }

        // A booking of teacher in the week the tab opens on (w 0) or the next (w 1) at column c, row r, as 예약하기 writes it.
        static void Book(string teacher, int w, int c, int r)
        {
            new dravalio.web_hamsu_ss.Form1(1).sstb_insert(Year, "aレ과학실レ" + (c * 10 + r) + "レ" + teacher + "レ" + w + "レ1レ1" + w.ToString("00") + c + r + "レ화 (" + Md(Monday.AddDays(1)) + ")レレ");
        }

        static Form1 RoomTab(Form1 f)
        {
            TabControl t = Field<TabControl>(f, "tabControl1");
            t.SelectedTab = t.TabPages.Cast<TabPage>().Single(p => p.Text == "특별실");
            return f;
        }
        static Form1 RoomTab(string name = "홍길동(3-1)", string sno = "1") => RoomTab(TestData.ScheduleMain(name, sno));

        static string Cell(Form1 f, int c, int r) => Field<DataGridView>(f, "dataGridView_tb")[c, r].Value.ToString();

        static void Pick(Form1 f, int c, int r)
        {
            DataGridView g = Field<DataGridView>(f, "dataGridView_tb");
            g.ClearSelection();
            g[c, r].Selected = true;
        }

        static string Stored() => File.Exists("web/db/sstb") ? File.ReadAllText("web/db/sstb") : "";

        // 환경설정 → 특별실 (Form1.set_tb_setting): the admin names the rooms; the first save inserts the
        // list, a later one updates the same record.
        [Fact]
        public void TheAdminNamesTheRooms()
        {
            WebServer s = Folder();
            try
            {
                using (Form1 f = TestData.ScheduleMain("관리자"))
                {
                    foreach (string[] names in new[] { new[] { "음악실", "과학실", "" }, new[] { "과학실", "미술실コ" } })
                        SchoolScheduleTests.Answering(() => Call(f, "set_tb_setting"), d =>
                        {
                            DataGridView g = d.Controls.OfType<DataGridView>().Single();
                            g.Rows.Clear();
                            foreach (string n in names) g.Rows.Add(n);
                            d.Controls.OfType<Button>().Single(b => b.Text == "확 인").PerformClick();
                        });
                    Assert.Single(Stored().Split('\n'), l => l.Contains("s1=t"));
                    RoomTab(f);
                    Assert.Equal(new[] { "과학실", "미술실" }, Field<ComboBox>(f, "combobox_tb_name").Items.Cast<string>());
                }
            }
            finally { s.Stop(); }
        }

        // 예약하기 on a slot another teacher holds asks to wait behind; the Tuesday booking shows in Tuesday's
        // column, Monday's slot stays free.
        [Fact]
        public void BookingATakenSlotWaitsBehindItsHolder()
        {
            WebServer s = Rooms();
            try
            {
                Book("3-2", 0, 1, 2);
                using (Form1 f = RoomTab())
                {
                    Assert.Equal("● 3-2", Cell(f, 1, 2));
                    Pick(f, 1, 2);
                    var said = SchoolScheduleTests.Answering(() => Call(f, "예약하ToolStripMenuItem_Click", null, EventArgs.Empty), d => { });
                    Assert.Contains("대기자로 예약", said.Single());
                    Assert.Equal("● 3-2\r\n◎ 3-1", Cell(f, 1, 2));
                    Assert.Equal("", Cell(f, 0, 2));
                    Assert.Contains("s4=3-1", Stored());
                }
            }
            finally { s.Stop(); }
        }

        [Fact]
        public void CancellingABookingDeletesIt()
        {
            WebServer s = Rooms();
            try
            {
                Book("3-1", 0, 3, 0);
                using (Form1 f = RoomTab())
                {
                    Assert.Equal("● 3-1", Cell(f, 3, 0));
                    Pick(f, 3, 0);
                    var said = SchoolScheduleTests.Answering(() => Call(f, "예약취소ToolStripMenuItem_Click", null, EventArgs.Empty), d => { });
                    Assert.Contains("1교시 》의 예약을 취소할까요?", said.Single());
                    Assert.Equal("", Cell(f, 3, 0));
                    Assert.DoesNotContain("s1=a", Stored());
                }
            }
            finally { s.Stop(); }
        }

        // 내 예약 lists the teacher's bookings; a double-click shows the booking's week, 예약취소 cancels it.
        [Fact]
        public void MyBookingsShowAndCancelABooking()
        {
            WebServer s = Rooms();
            try
            {
                Book("3-1", 1, 4, 5);
                Book("3-2", 1, 4, 6);
                using (Form1 f = RoomTab())
                {
                    Call(f, "button_tbmy_Click", null, EventArgs.Empty);
                    var my = (pop_tb_myviewForm2)Application.OpenForms["pop_tb_myviewForm2"];
                    DataGridView g = my.Controls.OfType<DataGridView>().Single();
                    Assert.Equal(new object[] { "과학실", "화 (" + Md(Monday.AddDays(1)) + ")", "6교시" }, g.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                    Assert.Equal(1, g.Rows.Count);
                    Call(my, "DataGridView1_CellDoubleClick", g, new DataGridViewCellEventArgs(0, 0));
                    Assert.Equal(1, Field<ComboBox>(f, "comboBox_tb_gigan").SelectedIndex);
                    Assert.Equal("● 3-1", Cell(f, 4, 5));
                    g.Rows[0].Selected = true;
                    var said = SchoolScheduleTests.Answering(() => my.Controls.OfType<Button>().Single(b => b.Text == "예약취소").PerformClick(), d => { });
                    Assert.Contains("6교시 》의 예약을 취소할까요?", said.Single());
                    Assert.Equal(0, g.Rows.Count);
                    Assert.Equal("", Cell(f, 4, 5));
                    Assert.Contains("s4=3-2", Stored());
                    my.Close();
                }
            }
            finally { s.Stop(); }
        }

        // Two windows open on this machine: a booking in one shows in the other, through the refresh
        // message on the port of the school's settings.
        [Fact]
        public void ABookingInOneWindowShowsInAnother()
        {
            WebServer s = Rooms();
            try
            {
                using (Form1 other = RoomTab("김교사(3-2)", "2"))
                using (Form1 f = RoomTab())
                {
                    Assert.DoesNotContain("포트 연결 실패", other.Text + f.Text);
                    Pick(f, 2, 4);
                    Call(f, "예약하ToolStripMenuItem_Click", null, EventArgs.Empty);
                    var until = DateTime.Now.AddSeconds(10);
                    while (Cell(other, 2, 4) == "" && DateTime.Now < until) Application.DoEvents();
                    Assert.Equal("● 3-1", Cell(other, 2, 4));
                }
            }
            finally { s.Stop(); }
        }
    }
}
