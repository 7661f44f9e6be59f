/*
 * Adds to the partial edjindo form a public nested enum of three choices.
 */
using System.Resources;
using System.Windows.Forms;
using System.Security.Cryptography;
using Microsoft.Win32;
using dravalio.schoolmaster;
using dravalio.schoolmaster.smhamsu;

namespace dravalio.schoolmaster.edjindo2_form
{
	public sealed partial class edjindo : System.Windows.Forms.Form
	{
        /// <summary>
        /// Members get implicit values 0, 1 and 2 by declaration order.
        /// </summary>
        public enum jindo_expand_joung { jindo_insert_inbook, jindo_insert_outbook, indo_insert_any };
    }
}
