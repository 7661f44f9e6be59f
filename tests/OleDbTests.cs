extern alias program;
using System.Data;
using program::System.Data.OleDb;
using System.IO;
using System.Linq;
using Xunit;

namespace ssmain.Tests
{
    // The Jet forms that the jobs' SQL rests on, over the SQLite replacement (stubs/OleDb).
    public class OleDbTests
    {
        static OleDbConnection Open(string file)
        {
            var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file + ";Jet OLEDB:Database Password=x");
            con.Open();
            return con;
        }

        [Fact]
        public void CountReadsAsInt32ParametersBindInOrderAndDigitTableNamesWork()
        {
            TestData.NewFolder();
            using (var con = Open(".\\year_table.mdb"))
            {
                var cmd = new OleDbCommand("select count(*) from year_table where aday = ? and achasi = ?", con);
                cmd.Parameters.AddWithValue("@b", "월");
                cmd.Parameters.AddWithValue("@a", "3");
                Assert.Equal(52, (int)cmd.ExecuteScalar());
                new OleDbCommand("create table 32 (bno integer, bname text)", con).ExecuteNonQuery();
                new OleDbCommand("insert into 32 (bno, bname) values (1, '김가람')", con).ExecuteNonQuery();
                Assert.Equal(1, (int)new OleDbCommand("select count(*) from 32 where bno = 1", con).ExecuteScalar());
            }
        }

        [Fact]
        public void SelectIntoInAnotherFileCopiesTheTableAndDropOfAMissingTableThrows()
        {
            TestData.NewFolder();
            Open(".\\year_table.mdb").Close();
            Directory.CreateDirectory("webdown");
            File.Copy("year_table.mdb", "webdown/year_table.mdb");
            using (var con = Open(".\\year_table.mdb"))
            {
                new OleDbCommand("drop table time_table", con).ExecuteNonQuery();
                Assert.Throws<OleDbException>(() => new OleDbCommand("drop table time_table", con).ExecuteNonQuery());
                Assert.Equal(2, new OleDbCommand("select * into time_table from time_table  in 'webdown\\year_table.mdb'", con).ExecuteNonQuery());
                Assert.Equal(2, (int)new OleDbCommand("select count(*) from time_table", con).ExecuteScalar());
            }
        }

        [Fact]
        public void SchemaTablesListTablesAndColumns()
        {
            TestData.NewFolder();
            using (var con = Open(".\\year_table.mdb"))
            {
                DataTable tables = con.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                Assert.Contains(tables.Rows.Cast<DataRow>(), r => (string)r["TABLE_NAME"] == "casear");
                DataTable cols = con.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, "casear", null });
                Assert.Equal(new[] { "amd", "wno", "weekt", "yno" }, cols.Rows.Cast<DataRow>().Select(r => (string)r["COLUMN_NAME"]));
            }
        }
    }
}
