extern alias program;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OfficeOpenXml;
using Xunit;
using Editor = dravalio.schoolmaster.edjindo2_form2.edjindo;
using static ssmain.Tests.ChangcheEditorTests;

namespace ssmain.Tests
{
    // 008 exc_jindo: 005's Excel export writes the progress rows into a workbook; 008's import reads one back into a progress table.
    public class ExcelTests
    {
        static string[] Sheet(string file, int col)
        {
            using (var p = new ExcelPackage(new FileInfo(file)))
            {
                ExcelWorksheet ws = p.Workbook.Worksheets["empty0"];
                return Enumerable.Range(2, ws.Dimension.End.Row - 1).Select(r => ws.Cells[r, col].Text).ToArray();
            }
        }

        // What the editor's 엑셀 button runs when its choice dialog answers 저장 (all areas as one); the save-as dialog that follows
        // only copies the workbook from excel\ (Mono's file dialog is left out: its folder thread can outlive it and stop the run).
        static string Export()
        {
            using (Editor f = Open())
            {
                Directory.CreateDirectory("excel");
                f.save_excel_popup(false);
            }
            return Path.GetFullPath(Path.Combine("excel", "3학년_1학기_창체진도표.xlsx"));
        }

        [Fact]
        public void TheEditorsExcelExportWritesTheProgressRows()
        {
            Seed();
            string file = Export();
            Assert.Equal(new[] { "학급 세우기", "동아리 조직", "학급 회의" }, Sheet(file, 6));
            Assert.Equal(new[] { "적응", "조직", "자치" }, Sheet(file, 5));
        }

        [Fact]
        public void AnExportedWorkbookIsImportedIntoTheProgressTable()
        {
            Seed();
            string file = Export();
            Exec("sj1.mdb", "delete from 창");
            using (Answer())
                new dravalio.schoolmaster.exc_jindo.Form1(1).load_jindo_excel(new System.Collections.Generic.List<string> { "창" }, 1, "3", file);
            Assert.Equal(new[] { "학급 세우기", "동아리 조직", "학급 회의" }, Rows("sj1.mdb", "select ssub from 창 order by sno"));
            Assert.Equal(new[] { "1", "2", "3" }, Rows("sj1.mdb", "select sno from 창 order by sno"));
        }
    }
}
