// Stand-in for the product's account/dictionary service (port 8080) and checking service (port 8020), which can't be had here.
// One HttpListener serves both ports. State (accounts, sign-ins, per-user word lists) lives in memory and is
// seeded at start from the files in data/ next to the exe. Every request is logged as one line on stdout.
// Start: mono stubs/Service/bin/Debug/net48/Service.exe [listen-host]   (default host 127.0.0.1)
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;

namespace ServiceStandIn
{
    // One word-list entry; also the shape of the entries in data/words.json.
    class Entry
    {
        public string word;
        public string right_word;
        public string context;
        public string add_time;
    }

    class UserLists
    {
        public List<Entry> right = new List<Entry>();
        public List<Entry> wrong = new List<Entry>();
        public List<Entry> special = new List<Entry>();
    }

#pragma warning disable 0649   // filled by JavaScriptSerializer
    class DictEntry
    {
        public string source;
        public List<string> senses;
    }
#pragma warning restore 0649

    class Program
    {
        static readonly object locker = new object();
        static Dictionary<string, string> passwords = new Dictionary<string, string>();   // user -> password
        static Dictionary<string, string> tokens = new Dictionary<string, string>();      // user -> current token
        static Dictionary<string, UserLists> lists = new Dictionary<string, UserLists>();
        static List<Dictionary<string, string>> reasons;
        static object vips;
        static Dictionary<string, DictEntry> dictionary;
        static object version;
        static JavaScriptSerializer json = new JavaScriptSerializer();
        static UTF8Encoding utf8 = new UTF8Encoding(false);

        static void Main(string[] args)
        {
            try { Console.OutputEncoding = utf8; } catch { }
            string host = args.Length > 0 ? args[0] : "127.0.0.1";
            LoadData(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://" + host + ":8080/");
            listener.Prefixes.Add("http://" + host + ":8020/");
            listener.Start();
            Log("listening on http://" + host + ":8080/ and http://" + host + ":8020/");
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        static void Log(string line)
        {
            lock (Console.Out)
            {
                Console.WriteLine(line);
                Console.Out.Flush();
            }
        }

        static void LoadData(string dir)
        {
            foreach (string line in File.ReadAllLines(Path.Combine(dir, "accounts.txt"), Encoding.UTF8))
            {
                string[] parts = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length >= 2)
                    passwords[parts[0]] = parts[1];
            }
            reasons = json.Deserialize<List<Dictionary<string, string>>>(ReadText(dir, "reasons.json"));
            vips = json.DeserializeObject(ReadText(dir, "vip.json"));
            dictionary = json.Deserialize<Dictionary<string, DictEntry>>(ReadText(dir, "dictionary.json"));
            version = json.DeserializeObject(ReadText(dir, "version.json"));

            Dictionary<string, UserLists> seeds = json.Deserialize<Dictionary<string, UserLists>>(ReadText(dir, "words.json"));
            string now = Now();
            foreach (string user in passwords.Keys)
            {
                UserLists ul = seeds.ContainsKey(user) ? seeds[user] : new UserLists();
                foreach (Entry e in ul.right.Concat(ul.wrong).Concat(ul.special))
                {
                    e.right_word = e.right_word ?? "";
                    e.context = e.context ?? "";
                    e.add_time = e.add_time ?? now;
                }
                lists[user] = ul;
            }
        }

        static string ReadText(string dir, string name)
        {
            return File.ReadAllText(Path.Combine(dir, name), Encoding.UTF8);
        }

        static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        static void Handle(HttpListenerContext ctx)
        {
            int status = 200;
            string contentType = "application/json; charset=utf-8";
            string reply;
            try
            {
                HttpListenerRequest req = ctx.Request;
                int port = req.LocalEndPoint.Port;
                string raw = req.RawUrl ?? "/";
                int q = raw.IndexOf('?');
                string path = q >= 0 ? raw.Substring(0, q) : raw;
                NameValueCollection fields = HttpUtility.ParseQueryString(q >= 0 ? raw.Substring(q + 1) : "", Encoding.UTF8);
                if (req.HttpMethod == "POST")
                    fields = ReadPostFields(req);

                StringBuilder line = new StringBuilder();
                line.Append("[" + port + "] " + req.HttpMethod + " " + path);
                foreach (string key in fields.AllKeys)
                    line.Append(" " + key + "=" + Field(fields, key));
                Log(line.ToString());

                lock (locker)
                {
                    if (port == 8020 && path == "/do")
                    {
                        reply = Check(fields);
                        if (!reply.StartsWith("[") && !reply.StartsWith("{"))
                            contentType = "text/plain; charset=utf-8";
                    }
                    else if (port == 8080 && path.StartsWith("/shuyutong/"))
                        reply = Account(path.Substring("/shuyutong/".Length), fields);
                    else
                        reply = null;
                }
                if (reply == null)
                {
                    status = 404;
                    contentType = "text/plain; charset=utf-8";
                    reply = "not found";
                }
            }
            catch (Exception ex)
            {
                Log("error: " + ex.Message);
                status = 500;
                contentType = "text/plain; charset=utf-8";
                reply = "server error";
            }
            try
            {
                byte[] bytes = utf8.GetBytes(reply);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = contentType;
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.OutputStream.Close();
            }
            catch (Exception ex)
            {
                Log("error writing reply: " + ex.Message);
            }
        }

        // First value of a field (the add-in can send a key twice), or "" when absent.
        static string Field(NameValueCollection fields, string key)
        {
            string[] values = fields.GetValues(key);
            return values == null || values.Length == 0 ? "" : values[0] ?? "";
        }

        // The add-in posts {key:"urlencoded value",key:"...",...}, gzipped when Content-Encoding is gzip.
        static NameValueCollection ReadPostFields(HttpListenerRequest req)
        {
            MemoryStream body = new MemoryStream();
            req.InputStream.CopyTo(body);
            byte[] bytes = body.ToArray();
            string enc = req.Headers["Content-Encoding"] ?? "";
            if (enc.ToLowerInvariant().Contains("gzip") || (bytes.Length > 2 && bytes[0] == 0x1f && bytes[1] == 0x8b))
            {
                MemoryStream plain = new MemoryStream();
                using (GZipStream gz = new GZipStream(new MemoryStream(bytes), CompressionMode.Decompress))
                    gz.CopyTo(plain);
                bytes = plain.ToArray();
            }
            string text = utf8.GetString(bytes).Trim();
            if (!text.Contains(":\""))
                return HttpUtility.ParseQueryString(text, Encoding.UTF8);   // plain form body

            if (text.StartsWith("{")) text = text.Substring(1);
            if (text.EndsWith("}")) text = text.Substring(0, text.Length - 1);
            NameValueCollection fields = new NameValueCollection();
            foreach (string part in text.Split(new[] { "\"," }, StringSplitOptions.None))
            {
                int colon = part.IndexOf(":\"");
                if (colon < 0) continue;
                string key = part.Substring(0, colon).Trim();
                string value = part.Substring(colon + 2);
                if (value.EndsWith("\"")) value = value.Substring(0, value.Length - 1);
                fields.Add(key, HttpUtility.UrlDecode(value, Encoding.UTF8));
            }
            return fields;
        }

        // User whose current token this is, or null.
        static string UserOfToken(string token)
        {
            if (token == "") return null;
            foreach (KeyValuePair<string, string> kv in tokens)
                if (kv.Value == token) return kv.Key;
            return null;
        }

        // ---------- checking service, port 8020 ----------

        static string Check(NameValueCollection f)
        {
            string method = Field(f, "method");
            if (method == "get_thread_number")
                return "4";
            if (method != "proofread" && method != "correct")
                return "{\"msg\":\"server error: unknown method\"}";
            string user = UserOfToken(Field(f, "token"));
            if (user == null)
                return "{\"msg\":\"server error: token无效\"}";

            string text = Field(f, "text");
            UserLists ul = lists[user];

            // Stretches of text covered by a right word; nothing inside them is reported.
            List<int[]> covered = new List<int[]>();
            foreach (Entry e in ul.right)
                foreach (int i in Occurrences(text, e.word))
                    covered.Add(new[] { i, i + e.word.Length });

            List<KeyValuePair<int, string>> found = new List<KeyValuePair<int, string>>();
            AddFindings(found, text, ul.wrong, "7", covered);
            AddFindings(found, text, ul.special, "5", covered);
            // Written by hand: the add-in runs the GET reply through Regex.Unescape, so no backslashes
            // and no \u escapes may appear (words with quotes or backslashes are skipped in AddFindings).
            return "[" + string.Join(",", found.OrderBy(kv => kv.Key).Select(kv => kv.Value)) + "]";
        }

        static void AddFindings(List<KeyValuePair<int, string>> found, string text, List<Entry> words, string type, List<int[]> covered)
        {
            foreach (Entry e in words)
            {
                if (!Plain(e.word) || !Plain(e.right_word)) continue;
                foreach (int i in Occurrences(text, e.word))
                {
                    int end = i + e.word.Length;
                    if (covered.Any(c => c[0] <= i && end <= c[1])) continue;
                    found.Add(new KeyValuePair<int, string>(i,
                        "{\"offset\":\"" + i + "\",\"error_word\":\"" + e.word + "\",\"right_word\":\"" + e.right_word +
                        "\",\"type\":\"" + type + "\",\"confidence\":\"0.9\",\"error_classify\":\"" + type + "\"}"));
                }
            }
        }

        static bool Plain(string s)
        {
            return !s.Any(c => c == '"' || c == '\\' || c < ' ');
        }

        static IEnumerable<int> Occurrences(string text, string word)
        {
            if (string.IsNullOrEmpty(word)) yield break;
            int i = text.IndexOf(word, StringComparison.Ordinal);
            while (i >= 0)
            {
                yield return i;
                i = text.IndexOf(word, i + 1, StringComparison.Ordinal);
            }
        }

        // ---------- account / dictionary service, port 8080 ----------

        static string Account(string name, NameValueCollection f)
        {
            string token = Field(f, "token");
            string user = UserOfToken(token);
            string refused = json.Serialize(new { return_code = "2", return_msg = "登录已失效" });

            switch (name)
            {
                case "plugInLoginVerification":
                {
                    string id = Field(f, "userid");
                    if (passwords.ContainsKey(id) && passwords[id] == Field(f, "pwd"))
                    {
                        tokens[id] = Guid.NewGuid().ToString("N");   // replaces any earlier sign-in
                        return json.Serialize(new { ret_code = "0", token = tokens[id], msg = "登录成功" });
                    }
                    return json.Serialize(new { ret_code = "1", token = "", msg = "用户名或密码错误" });
                }
                case "plugInTokenVerification":
                    if (user != null)
                        return json.Serialize(new { ret_code = "0", token = token, msg = "ok" });
                    return json.Serialize(new { ret_code = "2", token = "", msg = "登录已失效,请重新登录" });

                case "getWrongReasonByToken":
                    if (user == null)
                        return json.Serialize(new { msg = "token无效", wrongReasonModels = new object[0] });
                    return json.Serialize(new { msg = "SUCCESS", wrongReasonModels = reasons });

                case "getLatestVersionByToken":
                    return json.Serialize(version);
            }

            if (user == null)
                return name.StartsWith("getDict_") || name.StartsWith("uploadDict_") || name == "dockingDictionaries"
                    ? refused : null;
            UserLists ul = lists[user];

            switch (name)
            {
                case "getDict_rightWordsByToken":
                    return json.Serialize(ul.right.Select(e => new { right_word = e.word, context = e.context, add_time = e.add_time }));
                case "getDict_wrongWordsByToken":
                    return json.Serialize(ul.wrong.Select(e => new { wrong_word = e.word, right_word = e.right_word, context = e.context, add_time = e.add_time }));
                case "getDict_specialWordsByToken":
                    return json.Serialize(ul.special.Select(e => new { special_word = e.word, right_word = e.right_word, context = e.context, add_time = e.add_time }));
                case "getDict_vipPersonsByToken":
                    return json.Serialize(vips);

                case "uploadDict_rightWordsByToken":
                    return Upload(ul.right, Field(f, "right_word"), "", Field(f, "context"));
                case "uploadDict_wrongWordsByToken":
                    return Upload(ul.wrong, Field(f, "wrong_word"), Field(f, "right_word"), Field(f, "context"));
                case "uploadDict_specialWordsByToken":
                    return Upload(ul.special, Field(f, "special_word"), Field(f, "right_word"), Field(f, "context"));

                case "dockingDictionaries":
                    return LookUp(Field(f, "word").Trim());
            }
            return null;
        }

        static string Upload(List<Entry> list, string word, string right, string context)
        {
            if (word.Trim() == "")
                return json.Serialize(new { return_code = "1", return_msg = "词语不能为空" });
            if (list.Any(e => e.word == word))
                return json.Serialize(new { return_code = "1", return_msg = "词语已存在" });
            list.Add(new Entry { word = word, right_word = right, context = context, add_time = Now() });
            return json.Serialize(new { return_code = "0", return_msg = "添加成功" });
        }

        // CBQueryWord whose body is the JSON text of a CBBody.
        static string LookUp(string word)
        {
            List<object> content = new List<object>();
            if (dictionary.ContainsKey(word))
            {
                DictEntry d = dictionary[word];
                StringBuilder xml = new StringBuilder("<entry><word>" + SecurityElement.Escape(word) + "</word>");
                foreach (string sense in d.senses)
                    xml.Append("<sense>" + SecurityElement.Escape(sense) + "</sense>");
                xml.Append("</entry>");
                content.Add(new { docSource = d.source, docXml = xml.ToString() });
            }
            string body = json.Serialize(new { content = content });
            long ms = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
            return json.Serialize(new { body = body, code = "200", extra = "", status = "ok", success = "true", timestamp = ms.ToString() });
        }
    }
}
