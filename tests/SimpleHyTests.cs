/*
 * Checks simple_hy.Form1 twice: once as the window 017 opens when hml printing is off, reading the
 * text it shows, and once through get_page_blank_info on two hml files.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using S = dravalio.schoolmaster.simple_hy.Form1;

namespace ssmain.Tests
{
    // simple_hy: the document window 017 opens when its "hml print" option is off; it shows the document 022 makes.
    public class SimpleHyTests
    {
        [Fact]
        public void With_hml_print_off_017_shows_the_monthly_school_days_in_the_document_window()
        {
            // The callback writes syss.ini with hmlp=0 before the print runs.
            PrintTests.Print("button20_Click", "월별 수업일수_시수 통계표.hwp", null, () => File.WriteAllText("syss.ini", "[set]\r\nhmlp=0\r\n"));
            var win = Application.OpenForms.OfType<S>().Single(); // shown beside 017, not as a dialog
            string shown = PrintTests.All(win).OfType<TextBox>().First().Text;
            win.Close();
            var lines = shown.Split(new[] { "\r\n" }, System.StringSplitOptions.None);
            int r = System.Array.IndexOf(lines, "수업일수");
            Assert.Equal("3학년", lines[r - 1]);
            // The line before the 수업일수 row names the grade, and its twelve monthly numbers must
            // add up to the total that follows them.
            Assert.Equal(lines.Skip(r + 1).Take(12).Sum(int.Parse), int.Parse(lines[r + 13]));
        }

        [Fact]
        public void PageInfoReadsTheDocumentsMarginsAndOrientationAndFallsBackToA4Portrait()
        {
            TestData.NewFolder();
            File.WriteAllText("g.hml", "<HWPML><BODY><SECTION><P><TEXT><SECDEF><PAGEDEF Height=\"59528\" Landscape=\"1\" Width=\"84188\" GutterType=\"LeftRight\"><PAGEMARGIN Bottom=\"100\" Left=\"200\" Right=\"300\" Top=\"400\" Header=\"0\" Footer=\"0\" Gutter=\"0\"/></PAGEDEF></SECDEF></TEXT></P></SECTION></BODY></HWPML>");
            File.WriteAllText("plain.hml", "<HWPML/>");
            var s = new S(1);
            // Returns left, right, top, bottom, header, footer and gutter margins, then "1",
            // width, height and landscape, taken from the document's attributes.
            Assert.Equal(new[] { "200", "300", "400", "100", "0", "0", "0", "1", "84188", "59528", "1" }, s.get_page_blank_info("g.hml"));
            // With no PAGEDEF, fixed defaults come back: width 59528, height 84188, landscape "0".
            Assert.Equal(new[] { "8504", "8504", "5668", "4252", "4252", "4252", "0", "0", "59528", "84188", "0" }, s.get_page_blank_info("plain.hml"));
        }
    }
}
