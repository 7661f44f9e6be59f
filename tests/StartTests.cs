using Xunit;

namespace ssmain.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainProgramOpensTheMainWindow()
        {
            TestData.NewFolder();
            Assert.IsType<Form_main>(Program.FormFor("ssmain"));
        }
    }
}
