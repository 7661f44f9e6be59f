/*
 * Runs apply_alldata.Form1 in a numbered mode and checks where each progress row landed. It
 * compares the sgno values of sj1.mdb rows, read in sno order, with the anow of year_table slots
 * on given dates. Seed plants a base timetable and progress rows. Most tests first run mode 502 to
 * place those rows, then alter year_table or sm_md.mdb and run a second mode to see how the rows
 * move. Run copies two ini files beside the program before each dialog.
 */
extern alias program;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using program::System.Data.OleDb;
using Xunit;
using static ssmain.Tests.SmMainTests;

namespace ssmain.Tests
{
    // 001: the apply modes that re-apply the calendar and events to the progress tables (sj1/sj2.mdb).
    public class ApplyAllDataTests
    {
        // Grade 3: 국 and 수 on Monday periods 1 and 2 of both semesters, 창 on Tuesday period 1; 40 국 lessons and 10 창 lessons planned in semester 1.
        internal static void Seed()
        {
            Exec("year_table.mdb", "update time_table set a0 = '국', a1 = '수', b0 = '창'");
            for (int i = 1; i <= 40; i++)
                Exec("sj1.mdb", "insert into 국 (sno, sdan, ssub, sgno, sp1, sp_t) values (?, '1', ?, '', '', '')", i, "국어 " + i);
            for (int i = 1; i <= 10; i++)
                Exec("sj1.mdb", "insert into 창 (sno, sdan, ssub, sgno, sgs, sp1, sp_t) values (?, '1', ?, '', '자율활동', '', '')", i, "창체 " + i);
        }

        /// <summary>
        /// The slot each progress row sits on, as its sgno, in sno order; Seed starts every row
        /// with an empty sgno, which is why some tests filter out empty entries.
        /// </summary>
        internal static List<string> Slots(string db, string table)
        {
            var l = new List<string>();
            using (var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db))
            {
                con.Open();
                var r = new OleDbCommand("select sgno from " + table + " order by sno", con).ExecuteReader();
                while (r.Read()) l.Add(r[0].ToString());
            }
            return l;
        }

        internal static void Run(int mode)
        {
            // set_conchasi_fix reads these beside the program (Application.StartupPath), the run folder when it runs.
            foreach (string n in new[] { "orid.ini", "smm.ini" }) System.IO.File.Copy(n, System.IO.Path.Combine(Application.StartupPath, n), true);
            // ShowDialog blocks until the form closes, so the test reads the databases only after
            // the mode has finished.
            using (var f = new dravalio.schoolmaster.apply_alldata.Form1(mode)) f.ShowDialog();
        }

        [Fact]
        public void Mode502PutsTheLessonsOnTheCalendarsSlots()
        {
            TestData.NewFolder();
            Seed();
            Run(502);
            // 국 has one period a week, the first period (achasi 0) of Monday, so the first row
            // takes the 3.2 slot and the second row takes the next Monday, 3.9.
            Assert.Equal("1", Scalar("year_table.mdb", "select ailsu from year_table where adate = '3.2' and achasi = '0'"));
            Assert.Equal("국", Scalar("year_table.mdb", "select asubj from year_table where adate = '3.2' and achasi = '0'"));
            var s = Slots("sj1.mdb", "국");
            Assert.Equal(Scalar("year_table.mdb", "select anow from year_table where adate = '3.2' and achasi = '0'").ToString(), s[0]);
            Assert.Equal(Scalar("year_table.mdb", "select anow from year_table where adate = '3.9' and achasi = '0'").ToString(), s[1]);
        }

        /// <summary>
        /// Returns the anow of a date's first period, which is the value a progress row's sgno
        /// holds once the row is placed there.
        /// </summary>
        static string Slot(string md) { return Scalar("year_table.mdb", "select anow from year_table where adate = ? and achasi = '0'", md).ToString(); }

        [Fact]
        public void Mode503MovesTheLessonsOffAnEventsPeriods()
        {
            TestData.NewFolder();
            Seed();
            Run(502);
            // A grade-3 event on 3.9, period 0, with huha '4'; after mode 503 that slot's ailsu
            // reads the same 4, and the second 국 lesson moves on to 3.16.
            Exec("sm_md.mdb", "insert into huhangsa (huno, shmd, nayoung, huha, husubj, huchasi, huyear, y1, y2, y3, y4, y5, y6) values (9, '3.9', '진단평가', '4', '', '0', '3', '0', '0', '1', '0', '0', '0')");
            Run(503);
            Assert.Equal("4", Scalar("year_table.mdb", "select ailsu from year_table where adate = '3.9' and achasi = '0'"));
            Assert.Equal(Slot("3.16"), Slots("sj1.mdb", "국")[1]);
        }

        [Fact]
        public void Mode504TakesTheShortenedDaysFromTheAnnualTimetable()
        {
            TestData.NewFolder();
            Seed();
            Run(502);
            // ailsu 7 is written straight into year_table; mode 504 must record it as a dan row
            // for 3.9 and grade 3 with chasi '1', leave the 7 in place and move the lesson off
            // 3.9.
            Exec("year_table.mdb", "update year_table set ailsu = '7' where adate = '3.9' and achasi = '0'");
            Run(504);
            Assert.Equal("1", Scalar("sm_md.mdb", "select chasi from dan where md = '3.9' and y0 = '3'"));
            Assert.Equal("7", Scalar("year_table.mdb", "select ailsu from year_table where adate = '3.9' and achasi = '0'"));
            Assert.Equal(Slot("3.16"), Slots("sj1.mdb", "국")[1]);
        }

        [Fact]
        public void Mode510ReappliesAClosureDayToAllLessons()
        {
            TestData.NewFolder();
            Seed();
            Run(502);
            // A whole-school event on 3.9 with huha '3', together with that day's bcolor set to
            // '3' in sm_md; mode 510 must write 3 into the day's ailsu.
            Exec("sm_md.mdb", "insert into huhangsa (huno, shmd, nayoung, huha, huyear, y1, y2, y3, y4, y5, y6) values (9, '3.9', '재량휴업일', '3', '1,2,3,4,5,6', '1', '1', '1', '1', '1', '1')");
            Exec("sm_md.mdb", "update sm_md set bcolor = '3' where amd = '3.9'");
            Run(510);
            Assert.Equal("3", Scalar("year_table.mdb", "select ailsu from year_table where adate = '3.9' and achasi = '0'"));
            Assert.Equal(Slot("3.16"), Slots("sj1.mdb", "국")[1]);
            // The 창 rows follow the Tuesday slots 3.3, 3.10 and 3.17, so the third row must stay
            // on 3.17 while the Monday lesson moves.
            Assert.Equal(Scalar("year_table.mdb", "select anow from year_table where adate = '3.17' and achasi = '0'").ToString(), Slots("sj1.mdb", "창")[2]);
        }

        // The shipped year_table is what applying the shipped calendar writes with no base timetable: no lesson, the vacations '9'.
        [Fact]
        public void TheShippedYearIsTheShippedCalendarApplied()
        {
            TestData.NewFolder();
            // Year joins the ailsu and asubj of every year_table row in ano order into one string,
            // so any changed row changes the result.
            string Year() => Scalar("year_table.mdb", "select group_concat(ailsu || asubj, ',') from (select ailsu, asubj from year_table order by ano)").ToString();
            string shipped = Year();
            Run(510);
            Assert.Equal(shipped, Year());
            Assert.Equal("9", Scalar("year_table.mdb", "select ailsu from year_table where adate = '7.23' and achasi = '0'"));
        }

        [Fact]
        public void Mode508PutsTheProgressRowsOnAMovedLesson()
        {
            TestData.NewFolder();
            Seed();
            Run(502);
            // The first period of 3.3 becomes 국, one day before 3.9, and mode 508 must give the
            // second 국 row that earlier slot.
            Exec("year_table.mdb", "update year_table set asubj = '국' where adate = '3.3' and achasi = '0'");
            Run(508);
            Assert.Equal(Slot("3.3"), Slots("sj1.mdb", "국")[1]);
        }

        [Fact]
        public void Mode509PutsTheChangcheLessonsOnTheChangcheSlotsAsTheyAreNow()
        {
            TestData.NewFolder();
            Seed();
            Run(502);
            // before is the second 국 slot (3.9), gone is the first period of 3.10, which is a 창
            // slot, and added is the second period (achasi 1) of 3.2.
            string before = Slots("sj1.mdb", "국")[1], gone = Slot("3.10"), added = Scalar("year_table.mdb", "select anow from year_table where adate = '3.2' and achasi = '1'").ToString();
            List<string> chang = Slots("sj1.mdb", "창").Where(x => x != "").ToList();
            Assert.Contains(gone, chang);
            // The 3.10 창 period and the 3.9 국 period are taken off; Monday 3.2's second period becomes a 자율 창 period (창 slots hold their area).
            Exec("year_table.mdb", "update year_table set asubj = '' where adate in ('3.10', '3.9') and achasi = '0'");
            Exec("year_table.mdb", "update year_table set asubj = '자' where anow = ?", added);
            Run(509);
            // The expected 창 slots drop the emptied 3.10 slot and put the 3.2 slot first, since it
            // is earlier than every Tuesday slot; the second 국 row must keep 3.9 even though that
            // period was emptied.
            chang.Remove(gone);
            chang.Insert(0, added);
            Assert.Equal(chang, Slots("sj1.mdb", "창").Where(x => x != "").ToList());
            Assert.Equal("자율⋅자치활동", Scalar("sj1.mdb", "select sgs from 창 where sgno = ?", added));
            Assert.Equal(before, Slots("sj1.mdb", "국")[1]);
        }

        [Fact]
        public void Mode103MovesTheSemesterSplitToTheNewStart()
        {
            TestData.NewFolder();
            // The basesmmd row with abase '4' moves to 8.31 with baseno 184; mode 103 must write
            // 184 for u1 '1' and the yno that casear gives 8.31 for u1 '2'.
            Exec("sm_md.mdb", "update basesmmd set basemd = '8.31', baseno = 184 where abase = '4'");
            Run(103);
            Assert.Equal(Scalar("year_table.mdb", "select yno from casear where amd = '8.31'").ToString(), Scalar("year_table.mdb", "select st2 from time_table where u1 = '2'"));
            Assert.Equal("184", Scalar("year_table.mdb", "select st2 from time_table where u1 = '1'"));
        }

        [Fact]
        public void Mode400RebuildsTheSplitOnlyForTheSubjectTeacher()
        {
            TestData.NewFolder();
            Exec("sm_md.mdb", "update basesmmd set basemd = '8.31', baseno = 184 where abase = '4'");
            Run(400);
            // Before ayear is set to '0', mode 400 leaves u1 '1' at 177; after it is set, the same
            // run writes 184.
            Assert.Equal("177", Scalar("year_table.mdb", "select st2 from time_table where u1 = '1'"));
            dravalio.schoolmaster.inicls.IniControl.setIni(".\\usd.ini", "login", "ayear", "0");
            Run(400);
            Assert.Equal("184", Scalar("year_table.mdb", "select st2 from time_table where u1 = '1'"));
        }

        [Fact]
        public void TheLibraryReappliesOneSubjectsProgress()
        {
            TestData.NewFolder();
            Seed();
            Run(502);
            Exec("year_table.mdb", "update year_table set asubj = '국' where adate = '3.3' and achasi = '0'");
            // The string constructor is used without showing the form; set_jucha_jindo_new_subj
            // re-places the 국 rows with the same result as mode 508 above.
            new dravalio.schoolmaster.apply_alldata.Form1("1").set_jucha_jindo_new_subj("1", "국");
            Assert.Equal(Slot("3.3"), Slots("sj1.mdb", "국")[1]);
        }

        // Two lessons swapped onto one period: with no free 과 period left, the second goes to the nearest free period.
        [Fact]
        public void ASwapWhosePeriodIsTakenMovesToAFreePeriod()
        {
            TestData.NewFolder();
            Seed();
            Run(502);
            string taken = Slot("3.2");
            // Both 과 swap rows point at the same slot, the first period of 3.2, which 국 already
            // holds; after mode 500 they are read back in seno order.
            for (int i = 1; i <= 2; i++)
                Exec("sj1.mdb", "insert into tongnae (sgno, subj, sno, ssub) values (?, '과', ?, ?)", taken, i, "과학 " + i);
            Run(500);
            List<string> swaps = ChangcheEditorTests.Rows("sj1.mdb", "select sgno from tongnae order by seno");
            Assert.Equal(2, swaps.Count);
            Assert.Equal(taken, swaps[0]);
            Assert.NotEqual(taken, swaps[1]);
        }
    

    }
}
