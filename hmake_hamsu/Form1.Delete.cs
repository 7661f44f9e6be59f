/*
 * On form close, releases the document in the HWP control, empties the working folders by deleting
 * and recreating each one, and closes the reference window if it is open. Every step sits in its
 * own empty catch, so a failure in one never stops the later ones.
 */
using System.IO;
using System.Windows.Forms;


namespace dravalio.schoolmaster.hmake_hamsu
{
    public partial class Form1 : Form
    {
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                axHwpCtrl1.Clear(1);
            }
            catch
            {
            }
            // Runs after the control is cleared; a file still held open inside a folder makes that
            // folder's Delete throw, and the folder is then kept with its contents.
            delete_dir();

            try
            {
                //참고3용 창 닫기
                if (wff != null)
                    wff.Close();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Each folder is a path relative to the current directory; Delete with true removes it
        /// recursively and CreateDirectory then leaves an empty one, so after this call all six
        /// exist and are empty unless a step failed.
        /// </summary>
        private void delete_dir()
        {
            //기존폴더 및 파일 삭제
            try
            {
                Directory.Delete("bin3", true);
            }
            catch { }
            try
            {
                Directory.CreateDirectory("bin3");
            }
            catch { }
            try
            {
                Directory.Delete("hdb3", true);
            }
            catch { }
            try
            {
                Directory.CreateDirectory("hdb3");
            }
            catch { }
            try
            {
                Directory.Delete("bin", true);
            }
            catch { }
            try
            {
                Directory.CreateDirectory("bin");
            }
            catch { }
            try
            {
                Directory.Delete("bint", true);
            }
            catch { }
            try
            {
                Directory.CreateDirectory("bint");
            }
            catch { }
            try
            {
                Directory.Delete("webup", true);
            }
            catch { }
            try
            {
                Directory.CreateDirectory("webup");
            }
            catch { }

            try
            {
                Directory.Delete("temp", true);
            }
            catch
            {
            }
            try
            {
                Directory.CreateDirectory("temp");
            }
            catch
            {
            }

        }
    }
}
