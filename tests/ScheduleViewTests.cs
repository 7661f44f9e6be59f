extern alias program;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.school_schedule;
using TenTec.Windows.iGridLib;
using Xunit;
using static ssmain.Tests.TestData;

namespace ssmain.Tests
{
    // 019's main window (Form1) opened behind the sign-in: the day list, its filters, the period and calendar views, print.
    public class ScheduleViewTests
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance;

        // A click on a check box or radio button of the form (it toggles, then its handler runs).
        static void Click(Form1 f, string name) => typeof(Control).GetMethod("OnClick", Any).Invoke(Field<Control>(f, name), new object[] { EventArgs.Empty });

        // Events of school 1 on the server as insert_ss stores them: s3 title, s4 the line under it, s5 whom it is for,
        // s6 its dates, s7 its category, s11 its writer.
        static void Seed(params string[][] events)
        {
            Directory.CreateDirectory("web/db");
            File.WriteAllLines("web/db/ss", events.Select((e, i) => "sno=" + (i + 1) + "&tn=1&s1=1&s2=0&s3=" + Uri.EscapeDataString(e[0]) + "&s4=" + Uri.EscapeDataString(e[1])
                + "&s5=" + Uri.EscapeDataString(e[2]) + "&s6=" + e[3] + "&s7=" + Uri.EscapeDataString("행사") + "&s8=&s9=&s10=0&s11=" + Uri.EscapeDataString(e[4])
                + "&s12=&s13=&s14=&s15=2026-12-01+09:00:00&s16=&s17=&s18=&s19=0&s20="));
        }

        // The titles of the events a list shows (rows with a record number in c8).
        static List<string> Titles(iGrid g) => g.Rows.Cast<iGRow>().Where(r => !new[] { null, "-1" }.Contains(Convert.ToString(r.Cells["c8"].Value))).Select(r => Convert.ToString(r.Cells["c1"].Value)).ToList();

        // Form1 closes in its Load when inis.ini gives no school year; Mono disposes it there and then, and the rest of
        // load_user went on into load_ini_setting, whose grid had lost its columns.
        [Fact]
        public void WithoutASchoolYearTheWindowClosesWithoutLoading()
        {
            TestData.NewFolder();
            WebServer s = TestData.Serve();
            try
            {
                File.WriteAllText("inis.ini", File.ReadAllText("inis.ini").Replace("ayear=2026", ""));
                Form1 f = TestData.ScheduleMain();
                Assert.True(f.IsDisposed);
                Assert.Equal("", IniControl.getIni(".\\ssj.ini", "login", "sno"));
            }
            finally { s.Stop(); }
        }

        [Fact]
        public void TheDayListShowsTheDaysEventsByTheFilters()
        {
            TestData.NewFolder();
            WebServer s = TestData.Serve();
            try
            {
                Seed(new[] { "내 행사", "", "5학년", "20261214", "홍길동(3-1)" },
                     new[] { "5학년 행사", "", "5학년", "20261214", "김교사(5-1)" },
                     new[] { "3학년 공지", "운동장에 모입니다", "3학년", "20261214", "김교사(5-1)" },
                     new[] { "숨긴 행사", "", "", "20261214", "김교사(5-1)" },
                     new[] { "다음날 행사", "", "", "20261215", "김교사(5-1)" });
                File.WriteAllText("web/db/user", "sno=1&yundo=26&s5=4&s6=&s7=&s8=&s9=");
                TestData.Exec("sm_md.mdb", "update sm_md_haksa set bcolor = ? where amd = ?", "24", "12.16");   // 12.16 a holiday
                TestData.Scalar("sm_md_old.mdb", "select count(*) from sm_mdm");   // last year's, made from its schema
                Directory.CreateDirectory("bin_ss");   // the school calendars where Form_ss_start copies them
                foreach (string db in new[] { "sm_md.mdb", "sm_md_old.mdb" }) File.Copy(db, "bin_ss/" + db);
                using (Form1 f = TestData.ScheduleMain())
                {
                    var g = Field<iGrid>(f, "iGrid1");
                    Field<DateTimePicker>(f, "dateTimePicker1").Value = new DateTime(2026, 12, 14);
                    Assert.Equal(new[] { "내 행사", "3학년 공지" }, Titles(g));
                    Click(f, "radioButton_iljung2");
                    Assert.Equal(new[] { "내 행사" }, Titles(g));
                    Click(f, "radioButton_iljung3");
                    Assert.Equal(new[] { "내 행사", "5학년 행사", "3학년 공지" }, Titles(g));
                    Click(f, "checkBox1_hide");
                    Assert.Contains("숨긴 행사", Titles(g));
                    iGRow row = g.Rows.Cast<iGRow>().First(r => Convert.ToString(r.Cells["c1"].Value) == "3학년 공지");
                    int folded = row.Height;
                    Click(f, "checkBox1_pulchigi");
                    Assert.True(row.Height > folded);
                    var views = Field<TabControl>(f, "tabControl_0");
                    views.SelectedIndex = 1;
                    Assert.Equal(new[] { "내 행사", "5학년 행사", "3학년 공지", "숨긴 행사", "다음날 행사" }, Titles(Field<iGrid>(f, "iGrid1c")));
                    views.SelectedIndex = 2;
                    var cal = Field<iGrid>(f, "iGrid1c2");
                    Func<string, iGCell> day = d => cal.Rows.Cast<iGRow>().SelectMany(r => Enumerable.Range(0, 7).Select(c => r.Cells[c])).First(c => Equals(c.AuxValue, "m_" + d));
                    Assert.Equal(new[] { Color.Red, Color.Red, Color.Empty }, new[] { "20261213", "20261216", "20261215" }.Select(d => day(d).ForeColor));
                    Assert.Contains(cal.Rows.Cast<iGRow>(), r => Convert.ToString(r.Cells["c2"].Value) == "다음날 행사");
                    Call(f, "button_printscreen_Click", null, EventArgs.Empty);
                    Form_hwp h = Application.OpenForms.OfType<Form_hwp>().Single();
                    Field<AxHWPCONTROLLib.AxHwpCtrl>(h, "axHwpCtrl1").SaveAs("screen.hml");
                    h.Close();
                    Assert.Matches("일 월 화 수 목 금 토 12.13 .* 12.19 내 행사 다음날 행사", Text("screen.hml"));   // 화면 인쇄
                    views.SelectedIndex = 0;
                    Call(f, "pictureBox_redo_MouseUp", null, null);
                    Assert.Equal(new[] { "다음날 행사" }, Titles(g));
                }
            }
            finally { s.Stop(); }
        }

        // 인쇄: the print choice answered with a kind of plan, a day of its week, and the day's month of this school year
        // (the choice opens on the month and school year of the day shown, today's).
        static void Print(Form1 f, int kind, DateTime day, bool byCategory = false)
        {
            TestData.Answer(() =>
            {
                try { Call(f, "button_print_Click", null, EventArgs.Empty); }
                catch (TargetInvocationException e) when (e.InnerException is System.ComponentModel.Win32Exception) { } // no program opens .hwp here; the file is written before
            }, d =>
            {
                if (!(d is print_iljungForm)) return DialogResult.OK;
                var boxes = d.Controls.OfType<ComboBox>().ToList();
                boxes[0].SelectedItem = day.Month + "월";
                boxes[1].SelectedIndex = 1;
                boxes[2].SelectedIndex = kind;
                d.Controls.OfType<DateTimePicker>().Single().Value = day;
                d.Controls.OfType<CheckBox>().Single().Checked = byCategory;
                return DialogResult.OK;
            });
        }

        // A written document's text: HML without its tags (the head's styles left out).
        static string Text(string file) => System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(file).Split(new[] { "</HEAD>" }, StringSplitOptions.None).Last(), "<[^>]*>", " "), "\\s+", " ");

        [Fact]
        public void ThePlansPrintTheirEventsThroughHmlAndTheHwpControl()
        {
            TestData.NewFolder();
            WebServer s = TestData.Serve();
            try
            {
                Seed(new[] { "학부모 상담", "", "", "20261214,20261215", "홍길동(3-1)" },
                     new[] { "현장 체험", "", "", "20261216", "홍길동(3-1)" });
                File.WriteAllText("web/db/hak", "s1=1&yundo=26&z1=" + Uri.EscapeDataString("일정コ행사よ-983041よ0ム공지よ-2302756よ0") + "&z2=&z3=&z4=");   // the school's categories
                using (Form1 f = TestData.ScheduleMain())   // orid.ini [hml] hmlp=1: HML files in hwp\
                {
                    Print(f, 0, new DateTime(2026, 12, 16));   // the month as a calendar (print_monp.ini [ssmonth] srr as shipped)
                    File.Move("hwp/월중계획_2026학년도_12월.hwp", "hwp/month.hwp");
                    IniControl.setIni(".\\print_monp.ini", "ssmonth", "srr", "100");   // the month a row a day
                    Print(f, 0, new DateTime(2026, 12, 16));
                    Print(f, 1, new DateTime(2026, 12, 16));
                    Print(f, 2, new DateTime(2026, 12, 16));
                    Print(f, 3, new DateTime(2026, 12, 16));
                    File.Move("hwp/주간일정_2026년12월13일~12월19일.hwp", "hwp/weekplan.hwp");
                    Print(f, 2, new DateTime(2026, 12, 16), true);
                }
                Assert.Matches("날짜 행사 공지 비고 .*12.14\\(월\\) ◈학부모 상담\\(14~15일\\)", Text("hwp/주간일정_2026년12월13일~12월19일.hwp"));
                Assert.Matches("일 월 화 수 목 금 토 40주 1 2 .* 42주 13 14 ●학부모 상담\\(14~15일\\) 15 16 ●현장 체험 17 18 19 43주", Text("hwp/month.hwp"));
                Assert.Matches(">16<(?:(?!</CELL>).)*>●현장 체험<", File.ReadAllText("hwp/month.hwp"));   // in its day's cell
                Assert.DoesNotContain("ロ", Text("hwp/month.hwp"));
                Assert.Matches("날짜 요일 행사 내용 비고 1 화 .* 14 월 ●학부모 상담\\(14~15일\\) 15 화 16 수 ●현장 체험 17 목", Text("hwp/월중계획_2026학년도_12월.hwp"));
                Assert.Contains("일 ( 12.13 )", Text("hwp/주간일정_12.13-12.19.hwp"));
                Assert.Matches("월 \\( 12.14 \\).*▪학부모 상담.*▪현장 체험", Text("hwp/주간일정_12.13-12.19.hwp"));
                Assert.Matches("12.14\\(월\\).*학부모 상담\\(14~15일\\).*12.16\\(수\\).*현장 체험", Text("hwp/weekplan.hwp"));
                Assert.Matches("12월 16일 \\(수\\).*현장 체험", Text("hwp/오늘의일정_12월16일(수).hwp"));
                Assert.DoesNotContain("학부모 상담", Text("hwp/오늘의일정_12월16일(수).hwp"));

                IniControl.setIni(".\\syss.ini", "set", "hmlp", "0");   // through the HWP control: a Form_hwp window each
                IniControl.setIni(".\\print_monp.ini", "ssmonth", "srr", "300");   // the month as a calendar
                var docs = new List<string>();
                using (Form1 f = TestData.ScheduleMain())
                    for (int kind = 0; kind < 4; kind++)
                    {
                        Print(f, kind, new DateTime(2026, 12, 16));
                        Form_hwp h = Application.OpenForms.OfType<Form_hwp>().Single();
                        Field<AxHWPCONTROLLib.AxHwpCtrl>(h, "axHwpCtrl1").SaveAs("plan" + kind + ".hml");
                        h.Close();
                        docs.Add(Text("plan" + kind + ".hml"));
                    }
                Assert.Matches("12월 학사 일정.*12.16.*▪현장 체험", docs[0]);
                Assert.Matches("일 월 화 수 목 금 토.*12.13 .*▪학부모 상담.*▪현장 체험", docs[1]);
                Assert.Matches("2026년 12월 13일 ~ 12월 19일.*12.14\\(월\\).*학부모 상담\\(14~15일\\).*현장 체험", docs[2]);
                Assert.Matches("12월 16일 \\(수\\).*현장 체험", docs[3]);
            }
            finally { s.Stop(); }
        }
    }
}
