/*
 * Posts name/value pairs to a web address and returns the reply text, and writes or reads a string
 * stored in a UTF-16 file among random characters. The get_php_post overloads are one procedure
 * repeated for 7 to 12 and 16 to 18 pairs: build an unescaped form body, POST it as UTF-8 with a
 * 60-second timeout, read the whole reply with the ANSI code page, and return "0" if anything
 * throws. make_armh_withhangle puts four header characters and random filler around the characters
 * of juso, shifted by a random amount and inserted at positions taken from the filler, then writes
 * the result to filename. get_amfromfile reads such a file back whole and hands its text to
 * get_amfromstring.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;


using Ionic.Zip;            //압축
using System.Web;           //web에 접근해서 내용을 읽어올수 있도록

using System.Net;           //http접속 성공실패 체크

using dravalio.schoolmaster.inicls;        //실행과 동시에 ini파일읽어옴
using System.Text;


namespace dravalio.web_hamsu
{
	/// <summary>
	/// popup_load_filenamelist_from_web의 요약 설명입니다.
	/// </summary>
	public sealed partial class popup_load_filenamelist_from_web : System.Windows.Forms.Form {
		/// <summary>
		/// Sends seven pairs as a form POST to url and returns the reply text; each overload below
		/// repeats this body with more pairs, so a change to headers, timeout or encodings has to
		/// be made in all of them.
		/// </summary>
		private string get_php_post(string url
			,string byunsu1,string nae1
			,string byunsu2,string nae2
			,string byunsu3,string nae3
			,string byunsu4,string nae4
			,string byunsu5,string nae5
			,string byunsu6,string nae6
			,string byunsu7,string nae7
			)
		{
			// Returned when any step throws, such as a bad url, a timeout or an error status
			// (GetResponse throws WebException for 4xx and 5xx), so a caller sees "0" both on
			// failure and when the server really replies "0".
			string retun_value="0";
			// Declared outside the try so the finally block can close whatever was opened before a
			// failure.
			System.Net.HttpWebResponse objHWResponse=null;
			System.IO.Stream objPostData=null;
			System.IO.Stream objHWStream=null;
			System.IO.StreamReader objSR=null;

			try
			{
				// Pairs are joined in order without escaping, e.g. a, 1, b, 2 give "a=1&b=2…"; a
				// value holding & or = splits into extra fields, so callers encode values first,
				// and a null name or value is joined as empty text.
				string str = byunsu1+"="+nae1
					+"&"+byunsu2+"="+nae2
					+"&"+byunsu3+"="+nae3
					+"&"+byunsu4+"="+nae4
					+"&"+byunsu5+"="+nae5
					+"&"+byunsu6+"="+nae6
					+"&"+byunsu7+"="+nae7;
					
				// WebRequest.Create picks the handler by the url's scheme; for a scheme other than
				// http or https a later step, at the latest the cast to HttpWebResponse, throws
				// and "0" comes back.
				System.Net.WebRequest objWReq = System.Net.WebRequest.Create(url);
				// The body is UTF-8 bytes, so a Korean syllable takes three bytes.
				byte[] sentData = System.Text.Encoding.UTF8.GetBytes(str);
                    
				// 60000 ms, i.e. 60 seconds, for getting the request stream and the response; past
				// it a WebException ends the call with "0".
				objWReq.Timeout = 60000;
				objWReq.ContentType = "application/x-www-form-urlencoded";
				objWReq.Method = "POST";
				// ContentLength counts bytes, not characters, and must be set before
				// GetRequestStream; "a=가" is 3 characters but 5 bytes.
				objWReq.ContentLength = sentData.Length;
                    
                
				objPostData = objWReq.GetRequestStream();
				objPostData.Write(sentData, 0, sentData.Length);
				// Closing the request stream finishes the body before GetResponse waits for the
				// reply.
				objPostData.Close();

				//실제 전송 실행
				objHWResponse = (HttpWebResponse) objWReq.GetResponse();
				objHWStream = objHWResponse.GetResponseStream();
				// The reply is decoded with Encoding.Default, the machine's ANSI code page, not
				// with the UTF-8 used for the body.
				objSR = new StreamReader(objHWStream, Encoding.Default);
				// The whole reply is read into one string.
				retun_value = objSR.ReadToEnd();
			}
			catch 
			{
			}
			finally
			{
				// Closed in reverse order of opening; the request stream was already closed in the
				// try, and Stream.Close may be called again without harm.
				if (objSR != null) objSR.Close();
				if (objHWStream != null) objHWStream.Close();
				if (objHWResponse != null) objHWResponse.Close();
				if (objPostData != null) objPostData.Close();
			}

			return retun_value;
		}
		/// <summary>
		/// Eight-pair form: the body is the seven-pair text followed by "&amp;"+byunsu8+"="+nae8,
		/// so eight pairs give seven &amp; separators, and any failure again yields "0".
		/// </summary>
		private string get_php_post(string url
			,string byunsu1,string nae1
			,string byunsu2,string nae2
			,string byunsu3,string nae3
			,string byunsu4,string nae4
			,string byunsu5,string nae5
			,string byunsu6,string nae6
			,string byunsu7,string nae7
			,string byunsu8,string nae8
			)
		{
			string retun_value="0";
			System.Net.HttpWebResponse objHWResponse=null;
			System.IO.Stream objPostData=null;
			System.IO.Stream objHWStream=null;
			System.IO.StreamReader objSR=null;

			try
			{
				string str = byunsu1+"="+nae1
					+"&"+byunsu2+"="+nae2
					+"&"+byunsu3+"="+nae3
					+"&"+byunsu4+"="+nae4
					+"&"+byunsu5+"="+nae5
					+"&"+byunsu6+"="+nae6
					+"&"+byunsu7+"="+nae7
					+"&"+byunsu8+"="+nae8;
					
				System.Net.WebRequest objWReq = System.Net.WebRequest.Create(url);
				byte[] sentData = System.Text.Encoding.UTF8.GetBytes(str);
                    
				objWReq.Timeout = 60000;
				objWReq.ContentType = "application/x-www-form-urlencoded";
				objWReq.Method = "POST";
				objWReq.ContentLength = sentData.Length;
                    
                
				objPostData = objWReq.GetRequestStream();
				objPostData.Write(sentData, 0, sentData.Length);
				objPostData.Close();

				//실제 전송 실행
				objHWResponse = (HttpWebResponse) objWReq.GetResponse();
				objHWStream = objHWResponse.GetResponseStream();
				objSR = new StreamReader(objHWStream, Encoding.Default);
				retun_value = objSR.ReadToEnd();
			}
			catch 
			{
			}
			finally
			{
				if (objSR != null) objSR.Close();
				if (objHWStream != null) objHWStream.Close();
				if (objHWResponse != null) objHWResponse.Close();
				if (objPostData != null) objPostData.Close();
			}

			return retun_value;
		}
		/// <summary>
		/// Nine-pair form; names and values alternate in the parameter list and all are strings, so
		/// one shifted argument moves every later value under the wrong name without a compile
		/// error.
		/// </summary>
		private string get_php_post(string url
			,string byunsu1,string nae1
			,string byunsu2,string nae2
			,string byunsu3,string nae3
			,string byunsu4,string nae4
			,string byunsu5,string nae5
			,string byunsu6,string nae6
			,string byunsu7,string nae7
			,string byunsu8,string nae8
			,string byunsu9,string nae9
			)
		{
			string retun_value="0";
			System.Net.HttpWebResponse objHWResponse=null;
			System.IO.Stream objPostData=null;
			System.IO.Stream objHWStream=null;
			System.IO.StreamReader objSR=null;

			try
			{
				string str = byunsu1+"="+nae1
					+"&"+byunsu2+"="+nae2
					+"&"+byunsu3+"="+nae3
					+"&"+byunsu4+"="+nae4
					+"&"+byunsu5+"="+nae5
					+"&"+byunsu6+"="+nae6
					+"&"+byunsu7+"="+nae7
					+"&"+byunsu8+"="+nae8
					+"&"+byunsu9+"="+nae9;
					
				System.Net.WebRequest objWReq = System.Net.WebRequest.Create(url);
				byte[] sentData = System.Text.Encoding.UTF8.GetBytes(str);
                    
				objWReq.Timeout = 60000;
				objWReq.ContentType = "application/x-www-form-urlencoded";
				objWReq.Method = "POST";
				objWReq.ContentLength = sentData.Length;
                    
                
				objPostData = objWReq.GetRequestStream();
				objPostData.Write(sentData, 0, sentData.Length);
				objPostData.Close();

				//실제 전송 실행
				objHWResponse = (HttpWebResponse) objWReq.GetResponse();
				objHWStream = objHWResponse.GetResponseStream();
				objSR = new StreamReader(objHWStream, Encoding.Default);
				retun_value = objSR.ReadToEnd();
			}
			catch 
			{
			}
			finally
			{
				if (objSR != null) objSR.Close();
				if (objHWStream != null) objHWStream.Close();
				if (objHWResponse != null) objHWResponse.Close();
				if (objPostData != null) objPostData.Close();
			}

			return retun_value;
		}
		/// <summary>
		/// Ten-pair form; a pair given as "" and "" is still sent as a bare "=" field, e.g. two
		/// empty last pairs end the body with "&amp;=&amp;=", rather than being dropped.
		/// </summary>
		private string get_php_post(string url
			,string byunsu1,string nae1
			,string byunsu2,string nae2
			,string byunsu3,string nae3
			,string byunsu4,string nae4
			,string byunsu5,string nae5
			,string byunsu6,string nae6
			,string byunsu7,string nae7
			,string byunsu8,string nae8
			,string byunsu9,string nae9
			,string byunsu10,string nae10
			)
		{
			string retun_value="0";
			System.Net.HttpWebResponse objHWResponse=null;
			System.IO.Stream objPostData=null;
			System.IO.Stream objHWStream=null;
			System.IO.StreamReader objSR=null;

			try
			{
				string str = byunsu1+"="+nae1
					+"&"+byunsu2+"="+nae2
					+"&"+byunsu3+"="+nae3
					+"&"+byunsu4+"="+nae4
					+"&"+byunsu5+"="+nae5
					+"&"+byunsu6+"="+nae6
					+"&"+byunsu7+"="+nae7
					+"&"+byunsu8+"="+nae8
					+"&"+byunsu9+"="+nae9
					+"&"+byunsu10+"="+nae10;
					
				System.Net.WebRequest objWReq = System.Net.WebRequest.Create(url);
				byte[] sentData = System.Text.Encoding.UTF8.GetBytes(str);
                    
				objWReq.Timeout = 60000;
				objWReq.ContentType = "application/x-www-form-urlencoded";
				objWReq.Method = "POST";
				objWReq.ContentLength = sentData.Length;
                    
                
				objPostData = objWReq.GetRequestStream();
				objPostData.Write(sentData, 0, sentData.Length);
				objPostData.Close();

				//실제 전송 실행
				objHWResponse = (HttpWebResponse) objWReq.GetResponse();
				objHWStream = objHWResponse.GetResponseStream();
				objSR = new StreamReader(objHWStream, Encoding.Default);
				retun_value = objSR.ReadToEnd();
			}
			catch 
			{
			}
			finally
			{
				if (objSR != null) objSR.Close();
				if (objHWStream != null) objHWStream.Close();
				if (objHWResponse != null) objHWResponse.Close();
				if (objPostData != null) objPostData.Close();
			}

			return retun_value;
		}
		/// <summary>
		/// Eleven-pair form; Timeout bounds connecting and waiting for the response, while reading
		/// the reply body after GetResponse falls under the request's ReadWriteTimeout, which is
		/// left at its default.
		/// </summary>
		private string get_php_post(string url
			,string byunsu1,string nae1
			,string byunsu2,string nae2
			,string byunsu3,string nae3
			,string byunsu4,string nae4
			,string byunsu5,string nae5
			,string byunsu6,string nae6
			,string byunsu7,string nae7
			,string byunsu8,string nae8
			,string byunsu9,string nae9
			,string byunsu10,string nae10
			,string byunsu11,string nae11
			)
		{
			string retun_value="0";
			System.Net.HttpWebResponse objHWResponse=null;
			System.IO.Stream objPostData=null;
			System.IO.Stream objHWStream=null;
			System.IO.StreamReader objSR=null;

			try
			{
				string str = byunsu1+"="+nae1
					+"&"+byunsu2+"="+nae2
					+"&"+byunsu3+"="+nae3
					+"&"+byunsu4+"="+nae4
					+"&"+byunsu5+"="+nae5
					+"&"+byunsu6+"="+nae6
					+"&"+byunsu7+"="+nae7
					+"&"+byunsu8+"="+nae8
					+"&"+byunsu9+"="+nae9
					+"&"+byunsu10+"="+nae10
					+"&"+byunsu11+"="+nae11;
					
				System.Net.WebRequest objWReq = System.Net.WebRequest.Create(url);
				byte[] sentData = System.Text.Encoding.UTF8.GetBytes(str);
                    
				objWReq.Timeout = 60000;
				objWReq.ContentType = "application/x-www-form-urlencoded";
				objWReq.Method = "POST";
				objWReq.ContentLength = sentData.Length;
                    
                
				objPostData = objWReq.GetRequestStream();
				objPostData.Write(sentData, 0, sentData.Length);
				objPostData.Close();

				//실제 전송 실행
				objHWResponse = (HttpWebResponse) objWReq.GetResponse();
				objHWStream = objHWResponse.GetResponseStream();
				objSR = new StreamReader(objHWStream, Encoding.Default);
				retun_value = objSR.ReadToEnd();
			}
			catch 
			{
			}
			finally
			{
				if (objSR != null) objSR.Close();
				if (objHWStream != null) objHWStream.Close();
				if (objHWResponse != null) objHWResponse.Close();
				if (objPostData != null) objPostData.Close();
			}

			return retun_value;
		}
		/// <summary>
		/// Twelve-pair form; the body grows by one "&amp;name=value" per pair, e.g. twelve
		/// one-letter names and values make a 47-character body.
		/// </summary>
		private string get_php_post(string url
			,string byunsu1,string nae1
			,string byunsu2,string nae2
			,string byunsu3,string nae3
			,string byunsu4,string nae4
			,string byunsu5,string nae5
			,string byunsu6,string nae6
			,string byunsu7,string nae7
			,string byunsu8,string nae8
			,string byunsu9,string nae9
			,string byunsu10,string nae10
			,string byunsu11,string nae11
			,string byunsu12,string nae12
			)
		{
			string retun_value="0";
			System.Net.HttpWebResponse objHWResponse=null;
			System.IO.Stream objPostData=null;
			System.IO.Stream objHWStream=null;
			System.IO.StreamReader objSR=null;

			try
			{
				string str = byunsu1+"="+nae1
					+"&"+byunsu2+"="+nae2
					+"&"+byunsu3+"="+nae3
					+"&"+byunsu4+"="+nae4
					+"&"+byunsu5+"="+nae5
					+"&"+byunsu6+"="+nae6
					+"&"+byunsu7+"="+nae7
					+"&"+byunsu8+"="+nae8
					+"&"+byunsu9+"="+nae9
					+"&"+byunsu10+"="+nae10
					+"&"+byunsu11+"="+nae11
					+"&"+byunsu12+"="+nae12;
					
				System.Net.WebRequest objWReq = System.Net.WebRequest.Create(url);
				byte[] sentData = System.Text.Encoding.UTF8.GetBytes(str);
                    
				objWReq.Timeout = 60000;
				objWReq.ContentType = "application/x-www-form-urlencoded";
				objWReq.Method = "POST";
				objWReq.ContentLength = sentData.Length;
                    
                
				objPostData = objWReq.GetRequestStream();
				objPostData.Write(sentData, 0, sentData.Length);
				objPostData.Close();

				//실제 전송 실행
				objHWResponse = (HttpWebResponse) objWReq.GetResponse();
				objHWStream = objHWResponse.GetResponseStream();
				objSR = new StreamReader(objHWStream, Encoding.Default);
				retun_value = objSR.ReadToEnd();
			}
			catch 
			{
			}
			finally
			{
				if (objSR != null) objSR.Close();
				if (objHWStream != null) objHWStream.Close();
				if (objHWResponse != null) objHWResponse.Close();
				if (objPostData != null) objPostData.Close();
			}

			return retun_value;
		}
		/// <summary>
		/// Sixteen-pair form; overload resolution goes by argument count, so a call with url and 32
		/// more strings binds here, and sixteen one-letter pairs make a 63-character body.
		/// </summary>
		private string get_php_post(string url
			,string byunsu1,string nae1
			,string byunsu2,string nae2
			,string byunsu3,string nae3
			,string byunsu4,string nae4
			,string byunsu5,string nae5
			,string byunsu6,string nae6
			,string byunsu7,string nae7
			,string byunsu8,string nae8
			,string byunsu9,string nae9
			,string byunsu10,string nae10
			,string byunsu11,string nae11
			,string byunsu12,string nae12
			,string byunsu13,string nae13
			,string byunsu14,string nae14
			,string byunsu15,string nae15
			,string byunsu16,string nae16
			)
		{
			string retun_value="0";
			System.Net.HttpWebResponse objHWResponse=null;
			System.IO.Stream objPostData=null;
			System.IO.Stream objHWStream=null;
			System.IO.StreamReader objSR=null;

			try
			{
				string str = byunsu1+"="+nae1
					+"&"+byunsu2+"="+nae2
					+"&"+byunsu3+"="+nae3
					+"&"+byunsu4+"="+nae4
					+"&"+byunsu5+"="+nae5
					+"&"+byunsu6+"="+nae6
					+"&"+byunsu7+"="+nae7
					+"&"+byunsu8+"="+nae8
					+"&"+byunsu9+"="+nae9
					+"&"+byunsu10+"="+nae10
					+"&"+byunsu11+"="+nae11
					+"&"+byunsu12+"="+nae12
					+"&"+byunsu13+"="+nae13
					+"&"+byunsu14+"="+nae14
					+"&"+byunsu15+"="+nae15
					+"&"+byunsu16+"="+nae16;
					
				System.Net.WebRequest objWReq = System.Net.WebRequest.Create(url);
				byte[] sentData = System.Text.Encoding.UTF8.GetBytes(str);
                    
				objWReq.Timeout = 60000;
				objWReq.ContentType = "application/x-www-form-urlencoded";
				objWReq.Method = "POST";
				objWReq.ContentLength = sentData.Length;
                    
                
				objPostData = objWReq.GetRequestStream();
				objPostData.Write(sentData, 0, sentData.Length);
				objPostData.Close();

				//실제 전송 실행
				objHWResponse = (HttpWebResponse) objWReq.GetResponse();
				objHWStream = objHWResponse.GetResponseStream();
				objSR = new StreamReader(objHWStream, Encoding.Default);
				retun_value = objSR.ReadToEnd();
			}
			catch 
			{
			}
			finally
			{
				if (objSR != null) objSR.Close();
				if (objHWStream != null) objHWStream.Close();
				if (objHWResponse != null) objHWResponse.Close();
				if (objPostData != null) objPostData.Close();
			}

			return retun_value;
		}
		/// <summary>
		/// Seventeen-pair form, taking url and 34 more strings; the body holds sixteen &amp;
		/// separators.
		/// </summary>
		private string get_php_post(string url
			,string byunsu1,string nae1
			,string byunsu2,string nae2
			,string byunsu3,string nae3
			,string byunsu4,string nae4
			,string byunsu5,string nae5
			,string byunsu6,string nae6
			,string byunsu7,string nae7
			,string byunsu8,string nae8
			,string byunsu9,string nae9
			,string byunsu10,string nae10
			,string byunsu11,string nae11
			,string byunsu12,string nae12
			,string byunsu13,string nae13
			,string byunsu14,string nae14
			,string byunsu15,string nae15
			,string byunsu16,string nae16
			,string byunsu17,string nae17
			)
		{
			string retun_value="0";
			System.Net.HttpWebResponse objHWResponse=null;
			System.IO.Stream objPostData=null;
			System.IO.Stream objHWStream=null;
			System.IO.StreamReader objSR=null;

			try
			{
				string str = byunsu1+"="+nae1
					+"&"+byunsu2+"="+nae2
					+"&"+byunsu3+"="+nae3
					+"&"+byunsu4+"="+nae4
					+"&"+byunsu5+"="+nae5
					+"&"+byunsu6+"="+nae6
					+"&"+byunsu7+"="+nae7
					+"&"+byunsu8+"="+nae8
					+"&"+byunsu9+"="+nae9
					+"&"+byunsu10+"="+nae10
					+"&"+byunsu11+"="+nae11
					+"&"+byunsu12+"="+nae12
					+"&"+byunsu13+"="+nae13
					+"&"+byunsu14+"="+nae14
					+"&"+byunsu15+"="+nae15
					+"&"+byunsu16+"="+nae16
					+"&"+byunsu17+"="+nae17;
					
				System.Net.WebRequest objWReq = System.Net.WebRequest.Create(url);
				byte[] sentData = System.Text.Encoding.UTF8.GetBytes(str);
                    
				objWReq.Timeout = 60000;
				objWReq.ContentType = "application/x-www-form-urlencoded";
				objWReq.Method = "POST";
				objWReq.ContentLength = sentData.Length;
                    
                
				objPostData = objWReq.GetRequestStream();
				objPostData.Write(sentData, 0, sentData.Length);
				objPostData.Close();

				//실제 전송 실행
				objHWResponse = (HttpWebResponse) objWReq.GetResponse();
				objHWStream = objHWResponse.GetResponseStream();
				objSR = new StreamReader(objHWStream, Encoding.Default);
				retun_value = objSR.ReadToEnd();
			}
			catch 
			{
			}
			finally
			{
				if (objSR != null) objSR.Close();
				if (objHWStream != null) objHWStream.Close();
				if (objHWResponse != null) objHWResponse.Close();
				if (objPostData != null) objPostData.Close();
			}

			return retun_value;
		}
		/// <summary>
		/// Eighteen-pair form, the widest here, taking url and 36 more strings; eighteen one-letter
		/// pairs make a 71-character body.
		/// </summary>
		private string get_php_post(string url
			,string byunsu1,string nae1
			,string byunsu2,string nae2
			,string byunsu3,string nae3
			,string byunsu4,string nae4
			,string byunsu5,string nae5
			,string byunsu6,string nae6
			,string byunsu7,string nae7
			,string byunsu8,string nae8
			,string byunsu9,string nae9
			,string byunsu10,string nae10
			,string byunsu11,string nae11
			,string byunsu12,string nae12
			,string byunsu13,string nae13
			,string byunsu14,string nae14
			,string byunsu15,string nae15
			,string byunsu16,string nae16
			,string byunsu17,string nae17
			,string byunsu18,string nae18
			)
		{
			string retun_value="0";
			System.Net.HttpWebResponse objHWResponse=null;
			System.IO.Stream objPostData=null;
			System.IO.Stream objHWStream=null;
			System.IO.StreamReader objSR=null;

			try
			{
				string str = byunsu1+"="+nae1
					+"&"+byunsu2+"="+nae2
					+"&"+byunsu3+"="+nae3
					+"&"+byunsu4+"="+nae4
					+"&"+byunsu5+"="+nae5
					+"&"+byunsu6+"="+nae6
					+"&"+byunsu7+"="+nae7
					+"&"+byunsu8+"="+nae8
					+"&"+byunsu9+"="+nae9
					+"&"+byunsu10+"="+nae10
					+"&"+byunsu11+"="+nae11
					+"&"+byunsu12+"="+nae12
					+"&"+byunsu13+"="+nae13
					+"&"+byunsu14+"="+nae14
					+"&"+byunsu15+"="+nae15
					+"&"+byunsu16+"="+nae16
					+"&"+byunsu17+"="+nae17
					+"&"+byunsu18+"="+nae18;
					
				System.Net.WebRequest objWReq = System.Net.WebRequest.Create(url);
				byte[] sentData = System.Text.Encoding.UTF8.GetBytes(str);
                    
				objWReq.Timeout = 60000;
				objWReq.ContentType = "application/x-www-form-urlencoded";
				objWReq.Method = "POST";
				objWReq.ContentLength = sentData.Length;
                    
                
				objPostData = objWReq.GetRequestStream();
				objPostData.Write(sentData, 0, sentData.Length);
				objPostData.Close();

				//실제 전송 실행
				objHWResponse = (HttpWebResponse) objWReq.GetResponse();
				objHWStream = objHWResponse.GetResponseStream();
				objSR = new StreamReader(objHWStream, Encoding.Default);
				retun_value = objSR.ReadToEnd();
			}
			catch 
			{
			}
			finally
			{
				if (objSR != null) objSR.Close();
				if (objHWStream != null) objHWStream.Close();
				if (objHWResponse != null) objHWResponse.Close();
				if (objPostData != null) objPostData.Close();
			}

			return retun_value;
		}

//make_armh
		private void make_armh_withhangle(string juso, string filename) {	//tpl사용 안할경우
			
			// text_length first picks one of four switch cases from the combined lengths of juso
			// and filename: only sums 8 to 11 match (18066 to 18069), e.g. a 5-character juso and
			// "ab.txt" give 18069; any other sum leaves total_value at 0.
			int text_length = juso.Length+filename.Length+18058;		//만능시작글자+81


			// Every case reads total_value while it is still 0, so each case yields a fixed number
			// that does not depend on the characters of the text.
			int total_value=0;
			switch ( text_length ) {
				case 18066:				//13 6 11
					int bb = total_value - 2;
					int cc = 704 + total_value;
					int cch2020180804 = 505 - total_value;
					int dd = 201 + total_value;
					int ee = cch2020180804 - bb;
					int ff = cch2020180804 - total_value;
					int gg = dd + total_value;
					int hh = cc - bb;
					int ii = cch2020180804 + bb + dd;
					int jj = dd + cc;

					total_value = ee + ff;
					total_value += gg - ii;
					total_value += hh + ff;
					total_value += ee - gg;

					total_value += jj + bb;
					total_value += ii + gg + ff;
					total_value += hh + ee + jj;
					total_value += ee + gg + 1400;
					total_value += ii + gg + ff;

					total_value += hh + ee;
					total_value += ee + gg;
					total_value += ii + gg + ff;
					total_value += hh + ee - 200;
					total_value += ee + gg;

					total_value += ii + gg;
					total_value += jj + ii + 670;
					
					break;
				case 18067:				//15 7 11
					int kk = total_value - 2;
					int ll = 704 + total_value;
					int cci2020180509 = 505 - total_value;
					int mm = 201 + total_value;
					int nn = cci2020180509 - kk;
					int oo = cci2020180509 - total_value;
					int pp = mm + total_value;
					int qq = ll - kk;
					int rr = cci2020180509 + kk + mm;
					int ss = mm + ll;

					total_value = nn + oo;
					total_value += pp - rr;
					total_value += qq + nn;
					total_value += qq + nn - 100;

					total_value += qq + oo;
					total_value += nn - pp;
					total_value += ss + kk;
					total_value += rr + pp + oo;
					total_value += nn + pp;

					total_value += nn + pp;
					total_value += rr + pp + oo;
					total_value += qq + nn + ss;
					total_value += nn + pp + 1200;
					total_value += rr + pp + oo;
					total_value += rr + pp;
					total_value += ss + rr + 630;
					break;
				case 18068:				//17 8 11
					int tt = total_value - 2;
					int uu = 704 + total_value;
					int ccj2020180904 = 505 - total_value;
					int vv = 201 + total_value;
					int ww = ccj2020180904 - tt;
					int xx = ccj2020180904 - total_value;
					int yy = vv + total_value;
					int zz = uu - tt;
					int aa = ccj2020180904 + tt + vv;
					int ab = vv + uu;

					total_value = ww + xx;
					total_value += yy - aa;
					total_value += zz + ww;
					total_value += ww + yy + 1600;
					total_value += aa + yy + xx;
					total_value += zz + ww - 300;
					total_value += zz + xx;
					total_value += ww - yy;
					total_value += ab + tt;
					total_value += aa + yy + xx;
					total_value += ww + yy;
					total_value += aa + yy;
					total_value += ww + yy;
					total_value += aa + yy + xx;
					total_value += zz + ww + ab;
					total_value += ab + aa + 680;
					break;
				case 18069:				//19 9 11
					int ac = total_value - 2;
					int ad = 704 + total_value;
					int cck2020181011 = 505 - total_value;
					int ae = 201 + total_value;
					int af = cck2020181011 - ac;
					int ag = cck2020181011 - total_value;
					int ah = ae + total_value;
					int ai = ad - ac;
					int aj = cck2020181011 + ac + ae;
					int ak = ae + ad;

					total_value = af + ag;
					total_value += ah - aj;
					total_value += ai + af;
					total_value += af + ah;
					total_value += af - ah;
					total_value += ak + ac;
					total_value += aj + ah + ag;
					total_value += af + ah;
					total_value += aj + ah;
					total_value += aj + ah + ag;
					total_value += ai + af + ak;
					total_value += af + ah + 1410;
					total_value += aj + ah + ag;
					total_value += ai + af - 300;
					total_value += ai + ag;
					total_value += ak + aj + 690;
					break;
			}

			// 700 is only the starting capacity; the builder grows as filler and text are added.
			StringBuilder str= new StringBuilder(700);

			// Seeded from the clock, so the filler, the shift and the header choice differ between
			// runs.
			System.Random ran = new System.Random();



			//file 만능시작글자관련 숫자
			for ( int j = 0; j < 60; j++ ) {
				// Sixty filler characters with codes 9033 to 9040 (the upper bound of Next is
				// excluded); they later steer where the text goes, and each raises total_value by
				// one.
				total_value++;
				str.Append(Convert.ToChar(ran.Next(9033,9041)));
			};

			//전체글자*5 +60

			int ran_value =juso.Length*5+60;

			// The <= makes ran_value + 1 passes, each adding one character from 9033 to 9122 and
			// one from 21593 to 64203, e.g. a 4-character juso gives ran_value 80, 81 passes and
			// 162 characters; total_value drops once per pass.
			for ( int j = 0;j <= ran_value; j++ ) {
				total_value--;
				text_length++;
				str.Append(Convert.ToChar(ran.Next(9033,9123)));
				str.Append(Convert.ToChar(ran.Next(21593,64204)));
			}








			int first_value1=0;
			int first_value2=0;
			int first_value3=0;

			// total_value is folded into one of four header pairs; e.g. with no case matched and a
			// 4-character juso it is 0 + 60 - 81 = -21, below 9033, so the header gets 9033 and
			// 9040.
			if (total_value < 9033) {
				total_value=9033;text_length=9040;
			}
			else if (total_value < 9038) {
				total_value=9035;text_length=9036;
			}
			else if (total_value < 9040) {
				total_value=9037;text_length=9042;
			}
			else {
				total_value=9041;text_length=9034;
			}

			// One random shift from 33 to 42, added to every character of juso.
			first_value1 = ran.Next(33,43);			//첫글자 숫자 저장

			// Four header characters go in front, pushing the 60 filler characters to indexes 4 to
			// 63; the fourth holds juso.Length plus 9030.
			str.Insert(0,Convert.ToChar(total_value));
			str.Insert(1,Convert.ToChar(text_length));
			str.Insert(2,Convert.ToChar(first_value1));
			str.Insert(3,Convert.ToChar(juso.Length+9030));		//한글자 암호화 기존글자수-앞의 암호화된 처음부터 저장할 위치값이 됨

			// Starts from the first filler character: a code of 9033 to 9040, minus 9030, plus 60
			// puts the first insert at index 63 to 70.
			first_value2 = Convert.ToInt32(str[4]) - 9030 + 60;		//앞부터 처음위치

			// Each later character moves the insert point on by the character at index j minus
			// 9030, e.g. str[4] = 9034 puts the first at 64 and str[5] = 9037 the second at 71;
			// since insert points start at 63 and only grow, the indexes read for the first 59
			// characters still hold filler.
			for ( int j = 4;j< juso.Length + 4; j++ ) {
				if (j > 4) first_value2 += Convert.ToInt32(str[j]) - 9030;

				// The stored code is the character's code plus the shift, e.g. 'A' (65) with shift
				// 35 becomes 100; a code within the shift of 65535 makes Convert.ToChar throw.
				first_value3 = Convert.ToInt32(juso[j-4]) + first_value1;

				// Inserting moves everything after that index right by one, so each insert point
				// counts the characters already placed before it.
				str.Insert(first_value2,Convert.ToChar(first_value3));
				total_value = text_length + first_value3;
			};


			// Overwrites filename as UTF-16 (Encoding.Unicode, with a byte order mark), the
			// encoding get_amfromfile reads it back with.
			using (StreamWriter sw = new StreamWriter(filename, false, Encoding.Unicode)) {
				sw.Write(str.ToString());
			}




			text_length = juso.Length+filename.Length+18059;		//만능시작글자+80
			switch ( text_length ) {
				case 18066:				//13 6 11
					int xx3 = total_value - 2;
					int yy3 = 704 + total_value;
					int cch2 = 505 - total_value;
					int zz3 = 201 + total_value;
					int aa4 = cch2 - xx3;
					int bb4 = cch2 - total_value;
					int cc4 = zz3 + total_value;
					int dd4 = yy3 - xx3;
					int ee4 = cch2 + xx3 + zz3;
					int ff4 = zz3 + yy3;

					total_value = aa4 + bb4;
					total_value += cc4 - ee4;
					total_value += dd4 + bb4;
					total_value += aa4 - cc4;

					total_value += ff4 + xx3;
					total_value += ee4 + cc4 + bb4;
					total_value += dd4 + aa4 + ff4;
					total_value += aa4 + cc4 + 1400;
					total_value += ee4 + cc4 + bb4;
					total_value += dd4 + aa4;

					total_value += aa4 + cc4;
					total_value += ee4 + cc4 + bb4;
					total_value += dd4 + aa4 - 200;
					total_value += aa4 + cc4;
					total_value += ee4 + cc4;

					total_value += ff4 + ee4 + 670;
					break;
				case 18067:				//15 7 11
					int rr5 = total_value - 2;
					int ss5 = 704 + total_value;
					int cc6 = 505 - total_value;
					int tt5 = 201 + total_value;
					int uu5 = cc6 - rr5;
					int vv5 = cc6 - total_value;
					int ww5 = tt5 + total_value;
					int xx5 = ss5 - rr5;
					int yy5 = cc6 + rr5 + tt5;
					int zz5 = tt5 + ss5;

					total_value = uu5 + vv5;
					total_value += ww5 - yy5;
					total_value += xx5 + uu5;
					total_value += xx5 + uu5 - 100;
					total_value += xx5 + vv5;
					total_value += uu5 - ww5;
					total_value += zz5 + rr5;

					total_value += yy5 + ww5 + vv5;
					total_value += uu5 + ww5;
					total_value += uu5 + ww5;
					total_value += yy5 + ww5 + vv5;
					total_value += xx5 + uu5 + zz5;
					total_value += uu5 + ww5 + 1200;

					total_value += yy5 + ww5 + vv5;
					total_value += yy5 + ww5;
					total_value += zz5 + yy5 + 630;
					break;
				case 18068:				//17 8 11
					int aa6 = total_value - 2;
					int bb7 = 704 + total_value;
					int cck22222 = 505 - total_value;
					int cc8 = 201 + total_value;
					int dd7 = cck22222 - aa6;
					int ee7 = cck22222 - total_value;
					int ff7 = cc8 + total_value;
					int gg7 = bb7 - aa6;
					int hh7 = cck22222 + aa6 + cc8;
					int ii7 = cc8 + bb7;

					total_value = dd7 + ee7;
					total_value += ff7 - hh7;
					total_value += gg7 + dd7;
					total_value += dd7 + ff7 + 1600;

					total_value += hh7 + ff7 + ee7;
					total_value += gg7 + dd7 - 300;
					total_value += gg7 + ee7;
					total_value += dd7 - ff7;
					total_value += ii7 + aa6;
					total_value += hh7 + ff7 + ee7;
					total_value += dd7 + ff7;

					total_value += hh7 + ff7;
					total_value += dd7 + ff7;
					total_value += hh7 + ff7 + ee7;
					total_value += gg7 + dd7 + ii7;
					total_value += ii7 + hh7 + 680;
					break;
				case 18069:				//19 9 11
					int jj8 = total_value - 2;
					int kk8 = 704 + total_value;
					int cck2020 = 505 - total_value;
					int ll8 = 201 + total_value;
					int mm8 = cck2020 - jj8;
					int nn8 = cck2020 - total_value;
					int oo8 = ll8 + total_value;
					int pp8 = kk8 - jj8;
					int qq8 = cck2020 + jj8 + ll8;
					int rr8 = ll8 + kk8;

					total_value = mm8 + nn8;
					total_value += oo8 - qq8;
					total_value += pp8 + mm8;
					total_value += mm8 + oo8;
					total_value += mm8 - oo8;
					total_value += rr8 + jj8;
					total_value += qq8 + oo8 + nn8;
					total_value += mm8 + oo8;
					total_value += qq8 + oo8;
					total_value += qq8 + oo8 + nn8;
					total_value += pp8 + mm8 + rr8;
					total_value += mm8 + oo8 + 1410;
					total_value += qq8 + oo8 + nn8;
					total_value += pp8 + mm8 - 300;
					total_value += pp8 + nn8;
					total_value += rr8 + qq8 + 690;
					break;
			}
		}








		/// <summary>
		/// Reads all of filename as UTF-16 and passes the text to get_amfromstring; StreamReader
		/// throws if the file does not exist.
		/// </summary>
		private string get_amfromfile(string filename) {	//armh내용가져오기		// tpl사용 안함
			string str_all = "";

			using (StreamReader sr = new StreamReader(filename, Encoding.Unicode)) {
				str_all = sr.ReadToEnd();
			}

			return get_amfromstring(str_all);
		}
	}
}
