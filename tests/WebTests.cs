/*
 * Runs the web client against a local server in a fresh folder: an upload, listing, download,
 * missing-file read and double delete, then a listing with no server listening.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using dravalio.schoolmaster.inicls;
using Xunit;

namespace ssmain.Tests
{
    // The web clients (030/031) against the local replacement of the school's web server.
    public class WebTests
    {
        /// <summary>
        /// The folder has to come first, because Serve writes the server address into liju and the
        /// lijuso files of the current folder.
        /// </summary>
        static WebServer Serve()
        {
            TestData.NewFolder();
            return TestData.Serve();
        }

        [Fact]
        public void AnUploadIsListedAndDownloadsAsItWasThenDeletesOnce()
        {
            WebServer s = Serve();
            try
            {
                var web = new dravalio.web_hamsu.Form1(1);
                File.WriteAllText("a.txt", "학사일정 1");
                Assert.True(web.up_one_file_zip("ban/2026/", "a.txt", "0", "a.zip", "", ""));
                Assert.Contains("a.zip", string.Join("|", web.load_filename_from_web("ban/2026/")));
                Directory.CreateDirectory("down");
                Assert.True(web.down_one_file_fromweb("ban/2026/", "down\\", "a.zip", "a.zip", true, "0"));
                Assert.Equal("학사일정 1", File.ReadAllText("down/a.txt"));
                // A file that does not exist reads as "#0" rather than throwing.
                Assert.Equal("#0", web.read_web_textfile_nae("ban/2026/none.txt"));
                Assert.True(web.del_file("ban/2026/", "a.zip"));
                // The file is already gone, so the second delete reports failure.
                Assert.False(web.del_file("ban/2026/", "a.zip"));
            }
            finally { s.Stop(); }
        }

        [Fact]
        public void AnUnreachableServerListsAsFailure()
        {
            // The address is written but nothing is listening, so the listing fails into the
            // one-item list ["ロ"].
            Serve().Stop();
            Assert.Equal(new List<string> { "ロ" }, new dravalio.web_hamsu.Form1(1).load_filename_from_web("ban/2026/"));
        }
    }
}
