/*
 * Each test copies a fresh calendar database into place, opens it through Jet OLE DB and calls the
 * day counters directly on a new Form1(1). It then compares the six-element arrays they return,
 * one entry per y1 to y6 column of huhangsa.
 */
extern alias program;
using program::System.Data.OleDb;
using dravalio.schoolmaster.g_siilsu_get;
using Xunit;

namespace ssmain.Tests
{
    // The school-day counting rules of the calculator (009) on the 2026 calendar made from db/sm_md.mdb.sql.
    public class SchoolDayTests
    {
        /// <summary>
        /// NewFolder runs first, so every test starts from an unchanged sm_md.mdb. The caller owns
        /// the open connection and disposes it with using.
        /// </summary>
        static OleDbConnection Calendar()
        {
            TestData.NewFolder();
            var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=.\\sm_md.mdb");
            con.Open();
            return con;
        }

        [Fact]
        public void AClosureCountsOnlyForItsGradeAndAWholeDayEventIsASchoolDayWithoutLessons()
        {
            using (var con = Calendar())
            {
                // Week 2 is Monday 3.9 (day 9) to Sunday 3.15; Wednesday is closed for grade 3, Thursday is an event for all.
                new OleDbCommand("insert into huhangsa (huno, huha, y1, y2, y3, y4, y5, y6) values (11, '3', '0', '0', '1', '0', '0', '0')", con).ExecuteNonQuery();
                new OleDbCommand("insert into huhangsa (huno, huha, y1, y2, y3, y4, y5, y6) values (12, '6', '1', '1', '1', '1', '1', '1')", con).ExecuteNonQuery();
                int[] a = null, b = null, c = null;
                // The three arrays start null and the call fills them through ref. Expected: only
                // index 2 (grade 3) loses Wednesday, in both a and b. b is one lower than a in
                // every grade for Thursday's all-grade event, which c counts as 1.
                new Form1(1).get_weekilsu_1hak(con, 2, 177, 2, "2", ref a, ref b, ref c);
                Assert.Equal(new[] { 5, 5, 4, 5, 5, 5 }, a);
                Assert.Equal(new[] { 4, 4, 3, 4, 4, 4 }, b);
                Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, c);
            }
        }

        [Fact]
        public void TheYearCountsWeekdaysOfBothTermsLessVacations()
        {
            using (var con = Calendar())
                Assert.Equal(new[] { 200, 0, 200 }, new Form1(1).get_suup_ilsu_junilhangsailsu_per_week_year("3", con));
        }
    }
}
