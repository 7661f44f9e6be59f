/*
 * Adds a nested delegate type to the partial Form2 class.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using dravalio.schoolmaster;

namespace dravalio.schoolmaster.cloud_sisuhak_form
{
    public sealed partial class Form2 : Form
    {
        /// <summary>
        /// Handlers receive a list of message strings plus one separate info string.
        /// </summary>
        public delegate void event_webthred(List<string> msg, string info);
    }
}
