/*
 * Starts the Windows Forms app and runs Form1 as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace dravalio.schoolmaster.exc_jindo
{
    static class Program
    {
        /// <summary>
        /// 해당 애플리케이션의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must be called before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }


    }
}
