// Missing piece of this popup fragment: the address reader its get_amfromfile calls.
namespace dravalio.web_hamsu
{
	public sealed partial class popup_load_filenamelist_from_web : System.Windows.Forms.Form {
		/// <summary>
		/// Address files hold "ロヲレ98" and the address, as the code's own make_armh_withhangle
		/// (002, 019, 023, 024, 025) writes them; anything else reads as "ロ".
		/// </summary>
		private string get_amfromstring(string a) {
			return a.StartsWith("ロヲレ98") ? a.Substring(5) : "ロ";
		}
	}
}
