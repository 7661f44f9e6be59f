// The clipboard's HTML (get_clipboard_html.Class1), as the bytes of its text.
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace dravalio.schoolmaster.get_clipboard_html
{
    public class Class1
    {
        public static byte[] GetHtml(IDataObject d)
        {
            object o = d.GetData(DataFormats.Html);
            MemoryStream m = o as MemoryStream;
            return m != null ? m.ToArray() : Encoding.UTF8.GetBytes(o as string ?? "");
        }
    }
}
