/*
 * Adds to the Form_haksa window a delegate type taking one message string.
 */
using sm_main_hak.Properties;
using System.Windows.Forms;

namespace sm_main_hak
{
	public sealed partial class Form_haksa : Form
	{
		public delegate void event_webthred(string msg);
	}
}
