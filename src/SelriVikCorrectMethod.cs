/*
 * Static helpers shared by the add-in: INI settings access through kernel32, HTTP GET and POST
 * calls to the login/dictionary service and the proofreading service, login and token checks,
 * dictionary uploads, and file encoding detection. Every network helper catches its errors and
 * returns an empty string, and callers treat "" as no connection. Relative request paths are
 * resolved against the loginpath key in Setting.ini, which is found by prefixing apppath, while
 * proofreading calls use Globals.ThisAddIn.correct_url. A successful Login stores the server token
 * on Globals.ThisAddIn, later calls send it back, and IsTokenVaild clears it along with ribbon
 * state when the server rejects it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Web.Script.Serialization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO.Compression;
using System.Management;
using System.Net.Sockets;
using System.Media;
using System.Threading;
using System.Web;

namespace PriviNia
{
    partial class SelriVikCorrectMethod
    {
        public static string loginpath = "";
        /// <summary>
        /// apppath is concatenated directly with "Setting.ini", so it needs a trailing path
        /// separator for the INI calls to reach a file inside that folder.
        /// </summary>
        public static string apppath = "";
        public static string msgboxtitle = "";
        public static string username = "";
        public static string pwd = "";
        public static string version = "";
        public static string domain = "";
        public static string manual = "";
        public static bool thread_exit = false;
        public static List<Thread> selrivikthread = new List<Thread>();
        public static List<Thread> addselrivikmark = new List<Thread>();
        public static List<Result.PPTCorrectResult> selrivikcorrectresults = new List<Result.PPTCorrectResult>();
        public static List<string> sameword = new List<string>();
        public static bool sug_exit_errortable = false;
        public static string app_type = "ppt";
        static SelriVikCorrectMethod()
        {
            recorrectpane = null;
            errortablepane = null;
        }
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string defVal, StringBuilder retVal, int size, string filePath);
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        /// <summary>
        /// Writes one key through WritePrivateProfileString; the return value is ignored, so a
        /// failed write is not reported to the caller.
        /// </summary>
        public static void IniWriteValue(string path, string section, string key, string iValue)
        {
            WritePrivateProfileString(section, key, iValue, path);
        }
        public static string IniReadValue(string path, string section, string key)
        {
            // Values are read into a 255-character buffer, so longer values come back truncated; a
            // missing key or file yields the "" default, and the result is trimmed.
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(section, key, "", temp, 255, path);
            return temp.ToString().Trim();
        }
     /// <summary>
     /// GET获取内容     
     /// </summary>
     /// <param name="param_str">调用地址</param>
     /// <returns></returns>
        public static string GetGeneralContent(string param_str)
        {
            string strResult = string.Empty;
            try
            {
                if (!param_str.Contains("http"))
                {
                    if (param_str.Contains("WordsByToken?"))
                    {
                        param_str = SelriVikCorrectMethod.IniReadValue(apppath + "Setting.ini", "SelriVikCorrect", "loginpath") + "/shuyutong/" + param_str;
                    }
                    else
                    {
                        param_str = SelriVikCorrectMethod.IniReadValue(apppath + "Setting.ini", "SelriVikCorrect", "loginpath") + "/shuyutong/" + param_str;
                    }
                }
                WebRequest W_Request = WebRequest.Create(param_str);
                W_Request.ContentType = "application/x-www-form-urlencoded";
                W_Request.Method = "GET";
                // The add-in's timeout is kept in seconds, while WebRequest.Timeout expects
                // milliseconds.
                W_Request.Timeout = Globals.ThisAddIn.timeout * 1000;
                using (WebResponse W_Response = W_Request.GetResponse())
                {
                    StreamReader reader = new StreamReader(W_Response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                    strResult = reader.ReadToEnd();
                    reader.Close();
                    reader.Dispose();
                    W_Response.Close();
                }
            }
            catch (Exception)
            {
            }
            // Any failure, including a malformed URL, a timeout or an HTTP error status that makes
            // GetResponse throw, leaves strResult empty, which is the failure signal callers check
            // for.
            return strResult;
        }
        /// <summary>
        /// 文档校对使用
        /// </summary>
        /// <param name="param_str"></param>
        /// <returns></returns>
        public static string GetCorrectResult(string param_str)
        {
            string result_str = string.Empty;
            WebResponse W_Response = null;
            StreamReader reader = null;
            try
            {
                string request_url = "";
                // A bare method name such as "get_thread_number" becomes correct_url +
                // "/do?method=get_thread_number"; full URLs are used unchanged.
                if (!param_str.Contains("http"))
                {
                    request_url = Globals.ThisAddIn.correct_url + "/do" + "?method=" + param_str;
                }
                else
                {
                    request_url = param_str;
                }                
                WebRequest W_Request = WebRequest.Create(request_url);
                W_Request.ContentType = "application/x-www-form-urlencoded";
                W_Request.Method = "GET";
                // Only the exact "get_thread_number" call gets a fixed 5-second timeout; every
                // other call uses the configured number of seconds.
                if (param_str == "get_thread_number")
                {
                    W_Request.Timeout = 5000;
                }
                else
                {
                    W_Request.Timeout = Globals.ThisAddIn.timeout * 1000;
                }
                W_Response = W_Request.GetResponse();
                reader = new StreamReader(W_Response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                result_str = Regex.Unescape(reader.ReadToEnd());
                reader.Close();
                reader.Dispose();
                W_Response.Close();
            }
            catch
            {

            }
            finally
            {
                // The finally block closes the response and reader again in case an exception
                // skipped the closes above.
                if (W_Response != null)
                {
                    W_Response.Close();
                }
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return result_str;
        }
        public static string GetCorrectResult(string server_url, string post_data, bool gzip = false)
        {
            string result = "";
            if (gzip)
            {
                post_data = "method=" + post_data;
            }
            // Turns form-style pairs into a JSON-like object: "a=1&b=2" becomes a:"1&b:"2, then
            // a:"1",b:"2, and finally {a:"1",b:"2"}; in gzip mode the text is first prefixed, so
            // "proofread&x=1" ends up as {method:"proofread",x:"1"}.
            post_data = post_data.Replace("=", ":\"").Replace("&", "\",");
            post_data = "{" + post_data + "\"}";//转换为Json格式
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(server_url+"/do");
                request.Timeout = Globals.ThisAddIn.timeout * 1000;
                request.KeepAlive = true;
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] requestBytes = System.Text.Encoding.UTF8.GetBytes(post_data);
                // In gzip mode the JSON bytes are compressed and sent with a Content-Encoding
                // header, and ContentLength is taken from the compressed size.
                if (gzip)
                {
                    request.Headers.Add("Content-Encoding", "gzip");
                    request.ContentType = "x-application/x-gzip";
                    requestBytes = Compress(requestBytes);
                }
                request.ContentLength = requestBytes.Length;
                Stream requestStream = request.GetRequestStream();
                requestStream.Write(requestBytes, 0, requestBytes.Length);
                requestStream.Close();
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    // A response that arrives without an OK status leaves the result empty.
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        StreamReader sr = new StreamReader(response.GetResponseStream());
                        result = sr.ReadToEnd();
                    }
                    response.Close();
                }
            }
            catch (Exception ex)
            {
                
            }
            // Any exception is swallowed, so callers see "" for every kind of failure.
            return result;
        }

        /// <summary>
        /// GZIP压缩
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static byte[] Compress(byte[] data)
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                // leaveOpen is true so that closing the GZipStream, which writes the final gzip
                // block and footer, does not close ms; the compressed bytes are then copied out
                // from position 0.
                GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Compress, true);
                compressedzipStream.Write(data, 0, data.Length);
                compressedzipStream.Close();
                byte[] buffer = new byte[ms.Length];
                ms.Position = 0;
                ms.Read(buffer, 0, buffer.Length);
                ms.Close();
                return buffer;
            }
            catch (Exception ex)
            {
                // The rethrown exception carries only the message of the original one.
                throw new Exception(ex.Message);
            }
        }
        
    /// <summary>
    /// 用户登录
    /// </summary>
    /// <returns></returns>
        public static bool Login(string username, string pwd, bool msgbox)
        {
            // A non-empty username performs a full credential login; an empty username only
            // re-verifies the token the add-in already holds.
            if (username != "")
            {
                string cpuint_str = GetCPUSerialNumber();
                DateTime dt = DateTime.Now;
                TimeSpan timeStamp = dt.ToUniversalTime() - new DateTime(1970, 1, 1); //Unix时间戳
                // Milliseconds since the Unix epoch form a 13-digit number for present-day clocks,
                // so the first ten digits are the whole seconds; for example 1234567890123.4 gives
                // "1234567890".
                string timestr = timeStamp.TotalMilliseconds.ToString().Substring(0, 10);
                string localip = SelriVikCorrectMethod.getLocalIPOnce();
                string result = GetGeneralContent("plugInLoginVerification" + "?type=word&userid=" + HttpUtility.UrlEncode(username) + "&pwd=" + HttpUtility.UrlEncode(pwd) + "&call_time=" + timestr + "&authedkey=" + cpuint_str+"&ip="+localip);
                if (result != "")
                {
                    //JSON解析  
                    JavaScriptSerializer jsObj = new JavaScriptSerializer();
                    Result.LoginResult Login = jsObj.Deserialize<Result.LoginResult>(result);
                    // Only ret_code "0" counts as success; the returned token is then stored for
                    // every later token-based request.
                    if (Login.ret_code == "0")
                    {
                        Globals.ThisAddIn.token = Login.token;
                        return true;
                    }
                    else
                    {
                        if (msgbox)
                        {
                            MessageBox.Show(Login.msg, SelriVikCorrectMethod.msgboxtitle);
                        }
                        return false;
                    }
                }
                else
                {
                    if (msgbox)
                    {
                        MessageBox.Show("无法连接到云服务,请检查网络！", SelriVikCorrectMethod.msgboxtitle);
                    }
                }
                return false;
            }
            else
            {
                // With no username and no stored token there is nothing to verify, so this returns
                // false without any message.
                if (Globals.ThisAddIn.token != "")
                {
                    string response_str = GetGeneralContent("plugInTokenVerification" + "?token=" + Globals.ThisAddIn.token);
                    if (response_str != "")
                    {
                        //JSON解析  
                        JavaScriptSerializer jsObj = new JavaScriptSerializer();
                        Result.LoginResult Login = jsObj.Deserialize<Result.LoginResult>(response_str);
                        // A verified token is left as it is; a non-zero ret_code shows the
                        // server's msg only when msgbox is true.
                        if (Login.ret_code == "0")
                        {
                            return true;
                        }
                        if (msgbox)
                        {
                            MessageBox.Show(Login.msg, SelriVikCorrectMethod.msgboxtitle);
                        }
                        return false;
                    }
                    else
                    {
                        if (msgbox)
                        {
                            MessageBox.Show("无法连接到云服务,请检查网络！", SelriVikCorrectMethod.msgboxtitle);
                        }
                        return false;
                    }
                }
                return false;
            }
        }
        public static string getLocalIPOnce()
        {
            string visitorIP = "0.0.0.0";
            foreach (IPAddress _IPAddress in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (_IPAddress.AddressFamily.ToString() == "InterNetwork")
                {
                    visitorIP = _IPAddress.ToString();
                    return visitorIP;
                }
            }
            return visitorIP;
        }
        /// <summary>
        /// 获取CPU序列号
        /// </summary>
        /// <returns></returns>
        public static string GetCPUSerialNumber()
        {
            try
            {
                ManagementObjectSearcher mos = new ManagementObjectSearcher("Select * From Win32_Processor");
                string strCPUID = "";
                // With several processors each pass overwrites strCPUID, so the last ProcessorId
                // is returned; any WMI failure returns "".
                foreach (ManagementObject mo in mos.Get())
                {
                    strCPUID = mo["ProcessorId"].ToString().Trim();
                }
                return strCPUID;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// 添加正确词
        /// </summary>
        /// <param name="righword"></param>
        public static bool AddRightWord(string righword, string context_str, bool show_msgbox)
        {
            bool key = true;
            // The context is cut to its first 100 characters before it is URL-encoded.
            if (context_str.Length > 100)
            {
                context_str = context_str.Substring(0, 100);
            }
            string response_str = GetGeneralContent("uploadDict_rightWordsByToken"+
                "?user_code=" + SelriVikCorrectMethod.username +
                "&right_word=" + HttpUtility.UrlEncode(righword)+
                "&context="+ HttpUtility.UrlEncode(context_str) + "&token=" + Globals.ThisAddIn.token);
            // The & evaluates both sides, so an empty response shows the failure box only when
            // show_msgbox is true; otherwise it falls through to parsing, where any exception sets
            // the result to false.
            if (response_str.Trim() == "" & show_msgbox)
            {
                MessageBox.Show("添加失败！", SelriVikCorrectMethod.msgboxtitle);
                key = false;
            }
            else
            {
                try
                {
                    JavaScriptSerializer jsObj = new JavaScriptSerializer();
                    Result.ReturnResult Return = jsObj.Deserialize<Result.ReturnResult>(response_str);
                    if (show_msgbox)
                    {
                        // The "word already exists" message is suppressed, but return_code still
                        // decides the result.
                        if (Return.return_msg!="词语已存在")
                        {
                            MessageBox.Show(Return.return_msg, SelriVikCorrectMethod.msgboxtitle);
                        }
                    }
                    // Only return_code "0" counts as success.
                    if (Return.return_code == "0")
                    {
                        key= true;
                    }
                    else
                    {
                        key = false;
                    }
                }
                catch (Exception ex)
                {
                    key = false;
                }
            }            
            return key;
        }
        /// <summary>
        /// 添加错误词
        /// </summary>
        /// <param name="wrongword"></param>
        /// <param name="rightword"></param>
        public static bool AddWrongWord(string wrongword, string rightword, string context_str,bool show_msgbox)
        {
            bool key = true;
            if (context_str.Length > 100)
            {
                context_str = context_str.Substring(0, 100);
            }
            string response_str = GetGeneralContent("uploadDict_wrongWordsByToken" +
                "?user_code=" + SelriVikCorrectMethod.username +
                "&wrong_word=" + HttpUtility.UrlEncode(wrongword) +
                "&right_word=" + HttpUtility.UrlEncode(rightword) +
                "&context="+ HttpUtility.UrlEncode(context_str)+"&token="+ Globals.ThisAddIn.token);
            // This follows the same rules as AddRightWord, with both the wrong word and its
            // correction URL-encoded into the request.
            if (response_str.Trim() == "" & show_msgbox)
            {
                MessageBox.Show("添加失败！", SelriVikCorrectMethod.msgboxtitle);
                key = false;
            }
            else
            {
                try
                {
                    JavaScriptSerializer jsObj = new JavaScriptSerializer();
                    Result.ReturnResult Return = jsObj.Deserialize<Result.ReturnResult>(response_str);
                    if (show_msgbox)
                    {
                        if (Return.return_msg != "词语已存在")
                        {
                            MessageBox.Show(Return.return_msg, SelriVikCorrectMethod.msgboxtitle);
                        }
                    }
                    if (Return.return_code == "0")
                    {
                        key= true;
                    }
                    else
                    {
                        key = false;
                    }
                }
                catch (Exception ex)
                {
                    key = false;
                }
            }
            return key;
        }
        /// <summary>
        /// 获取文件编码类型
        /// </summary>
        /// <returns></returns>
        public static System.Text.Encoding GetFileEncodeType(string filename)
        {
            //读取文件的头 
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                // FF FE and FE FF are the UTF-16 little-endian and big-endian byte order marks,
                // and EF BB BF is the UTF-8 mark.
                byte[] headerUnicode = new byte[] { 0xFF, 0xFE };
                byte[] headerUnicodeBigEndian = new byte[] { 0xFE, 0xFF };
                byte[] headerUTF8 = new byte[] { 0xEF, 0xBB, 0xBF };   //带BOM
                Encoding targetEncoding = Encoding.Default;
                BinaryReader reader = new BinaryReader(fs);
                int i;
                int.TryParse(fs.Length.ToString(), out i);
                // The whole file is read into memory, because IsUTF8Bytes scans every byte.
                byte[] ss = reader.ReadBytes(i);
                // UTF-8 is tested before the UTF-16 marks, so plain ASCII content also reports
                // UTF-8; content that matches none of the checks falls back to Encoding.Default,
                // the system ANSI code page.
                if (IsUTF8Bytes(ss) || (ss[0] == headerUTF8[0] && ss[1] == headerUTF8[1] && ss[2] == headerUTF8[2])) //带BOM 并且格式是utf8
                {
                    targetEncoding = Encoding.UTF8;
                }
                else if (ss.Length > 1 && ss[0] == headerUnicodeBigEndian[0] && ss[1] == headerUnicodeBigEndian[1])
                {
                    targetEncoding = Encoding.BigEndianUnicode;
                }
                else if (ss.Length > 1 && ss[0] == headerUnicode[0] && ss[1] == headerUnicode[1])
                {
                    targetEncoding = Encoding.Unicode;
                }
                reader.Close();
                return targetEncoding;
            }
        }
        /// <summary>
        /// 判断是否是不带 BOM 的 UTF8 格式
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static bool IsUTF8Bytes(byte[] data)
        {
            // Holds how many bytes the current character still needs, counting the byte under
            // examination; 1 means the next byte must start a new character.
            int charByteCounter = 1; //计算当前正分析的字符应还有的字节数
            byte curByte; //当前分析的字节.
            for (int i = 0; i < data.Length; i++)
            {
                curByte = data[i];
                if (charByteCounter == 1)
                {
                    if (curByte >= 0x80)
                    {
                        //判断当前
                        while (((curByte <<= 1) & 0x80) != 0)
                        {
                            charByteCounter++;
                        }
                        //标记位首位若为非0 则至少以2个1开始 如:110XXXXX...........1111110X 
                        if (charByteCounter == 1 || charByteCounter > 6)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    //若是UTF-8 此时第一位必须为1
                    if ((curByte & 0xC0) != 0x80)
                    {
                        return false;
                    }
                    charByteCounter--;
                }
            }
            if (charByteCounter > 1)
            {
                // Data that ends partway through a multi-byte character throws here instead of
                // returning false, and GetFileEncodeType does not catch it.
                throw new Exception("非预期的byte格式");
            }
            return true;
        }
        /// <summary>
        /// 获取错误原因列表
        /// </summary>
        /// <returns></returns>
        public static string GetWrongReasonsString()
        {
            string fields = "token=" + Globals.ThisAddIn.token;
            // The relative path is resolved against loginpath by GetGeneralContent, and "" comes
            // back on any failure.
            return GetGeneralContent("getWrongReasonByToken" + "?" + fields);
        }

        /// <summary>
        /// 获取错误类型
        /// </summary>
        /// <param name="resons_str"></param>
        /// <param name="id_str"></param>
        /// <returns></returns>
        public static Result.WrongReason GetErrorType(string resons_str, string id_str)
        {
            // Only a response containing "SUCCESS" is parsed, and the first reason whose id equals
            // id_str is returned.
            if (resons_str.Contains("SUCCESS"))
            {
                JavaScriptSerializer jsObj = new JavaScriptSerializer();
                Result.WrongReasons Reasons = jsObj.Deserialize<Result.WrongReasons>(resons_str);
                foreach (Result.WrongReason reason in Reasons.wrongReasonModels)
                {
                    if (reason.id == id_str)
                    {
                        return reason;
                    }
                }
            }
            // No match, an unsuccessful response or an empty string gives a placeholder reason
            // with color "#000000" instead of null.
            return new Result.WrongReason() { classify = "获取原因失败", color = "#000000" };
        }
        /// <summary>
        /// 检查token是否有效
        /// </summary>
        public static bool IsTokenVaild()
        {
            // Unlike Login, this shows a message box on every failure.
            string key_str = GetGeneralContent("plugInTokenVerification" +"?token="+ Globals.ThisAddIn.token);
            if (key_str != "")
            {
                JavaScriptSerializer jsObj = new JavaScriptSerializer();
                Result.LoginResult Login = jsObj.Deserialize<Result.LoginResult>(key_str);
                if (Login.ret_code == "0")
                {
                    return true;
                }
                else
                {
                    // A rejected token logs the user out locally: username and token are cleared,
                    // the listed ribbon groups are hidden and group8 is shown.
                    username = "";
                    Globals.ThisAddIn.token = "";
                    Globals.Ribbons.Ribbon1.group1.Visible = false;
                    Globals.Ribbons.Ribbon1.group3.Visible = false;
                    Globals.Ribbons.Ribbon1.group4.Visible = false;
                    Globals.Ribbons.Ribbon1.group5.Visible = false;
                    Globals.Ribbons.Ribbon1.group6.Visible = false;
                    Globals.Ribbons.Ribbon1.group9.Visible = false;
                    Globals.Ribbons.Ribbon1.group13.Visible = false;
                    Globals.Ribbons.Ribbon1.group8.Visible = true;
                    MessageBox.Show("检测到您的账号在其他地方登录!", SelriVikCorrectMethod.msgboxtitle);
                    return false;                    
                }
            }
            else
            {
                // An empty response leaves the token and the ribbon state unchanged.
                MessageBox.Show("无法连接到云服务器！", SelriVikCorrectMethod.msgboxtitle);
                return false;
            }
        }
    }
}
