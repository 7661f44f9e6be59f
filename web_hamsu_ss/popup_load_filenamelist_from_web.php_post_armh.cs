/*
 * Holds two separate jobs of the popup form: posting name=value pairs as a form-encoded body to a
 * URL and returning the reply text, and writing a string into a file hidden among random filler
 * characters, then reading such a file back. The POST overloads differ only in how many pairs they
 * take; each call builds and closes its own request, and no state is shared between calls.
 * make_armh_withhangle writes the file as UTF-16 text, and get_amfromfile reads it back with the
 * same encoding and hands the whole text to get_amfromstring. A file must be written before it can
 * be read.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace dravalio.web_hamsu_ss
{
	public sealed partial class popup_load_filenamelist_from_web : Form
	{
        /// <summary>
        /// Eight-pair overload. Joins the pairs in argument order as key=value separated by
        /// '&amp;', posts them as a UTF-8 body and returns the whole reply as a string, or "0" if
        /// any step throws. For example ("id","a","pw","b",…) gives the body "id=a&amp;pw=b&amp;…".
        /// A null key or value adds nothing, because C# string concatenation treats null as empty,
        /// so a null nae3 yields "k3=".
        /// </summary>
        private string get_php_post(string url, string byunsu1
            , string nae1, string byunsu2, string nae2, string byunsu3 , string nae3
            , string byunsu4, string nae4, string byunsu5 , string nae5 , string byunsu6, string nae6
            , string byunsu7, string nae7, string byunsu8, string nae8)
        {
            // Declared outside the try so the finally block can close whatever was opened before a
            // failure.
            System.Net.HttpWebResponse wr = null;
            System.IO.Stream ds = null, st = null;
            System.IO.StreamReader sr = null;
            // Returned unchanged when an exception is swallowed, so a caller cannot tell a failure
            // from a server that replied with exactly "0".
            string ret_s = "0";
            try
            {
                // Keys and values go into the body exactly as given, with no escaping, so a '&' or
                // '=' inside a value is read by the server as a separator; callers must pass
                // already-escaped text where that matters.
                string param = byunsu1 + "=" + nae1 + "&" + byunsu2 + "=" + nae2
                    + "&" + byunsu3 + "=" + nae3 + "&" + byunsu4 + "=" + nae4
                    + "&" + byunsu5 + "=" + nae5 + "&" + byunsu6 + "=" + nae6
                    + "&" + byunsu7 + "=" + nae7 + "&" + byunsu8 + "=" + nae8;
                // A null or malformed url makes Create throw, which ends in the "0" result. A
                // non-HTTP scheme gives a response that is not an HttpWebResponse, so the cast
                // below throws and also yields "0".
                System.Net.WebRequest req = System.Net.WebRequest.Create(url);
                // ContentLength must be the byte count, not the character count: "k=é" is 3
                // characters but 4 UTF-8 bytes.
                byte[] bb = Encoding.UTF8.GetBytes(param);
                // 60000 ms, that is 60 seconds, covering GetRequestStream and GetResponse. A
                // timeout throws a WebException, so the caller gets "0".
                req.Timeout = 60000;
                // Headers and method must be set before GetRequestStream; once the request stream
                // is open, HttpWebRequest no longer accepts header changes.
                req.ContentType = "application/x-www-form-urlencoded";
                req.Method = "POST";
                req.ContentLength = bb.Length;
                ds = req.GetRequestStream();
                // The body must be closed before GetResponse so the request is complete when it is
                // sent.
                ds.Write(bb, 0, bb.Length); ds.Close();
                // GetResponse throws a WebException for 4xx and 5xx statuses, so an error page
                // never reaches the caller; it sees "0" instead.
                wr = (System.Net.HttpWebResponse)req.GetResponse();
                st = wr.GetResponseStream();
                // The reply is decoded with the system default encoding (the ANSI code page on
                // .NET Framework, UTF-8 on .NET Core), while the request was sent as UTF-8.
                // StreamReader still honours a byte-order mark if the reply starts with one.
                sr = new System.IO.StreamReader(st, Encoding.Default);
                ret_s = sr.ReadToEnd();
            }
            catch
            {
            }
            finally
            {
                // Closes in reverse order of opening. Closing the reader also closes st, and the
                // repeated Close calls have no further effect. Closing ds here covers a throw from
                // Write, which would skip the Close inside the try.
                if (sr != null) sr.Close();
                if (st != null) st.Close();
                if (wr != null) wr.Close();
                if (ds != null) ds.Close();
            }
            return ret_s;
        }
        /// <summary>
        /// Nine-pair overload with the same steps as the eight-pair one, the ninth pair appended
        /// last, so the body ends "…&amp;k8=v8&amp;k9=v9".
        /// </summary>
        private string get_php_post(string url, string byunsu1
            , string nae1, string byunsu2, string nae2, string byunsu3, string nae3
            , string byunsu4, string nae4, string byunsu5, string nae5, string byunsu6, string nae6
            , string byunsu7, string nae7, string byunsu8, string nae8, string byunsu9, string nae9)
        {
            System.Net.HttpWebResponse wr = null;
            System.IO.Stream ds = null, st = null;
            System.IO.StreamReader sr = null;
            // Stays "0" if the request, the response or the read throws, since the empty catch
            // hides the exception.
            string ret_s = "0";
            try
            {
                string param = byunsu1 + "=" + nae1 + "&" + byunsu2 + "=" + nae2
                    + "&" + byunsu3 + "=" + nae3 + "&" + byunsu4 + "=" + nae4
                    + "&" + byunsu5 + "=" + nae5 + "&" + byunsu6 + "=" + nae6
                    + "&" + byunsu7 + "=" + nae7+ "&" + byunsu8 + "=" + nae8
                    + "&" + byunsu9 + "=" + nae9;
                System.Net.WebRequest req = System.Net.WebRequest.Create(url);
                byte[] bb = Encoding.UTF8.GetBytes(param);
                req.Timeout = 60000;
                req.ContentType = "application/x-www-form-urlencoded";
                req.Method = "POST";
                req.ContentLength = bb.Length;
                ds = req.GetRequestStream();
                ds.Write(bb, 0, bb.Length); ds.Close();
                wr = (System.Net.HttpWebResponse)req.GetResponse();
                st = wr.GetResponseStream();
                sr = new System.IO.StreamReader(st, Encoding.Default);
                ret_s = sr.ReadToEnd();
            }
            catch
            {
            }
            finally
            {
                if (sr != null) sr.Close();
                if (st != null) st.Close();
                if (wr != null) wr.Close();
                if (ds != null) ds.Close();
            }
            return ret_s;
        }
        /// <summary>
        /// Ten-pair overload; the body ends with "&amp;" + byunsu10 + "=" + nae10, and ten pairs
        /// always give exactly nine '&amp;' separators.
        /// </summary>
        private string get_php_post(string url, string byunsu1
            , string nae1, string byunsu2, string nae2, string byunsu3, string nae3
            , string byunsu4, string nae4, string byunsu5, string nae5, string byunsu6, string nae6
            , string byunsu7, string nae7, string byunsu8, string nae8, string byunsu9, string nae9
            , string byunsu10, string nae10)
        {
            System.Net.HttpWebResponse wr = null;
            System.IO.Stream ds = null, st = null;
            System.IO.StreamReader sr = null;
            string ret_s = "0";
            try
            {
                string param = byunsu1 + "=" + nae1 + "&" + byunsu2 + "=" + nae2
                    + "&" + byunsu3 + "=" + nae3 + "&" + byunsu4 + "=" + nae4
                    + "&" + byunsu5 + "=" + nae5 + "&" + byunsu6 + "=" + nae6
                    + "&" + byunsu7 + "=" + nae7 + "&" + byunsu8 + "=" + nae8
                    + "&" + byunsu9 + "=" + nae9 + "&" + byunsu10 + "=" + nae10;
                System.Net.WebRequest req = System.Net.WebRequest.Create(url);
                byte[] bb = Encoding.UTF8.GetBytes(param);
                // The same 60-second limit applies whatever the pair count, so a longer body gets
                // no extra time.
                req.Timeout = 60000;
                req.ContentType = "application/x-www-form-urlencoded";
                req.Method = "POST";
                req.ContentLength = bb.Length;
                ds = req.GetRequestStream();
                ds.Write(bb, 0, bb.Length); ds.Close();
                wr = (System.Net.HttpWebResponse)req.GetResponse();
                st = wr.GetResponseStream();
                sr = new System.IO.StreamReader(st, Encoding.Default);
                ret_s = sr.ReadToEnd();
            }
            catch
            {

            }
            finally
            {
                if (sr != null) sr.Close();
                if (st != null) st.Close();
                if (wr != null) wr.Close();
                if (ds != null) ds.Close();
            }
            return ret_s;
        }
        /// <summary>
        /// Eleven-pair overload. C# picks among these overloads by argument count, so a call must
        /// supply url plus exactly 22 strings to reach it.
        /// </summary>
        private string get_php_post(string url, string byunsu1
            , string nae1, string byunsu2, string nae2, string byunsu3, string nae3
            , string byunsu4, string nae4, string byunsu5, string nae5, string byunsu6, string nae6
            , string byunsu7, string nae7, string byunsu8, string nae8, string byunsu9, string nae9
            , string byunsu10, string nae10, string byunsu11, string nae11)
        {
            System.Net.HttpWebResponse wr = null;
            System.IO.Stream ds = null, st = null;
            System.IO.StreamReader sr = null;
            string ret_s = "0";
            try
            {
                string param = byunsu1 + "=" + nae1 + "&" + byunsu2 + "=" + nae2
                    + "&" + byunsu3 + "=" + nae3 + "&" + byunsu4 + "=" + nae4
                    + "&" + byunsu5 + "=" + nae5 + "&" + byunsu6 + "=" + nae6
                    + "&" + byunsu7 + "=" + nae7 + "&" + byunsu8 + "=" + nae8
                    + "&" + byunsu9 + "=" + nae9 + "&" + byunsu10 + "=" + nae10
                    + "&" + byunsu11 + "=" + nae11;
                System.Net.WebRequest req = System.Net.WebRequest.Create(url);
                byte[] bb = Encoding.UTF8.GetBytes(param);
                req.Timeout = 60000;
                req.ContentType = "application/x-www-form-urlencoded";
                req.Method = "POST";
                req.ContentLength = bb.Length;
                ds = req.GetRequestStream();
                ds.Write(bb, 0, bb.Length); ds.Close();
                wr = (System.Net.HttpWebResponse)req.GetResponse();
                st = wr.GetResponseStream();
                // The whole reply is read into memory at once with ReadToEnd; nothing is streamed
                // to the caller.
                sr = new System.IO.StreamReader(st, Encoding.Default);
                ret_s = sr.ReadToEnd();
            }
            catch
            {

            }
            finally
            {
                if (sr != null) sr.Close();
                if (st != null) st.Close();
                if (wr != null) wr.Close();
                if (ds != null) ds.Close();
            }
            return ret_s;
        }
        /// <summary>
        /// Twelve-pair overload; the pairs are joined left to right, so byunsu12=nae12 is always
        /// the last pair in the body.
        /// </summary>
        private string get_php_post(string url, string byunsu1
            , string nae1, string byunsu2, string nae2, string byunsu3, string nae3
            , string byunsu4, string nae4, string byunsu5, string nae5, string byunsu6, string nae6
            , string byunsu7, string nae7, string byunsu8, string nae8, string byunsu9, string nae9
            , string byunsu10, string nae10, string byunsu11, string nae11, string byunsu12, string nae12)
        {
            System.Net.HttpWebResponse wr = null;
            System.IO.Stream ds = null, st = null;
            System.IO.StreamReader sr = null;
            string ret_s = "0";
            try
            {
                string param = byunsu1 + "=" + nae1 + "&" + byunsu2 + "=" + nae2
                    + "&" + byunsu3 + "=" + nae3 + "&" + byunsu4 + "=" + nae4
                    + "&" + byunsu5 + "=" + nae5 + "&" + byunsu6 + "=" + nae6
                    + "&" + byunsu7 + "=" + nae7 + "&" + byunsu8 + "=" + nae8
                    + "&" + byunsu9 + "=" + nae9 + "&" + byunsu10 + "=" + nae10
                    + "&" + byunsu11 + "=" + nae11 + "&" + byunsu12 + "=" + nae12;
                System.Net.WebRequest req = System.Net.WebRequest.Create(url);
                byte[] bb = Encoding.UTF8.GetBytes(param);
                req.Timeout = 60000;
                req.ContentType = "application/x-www-form-urlencoded";
                req.Method = "POST";
                req.ContentLength = bb.Length;
                ds = req.GetRequestStream();
                ds.Write(bb, 0, bb.Length); ds.Close();
                wr = (System.Net.HttpWebResponse)req.GetResponse();
                st = wr.GetResponseStream();
                sr = new System.IO.StreamReader(st, Encoding.Default);
                ret_s = sr.ReadToEnd();
            }
            catch
            {

            }
            finally
            {
                if (sr != null) sr.Close();
                if (st != null) st.Close();
                if (wr != null) wr.Close();
                if (ds != null) ds.Close();
            }
            return ret_s;
        }
        /// <summary>
        /// Sixteen-pair overload, taking url plus 32 strings; the body carries fifteen '&amp;'
        /// separators.
        /// </summary>
        private string get_php_post(string url, string byunsu1
            , string nae1, string byunsu2, string nae2, string byunsu3, string nae3
            , string byunsu4, string nae4, string byunsu5, string nae5, string byunsu6, string nae6
            , string byunsu7, string nae7, string byunsu8, string nae8, string byunsu9, string nae9
            , string byunsu10, string nae10, string byunsu11, string nae11, string byunsu12, string nae12
            , string byunsu13, string nae13, string byunsu14, string nae14, string byunsu15, string nae15
            , string byunsu16, string nae16)
        {
            System.Net.HttpWebResponse wr = null;
            System.IO.Stream ds = null, st = null;
            System.IO.StreamReader sr = null;
            string ret_s = "0";
            try
            {
                string param = byunsu1 + "=" + nae1 + "&" + byunsu2 + "=" + nae2
                    + "&" + byunsu3 + "=" + nae3 + "&" + byunsu4 + "=" + nae4
                    + "&" + byunsu5 + "=" + nae5 + "&" + byunsu6 + "=" + nae6
                    + "&" + byunsu7 + "=" + nae7 + "&" + byunsu8 + "=" + nae8
                    + "&" + byunsu9 + "=" + nae9 + "&" + byunsu10 + "=" + nae10
                    + "&" + byunsu11 + "=" + nae11 + "&" + byunsu12 + "=" + nae12
                    + "&" + byunsu13 + "=" + nae13 + "&" + byunsu14 + "=" + nae14
                    + "&" + byunsu15 + "=" + nae15 + "&" + byunsu16 + "=" + nae16;
                System.Net.WebRequest req = System.Net.WebRequest.Create(url);
                byte[] bb = Encoding.UTF8.GetBytes(param);
                req.Timeout = 60000;
                req.ContentType = "application/x-www-form-urlencoded";
                req.Method = "POST";
                req.ContentLength = bb.Length;
                ds = req.GetRequestStream();
                ds.Write(bb, 0, bb.Length); ds.Close();
                wr = (System.Net.HttpWebResponse)req.GetResponse();
                st = wr.GetResponseStream();
                sr = new System.IO.StreamReader(st, Encoding.Default);
                ret_s = sr.ReadToEnd();
            }
            catch
            {

            }
            finally
            {
                if (sr != null) sr.Close();
                if (st != null) st.Close();
                if (wr != null) wr.Close();
                if (ds != null) ds.Close();
            }
            return ret_s;
        }
        /// <summary>
        /// Seventeen-pair overload; byunsu17=nae17 is added as the final pair after the sixteen
        /// before it.
        /// </summary>
        private string get_php_post(string url, string byunsu1
            , string nae1, string byunsu2, string nae2, string byunsu3, string nae3
            , string byunsu4, string nae4, string byunsu5, string nae5, string byunsu6, string nae6
            , string byunsu7, string nae7, string byunsu8, string nae8, string byunsu9, string nae9
            , string byunsu10, string nae10, string byunsu11, string nae11, string byunsu12, string nae12
            , string byunsu13, string nae13, string byunsu14, string nae14, string byunsu15, string nae15
            , string byunsu16, string nae16, string byunsu17, string nae17)
        {
            System.Net.HttpWebResponse wr = null;
            System.IO.Stream ds = null, st = null;
            System.IO.StreamReader sr = null;
            string ret_s = "0";
            try
            {
                string param = byunsu1 + "=" + nae1 + "&" + byunsu2 + "=" + nae2
                    + "&" + byunsu3 + "=" + nae3 + "&" + byunsu4 + "=" + nae4
                    + "&" + byunsu5 + "=" + nae5 + "&" + byunsu6 + "=" + nae6
                    + "&" + byunsu7 + "=" + nae7 + "&" + byunsu8 + "=" + nae8
                    + "&" + byunsu9 + "=" + nae9 + "&" + byunsu10 + "=" + nae10
                    + "&" + byunsu11 + "=" + nae11 + "&" + byunsu12 + "=" + nae12
                    + "&" + byunsu13 + "=" + nae13 + "&" + byunsu14 + "=" + nae14
                    + "&" + byunsu15 + "=" + nae15 + "&" + byunsu16 + "=" + nae16
                    + "&" + byunsu17 + "=" + nae17;
                System.Net.WebRequest req = System.Net.WebRequest.Create(url);
                byte[] bb = Encoding.UTF8.GetBytes(param);
                req.Timeout = 60000;
                req.ContentType = "application/x-www-form-urlencoded";
                req.Method = "POST";
                req.ContentLength = bb.Length;
                ds = req.GetRequestStream();
                ds.Write(bb, 0, bb.Length); ds.Close();
                wr = (System.Net.HttpWebResponse)req.GetResponse();
                st = wr.GetResponseStream();
                sr = new System.IO.StreamReader(st, Encoding.Default);
                ret_s = sr.ReadToEnd();
            }
            catch
            {

            }
            finally
            {
                if (sr != null) sr.Close();
                if (st != null) st.Close();
                if (wr != null) wr.Close();
                if (ds != null) ds.Close();
            }
            return ret_s;
        }
        /// <summary>
        /// Eighteen-pair overload; the pairs are laid out two per line, nine lines of
        /// concatenation.
        /// </summary>
        private string get_php_post(string url, string byunsu1
            , string nae1, string byunsu2, string nae2, string byunsu3, string nae3
            , string byunsu4, string nae4, string byunsu5, string nae5, string byunsu6, string nae6
            , string byunsu7, string nae7, string byunsu8, string nae8, string byunsu9, string nae9
            , string byunsu10, string nae10, string byunsu11, string nae11, string byunsu12, string nae12
            , string byunsu13, string nae13, string byunsu14, string nae14, string byunsu15, string nae15
            , string byunsu16, string nae16, string byunsu17, string nae17, string byunsu18, string nae18)
        {
            System.Net.HttpWebResponse wr = null;
            System.IO.Stream ds = null, st = null;
            System.IO.StreamReader sr = null;
            string ret_s = "0";
            try
            {
                string param = byunsu1 + "=" + nae1 + "&" + byunsu2 + "=" + nae2
                    + "&" + byunsu3 + "=" + nae3 + "&" + byunsu4 + "=" + nae4
                    + "&" + byunsu5 + "=" + nae5 + "&" + byunsu6 + "=" + nae6
                    + "&" + byunsu7 + "=" + nae7 + "&" + byunsu8 + "=" + nae8
                    + "&" + byunsu9 + "=" + nae9 + "&" + byunsu10 + "=" + nae10
                    + "&" + byunsu11 + "=" + nae11 + "&" + byunsu12 + "=" + nae12
                    + "&" + byunsu13 + "=" + nae13 + "&" + byunsu14 + "=" + nae14
                    + "&" + byunsu15 + "=" + nae15 + "&" + byunsu16 + "=" + nae16
                    + "&" + byunsu17 + "=" + nae17 + "&" + byunsu18 + "=" + nae18;
                System.Net.WebRequest req = System.Net.WebRequest.Create(url);
                byte[] bb = Encoding.UTF8.GetBytes(param);
                req.Timeout = 60000;
                req.ContentType = "application/x-www-form-urlencoded";
                req.Method = "POST";
                req.ContentLength = bb.Length;
                ds = req.GetRequestStream();
                ds.Write(bb, 0, bb.Length); ds.Close();
                wr = (System.Net.HttpWebResponse)req.GetResponse();
                st = wr.GetResponseStream();
                sr = new System.IO.StreamReader(st, Encoding.Default);
                ret_s = sr.ReadToEnd();
            }
            catch
            {

            }
            finally
            {
                if (sr != null) sr.Close();
                if (st != null) st.Close();
                if (wr != null) wr.Close();
                if (ds != null) ds.Close();
            }
            return ret_s;
        }
        /// <summary>
        /// Nineteen-pair overload; apart from the extra trailing pair, request building, the
        /// timeout, decoding and cleanup match the other overloads.
        /// </summary>
        private string get_php_post(string url, string byunsu1
            , string nae1, string byunsu2, string nae2, string byunsu3, string nae3
            , string byunsu4, string nae4, string byunsu5, string nae5, string byunsu6, string nae6
            , string byunsu7, string nae7, string byunsu8, string nae8, string byunsu9, string nae9
            , string byunsu10, string nae10, string byunsu11, string nae11, string byunsu12, string nae12
            , string byunsu13, string nae13, string byunsu14, string nae14, string byunsu15, string nae15
            , string byunsu16, string nae16, string byunsu17, string nae17, string byunsu18, string nae18
            , string byunsu19, string nae19)
        {
            System.Net.HttpWebResponse wr = null;
            System.IO.Stream ds = null, st = null;
            System.IO.StreamReader sr = null;
            string ret_s = "0";
            try
            {
                string param = byunsu1 + "=" + nae1 + "&" + byunsu2 + "=" + nae2
                    + "&" + byunsu3 + "=" + nae3 + "&" + byunsu4 + "=" + nae4
                    + "&" + byunsu5 + "=" + nae5 + "&" + byunsu6 + "=" + nae6
                    + "&" + byunsu7 + "=" + nae7 + "&" + byunsu8 + "=" + nae8
                    + "&" + byunsu9 + "=" + nae9 + "&" + byunsu10 + "=" + nae10
                    + "&" + byunsu11 + "=" + nae11 + "&" + byunsu12 + "=" + nae12
                    + "&" + byunsu13 + "=" + nae13 + "&" + byunsu14 + "=" + nae14
                    + "&" + byunsu15 + "=" + nae15 + "&" + byunsu16 + "=" + nae16
                    + "&" + byunsu17 + "=" + nae17 + "&" + byunsu18 + "=" + nae18
                    + "&" + byunsu19 + "=" + nae19;
                System.Net.WebRequest req = System.Net.WebRequest.Create(url);
                byte[] bb = Encoding.UTF8.GetBytes(param);
                req.Timeout = 60000;
                req.ContentType = "application/x-www-form-urlencoded";
                req.Method = "POST";
                req.ContentLength = bb.Length;
                ds = req.GetRequestStream();
                ds.Write(bb, 0, bb.Length); ds.Close();
                wr = (System.Net.HttpWebResponse)req.GetResponse();
                st = wr.GetResponseStream();
                sr = new System.IO.StreamReader(st, Encoding.Default);
                ret_s = sr.ReadToEnd();
            }
            catch
            {

            }
            finally
            {
                if (sr != null) sr.Close();
                if (st != null) st.Close();
                if (wr != null) wr.Close();
                if (ds != null) ds.Close();
            }
            return ret_s;
        }
        /// <summary>
        /// Twenty-pair overload, the largest here; with twenty pairs the body holds nineteen
        /// '&amp;' separators.
        /// </summary>
        private string get_php_post(string url, string byunsu1
            , string nae1, string byunsu2, string nae2, string byunsu3, string nae3
            , string byunsu4, string nae4, string byunsu5, string nae5, string byunsu6, string nae6
            , string byunsu7, string nae7, string byunsu8, string nae8, string byunsu9, string nae9
            , string byunsu10, string nae10, string byunsu11, string nae11, string byunsu12, string nae12
            , string byunsu13, string nae13, string byunsu14, string nae14, string byunsu15, string nae15
            , string byunsu16, string nae16, string byunsu17, string nae17, string byunsu18, string nae18
            , string byunsu19, string nae19, string byunsu20, string nae20)
        {
            System.Net.HttpWebResponse wr = null;
            System.IO.Stream ds = null, st = null;
            System.IO.StreamReader sr = null;
            string ret_s = "0";
            try
            {
                string param = byunsu1 + "=" + nae1 + "&" + byunsu2 + "=" + nae2
                    + "&" + byunsu3 + "=" + nae3 + "&" + byunsu4 + "=" + nae4
                    + "&" + byunsu5 + "=" + nae5 + "&" + byunsu6 + "=" + nae6
                    + "&" + byunsu7 + "=" + nae7 + "&" + byunsu8 + "=" + nae8
                    + "&" + byunsu9 + "=" + nae9 + "&" + byunsu10 + "=" + nae10
                    + "&" + byunsu11 + "=" + nae11 + "&" + byunsu12 + "=" + nae12
                    + "&" + byunsu13 + "=" + nae13 + "&" + byunsu14 + "=" + nae14
                    + "&" + byunsu15 + "=" + nae15 + "&" + byunsu16 + "=" + nae16
                    + "&" + byunsu17 + "=" + nae17 + "&" + byunsu18 + "=" + nae18
                    + "&" + byunsu19 + "=" + nae19 + "&" + byunsu20 + "=" + nae20;
                System.Net.WebRequest req = System.Net.WebRequest.Create(url);
                byte[] bb = Encoding.UTF8.GetBytes(param);
                req.Timeout = 60000;
                req.ContentType = "application/x-www-form-urlencoded";
                req.Method = "POST";
                req.ContentLength = bb.Length;
                ds = req.GetRequestStream();
                ds.Write(bb, 0, bb.Length); ds.Close();
                wr = (System.Net.HttpWebResponse)req.GetResponse();
                st = wr.GetResponseStream();
                sr = new System.IO.StreamReader(st, Encoding.Default);
                ret_s = sr.ReadToEnd();
            }
            catch
            {

            }
            finally
            {
                if (sr != null) sr.Close();
                if (st != null) st.Close();
                if (wr != null) wr.Close();
                if (ds != null) ds.Close();
            }
            return ret_s;
        }
		
        /// <summary>
        /// Writes juso into the file named filename, replacing any existing content. The text is 4
        /// header characters, then 60 step characters, then random filler pairs. Each character of
        /// juso, raised by a random shift, is inserted into the filler at a position set by the
        /// step characters. For n = juso.Length the text holds 4 + 60 + 2·(5n+61) + n characters,
        /// so n=10 gives 4+60+222+10 = 296. Exceptions from Convert.ToChar or from file I/O are not
        /// caught here.
        /// </summary>
        private void make_armh_withhangle(string juso, string filename)
        {
            // A switch case is chosen only when juso.Length + filename.Length is 8 to 11. For
            // example, "abc" with "data.txt" gives 3+8+18058 = 18069. Any other total takes the
            // default branch, where abhap_i stays 0. abb_am is later overwritten and reused as the
            // second header character.
            int abb_am = juso.Length + filename.Length + 18058;
            int abhap_i = 0;
            switch (abb_am)
            {
                // Every case starts from abhap_i = 0, so its result is a fixed constant. The
                // locals come to an_i=-2, ann_i=704, ann2_i=505, annj_i=201, ab_am=507,
                // arit_i=505, amd_i=201, abcdf_i=706, arit2_i=704 and arit3_i=905. Summing the
                // lines below gives 18211 in this case.
                case 18066:
                    {
                        int an_i = abhap_i - 2;
                        int ann_i = 704 + abhap_i;
                        int ann2_i = 505 - abhap_i;
                        int annj_i = 201 + abhap_i;
                        int ab_am = ann2_i - an_i;
                        int arit_i = ann2_i - abhap_i;
                        int amd_i = annj_i + abhap_i;
                        int abcdf_i = ann_i - an_i;
                        int arit2_i = ann2_i + an_i + annj_i;
                        int arit3_i = annj_i + ann_i;
                        abhap_i = ab_am + arit_i;
                        abhap_i += amd_i - arit2_i;
                        abhap_i += abcdf_i + arit_i;
                        abhap_i += ab_am - amd_i;
                        abhap_i += arit3_i + an_i;
                        abhap_i += arit2_i + amd_i + arit_i;
                        abhap_i += abcdf_i + ab_am + arit3_i;
                        abhap_i += ab_am + amd_i + 1400;
                        abhap_i += arit2_i + amd_i + arit_i;
                        abhap_i += abcdf_i + ab_am;
                        abhap_i += ab_am + amd_i;
                        abhap_i += arit2_i + amd_i + arit_i;
                        abhap_i += abcdf_i + ab_am - 200;
                        abhap_i += ab_am + amd_i;
                        abhap_i += arit2_i + amd_i;
                        abhap_i += arit3_i + arit2_i + 670;
                    }
                    break;
                // Same starting locals as the case above with a different chain of sums; the
                // result is 18071.
                case 18067:
                    {
                        int an_i = abhap_i - 2;
                        int ann_i = 704 + abhap_i;
                        int ann2_i = 505 - abhap_i;
                        int annj_i = 201 + abhap_i;
                        int ab_am = ann2_i - an_i;
                        int arit_i = ann2_i - abhap_i;
                        int amd_i = annj_i + abhap_i;
                        int abcdf_i = ann_i - an_i;
                        int arit2_i = ann2_i + an_i + annj_i;
                        int arit3_i = annj_i + ann_i;
                        abhap_i = ab_am + arit_i;
                        abhap_i += amd_i - arit2_i;
                        abhap_i += abcdf_i + ab_am;
                        abhap_i += abcdf_i + ab_am - 100;
                        abhap_i += abcdf_i + arit_i;
                        abhap_i += ab_am - amd_i;
                        abhap_i += arit3_i + an_i;
                        abhap_i += arit2_i + amd_i + arit_i;
                        abhap_i += ab_am + amd_i;
                        abhap_i += ab_am + amd_i;
                        abhap_i += arit2_i + amd_i + arit_i;
                        abhap_i += abcdf_i + ab_am + arit3_i;
                        abhap_i += ab_am + amd_i + 1200;
                        abhap_i += arit2_i + amd_i + arit_i;
                        abhap_i += arit2_i + amd_i;
                        abhap_i += arit3_i + arit2_i + 630;
                    }
                    break;
                // Same locals again; this chain of sums ends at 18321.
                case 18068:
                    {
                        int an_i = abhap_i - 2;
                        int ann_i = 704 + abhap_i;
                        int ann2_i = 505 - abhap_i;
                        int annj_i = 201 + abhap_i;
                        int ab_am = ann2_i - an_i;
                        int arit_i = ann2_i - abhap_i;
                        int amd_i = annj_i + abhap_i;
                        int abcdf_i = ann_i - an_i;
                        int arit2_i = ann2_i + an_i + annj_i;
                        int arit3_i = annj_i + ann_i;
                        abhap_i = ab_am + arit_i;
                        abhap_i += amd_i - arit2_i;
                        abhap_i += abcdf_i + ab_am;
                        abhap_i += ab_am + amd_i + 1600;
                        abhap_i += arit2_i + amd_i + arit_i;
                        abhap_i += abcdf_i + ab_am - 300;
                        abhap_i += abcdf_i + arit_i;
                        abhap_i += ab_am - amd_i;
                        abhap_i += arit3_i + an_i;
                        abhap_i += arit2_i + amd_i + arit_i;
                        abhap_i += ab_am + amd_i;
                        abhap_i += arit2_i + amd_i;
                        abhap_i += ab_am + amd_i;
                        abhap_i += arit2_i + amd_i + arit_i;
                        abhap_i += abcdf_i + ab_am + arit3_i;
                        abhap_i += arit3_i + arit2_i + 680;
                    }
                    break;
                // Same locals again; this chain of sums ends at 18141.
                case 18069:
                    {
                        int an_i = abhap_i - 2;
                        int ann_i = 704 + abhap_i;
                        int ann2_i = 505 - abhap_i;
                        int annj_i = 201 + abhap_i;
                        int ab_am = ann2_i - an_i;
                        int arit_i = ann2_i - abhap_i;
                        int amd_i = annj_i + abhap_i;
                        int abcdf_i = ann_i - an_i;
                        int arit2_i = ann2_i + an_i + annj_i;
                        int arit3_i = annj_i + ann_i;
                        abhap_i = ab_am + arit_i;
                        abhap_i += amd_i - arit2_i;
                        abhap_i += abcdf_i + ab_am;
                        abhap_i += ab_am + amd_i;
                        abhap_i += ab_am - amd_i;
                        abhap_i += arit3_i + an_i;
                        abhap_i += arit2_i + amd_i + arit_i;
                        abhap_i += ab_am + amd_i;
                        abhap_i += arit2_i + amd_i;
                        abhap_i += arit2_i + amd_i + arit_i;
                        abhap_i += abcdf_i + ab_am + arit3_i;
                        abhap_i += ab_am + amd_i + 1410;
                        abhap_i += arit2_i + amd_i + arit_i;
                        abhap_i += abcdf_i + ab_am - 300;
                        abhap_i += abcdf_i + arit_i;
                        abhap_i += arit3_i + arit2_i + 690;
                    }
                    break;
                // For totals outside 18066 to 18069, abhap_i keeps its starting value 0.
                default:
                    break;
            }

            // 700 is only the starting capacity; the builder grows as the loops and inserts need.
            StringBuilder armh_sb = new StringBuilder(700);
            // Next(min, max) excludes max, so the ranges below give codes 9033 to 9040, 9033 to
            // 9122, and 21593 to 64203.
            Random rnd = new Random();
            // These 60 characters later sit at indices 4 to 63. Each one minus 9030 gives a step
            // from 3 to 10, which sets the gap between inserted characters.
            for (int i = 0; i < 60; i++)
            {
                abhap_i++;
                armh_sb.Append(Convert.ToChar(rnd.Next(9033, 9041)));
            }
            // The loop uses <=, so it runs 5n+61 times and appends 10n+122 filler characters. That
            // leaves room for every insert: the last position is at most 70 + 10·(n−1) = 60+10n,
            // while the text before inserting is 186+10n long. For n=4 that is at most 100 against
            // a length of 226.
            int noise_count = juso.Length * 5 + 60;
            for (int i = 0; i <= noise_count; i++)
            {
                // Net effect of both loops: abhap_i ends as its switch value + 60 − (5n+61), which
                // is the switch value − 5n − 1.
                abhap_i--;
                armh_sb.Append(Convert.ToChar(rnd.Next(9033, 9123)));
                armh_sb.Append(Convert.ToChar(rnd.Next(21593, 64204)));
            }
            // Traced values: in the default branch, 0 − 5n − 1 is negative, so the header becomes
            // 9033, 9040. In a switch case n is at most 11, so for example 18211 − 56 = 18155, and
            // every case constant is above 18000, which ends in the last branch: 9041, 9034.
            if (abhap_i < 9033)
            {
                abhap_i = 9033;
                abb_am = 9040;
            }
            else if (abhap_i < 9038)
            {
                abhap_i = 9035;
                abb_am = 9036;
            }
            else if (abhap_i < 9040)
            {
                abhap_i = 9037;
                abb_am = 9042;
            }
            else
            {
                abhap_i = 9041;
                abb_am = 9034;
            }
            // The shift, 33 to 42, is stored directly as a character with that code at index 2,
            // and is added to every character of juso.
            int shift_i = rnd.Next(33, 43);
            // The four front inserts push the step characters to indices 4 to 63, and the filler
            // starts at index 64.
            armh_sb.Insert(0, Convert.ToChar(abhap_i));
            armh_sb.Insert(1, Convert.ToChar(abb_am));
            armh_sb.Insert(2, Convert.ToChar(shift_i));
            // Index 3 holds n + 9030, so the length can be read back by subtracting 9030.
            // Convert.ToChar throws OverflowException if this passes 65535.
            armh_sb.Insert(3, Convert.ToChar(juso.Length + 9030));
            // The first position is the first step value plus 60, so 63 to 70; a step character
            // 9035 gives position 65.
            int pos_i = Convert.ToInt32(armh_sb[4]) - 9030 + 60;
            int idx_i = 4;
            for (int i = 0; i < juso.Length; i++)
            {
                // The first character uses the base position only. Each later one moves forward by
                // the next step character, read at indices 5, 6, and so on. These reads are not
                // moved by earlier inserts while juso has at most 59 characters, because inserts
                // happen at position 63 or later. With a step of at least 3, each insert lands
                // past the one before it. For example, juso "abc" with shift 40 and steps 9035,
                // 9037, 9033 puts codes 137, 138 and 139 at positions 65, 72 and 75.
                if (idx_i != 4)
                {
                    pos_i += Convert.ToInt32(armh_sb[idx_i]) - 9030;
                }
                // A juso character above 65535 minus the shift makes Convert.ToChar throw
                // OverflowException, which leaves this method with the file unwritten.
                int code_i = Convert.ToInt32(juso[i]) + shift_i;
                armh_sb.Insert(pos_i, Convert.ToChar(code_i));
                idx_i++;
            }
            // false means an existing file is overwritten. Encoding.Unicode writes UTF-16
            // little-endian with a byte-order mark, and disposing the writer flushes and closes
            // the file.
            using (System.IO.StreamWriter armw = new System.IO.StreamWriter(filename, false, Encoding.Unicode))
            {
                armw.Write(armh_sb.ToString());
            }
        }
        /// <summary>
        /// Reads the whole file as UTF-16, the same Encoding.Unicode the writer uses, so every
        /// character code, shifted ones included, comes back as written; the byte-order mark is
        /// consumed by the reader. The text is then passed unchanged to get_amfromstring, and that
        /// call's result is returned. A missing or unreadable file throws out of this method.
        /// </summary>
        private string get_amfromfile(string filename)
        {
            string sb = string.Empty;
            using (System.IO.StreamReader smr = new System.IO.StreamReader(filename, Encoding.Unicode))
            {
                sb = smr.ReadToEnd();
            }
            return get_amfromstring(sb);
        }
	}
}
