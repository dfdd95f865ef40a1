// Stand-in for the vendor's platform web service (the SOAP service behind dranevan.zentelix.mfc,
// ".../mfc.asmx"), for tests and tries on this machine only. It is not the vendor's service and
// talks to nothing else: it listens on 127.0.0.1, decodes what the program sends, keeps it in
// memory and in a JSON-lines log, and answers in the SOAP 1.1 document/literal wrapped shape that
// SoapHttpClientProtocol (.NET Framework / Mono) reads.
//
//   dotnet PlatformStandIn.dll [port]          (default 18081)
//   POST /mfc.asmx                             SOAP calls V96 J72X_NEW V50 V30 J85X V20 V55 V84
//   POST /control/balance?company=ID&count=N   sets a company's SMS balance (the only way to set it)
//   GET  /control/balance?company=ID           reads it
//   GET  /control/log                          the JSON lines of the accepted calls so far
//   env PLATFORM_STANDIN_LOG                   log file (default /tmp/platform-standin.jsonl)
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Xml;

static class Program
{
    // Separators as in ForSetting.
    const string Col = "_$%_", SmsCol = "_()_", SmsRd = "_&#_", UpCol = "_*(_", UpRd = "_&$_";
    const string SmsCountKey = "XXXX";   // ForSetting.encryptKey (GenDESCSmsCount / DecodeDESCSmsCount)
    const string V96ReplyKey = "Jl*7";   // SendSms decodes V96's out value with this key
    const string Tns = "http://tempuri.org/", SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

    // Per method: the key the call site passes, the names of the fields joined by Col (in order),
    // and for methods whose last field is a batch, its record/field separators and field names.
    record Method(string Key, string[] Fields, string? RecRd = null, string? RecCol = null, string[]? RecFields = null);

    static readonly string[] Head = { "prefix", "id1", "id2" };
    static string[] H(params string[] rest) => Head.Concat(rest).ToArray();

    static readonly Dictionary<string, Method> Methods = new()
    {
        // SendSms.cs: prefix, "alex", "lee", company
        ["V96"] = new("u%dI", H("company")),
        // SendSms.cs RunSubmitSms: ..., company, batch of records "phone_()_express_()_company_()_card_()_text_&#_"
        ["J72X_NEW"] = new("kL)6", H("company", "records"), SmsRd, SmsCol,
            new[] { "phone", "express_number", "express_company", "card", "text" }),
        // UploadExpressNumberForm.cs: ..., company, batch of records "guid_*(_number_*(_company_&$_"
        ["V50"] = new("e$2T", H("company", "records"), UpRd, UpCol, new[] { "guid", "express_number", "express_company" }),
        // NoticeJxsPrint.cs: ..., company, batch of 7-field records joined by _*(_ and ended by _&$_
        ["V30"] = new("m&8R", H("company", "records"), UpRd, UpCol,
            new[] { "guid", "express_number", "express_company", "jxs_id", "yjd_code", "weight", "sf_mdd_code" }),
        // actionForm.cs (action "1") / ReAction.cs (action "0"); cards joined by _()_ with a trailing one
        ["J85X"] = new("*=xU", H("action", "jxs_id", "type", "pici", "company", "cards", "yxq_flag",
            "end_date", "datezone_flag", "from_month", "to_month")),
        // ModifyForm.cs: prefix, "jordan", "lee", card
        ["V20"] = new("Zq!5", H("card")),
        // ModifyFhd.cs ModifyNet
        ["V55"] = new("p@7w", H("jxs_id", "jxs_pwd", "belong_companyid", "company_name", "phone",
            "allow_kefu_login", "contact", "address", "no_oil_fee_zones", "fh_zones", "sf_people", "pay_zone")),
        // config_login.cs AddUserByParm
        ["V84"] = new("a#3K", H("jxs_id", "jxs_pwd", "company_id", "jxs_name", "jxs_phone", "fixed_1",
            "is_400", "is_jxs", "is_opuser")),
    };

    static readonly object Gate = new();
    static readonly Dictionary<string, long> Balance = new();          // company -> SMS count
    static readonly Dictionary<string, string> CardState = new();      // company \u0001 card -> activated|closed
    static readonly List<string> Kept = new();                         // accepted calls, as JSON lines
    static readonly string LogPath = Environment.GetEnvironmentVariable("PLATFORM_STANDIN_LOG") is { Length: > 0 } p
        ? p : "/tmp/platform-standin.jsonl";
    static readonly JsonSerializerOptions Json = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    static async Task Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 18081;
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        Console.WriteLine($"platform stand-in listening on http://127.0.0.1:{port}/mfc.asmx, log {LogPath}");
        while (true)
        {
            var ctx = await listener.GetContextAsync();
            _ = Task.Run(() =>
            {
                try { Handle(ctx); }
                catch (Exception e) { Console.WriteLine("error: " + e); try { ctx.Response.Abort(); } catch { } }
            });
        }
    }

    static void Handle(HttpListenerContext ctx)
    {
        var req = ctx.Request;
        string path = req.Url!.AbsolutePath.TrimEnd('/').ToLowerInvariant();
        string body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
        if (path == "/control/balance")
        {
            string company = req.QueryString["company"] ?? "";
            if (req.HttpMethod == "POST")
            {
                if (company == "" || !long.TryParse(req.QueryString["count"], out long n) || n < 0)
                { Send(ctx, 400, "text/plain", "need company=<id>&count=<n> (n >= 0)\n"); return; }
                lock (Gate) Balance[company] = n;
                Console.WriteLine($"control: balance of '{company}' set to {n}");
                Send(ctx, 200, "text/plain", $"{n}\n");
            }
            else lock (Gate) Send(ctx, 200, "text/plain", $"{Balance.GetValueOrDefault(company)}\n");
            return;
        }
        if (path == "/control/log")
        {
            lock (Gate) Send(ctx, 200, "application/x-ndjson; charset=utf-8", string.Concat(Kept.Select(l => l + "\n")));
            return;
        }
        if (path != "/mfc.asmx") { Send(ctx, 404, "text/plain", "not found\n"); return; }
        if (req.HttpMethod != "POST") { Send(ctx, 405, "text/plain", "POST SOAP 1.1 requests here\n"); return; }

        XmlElement? call = null;
        try
        {
            var doc = new XmlDocument();
            doc.LoadXml(body);
            var bodyEl = doc.DocumentElement?.GetElementsByTagName("Body", SoapNs).OfType<XmlElement>().FirstOrDefault();
            call = bodyEl?.ChildNodes.OfType<XmlElement>().FirstOrDefault();
        }
        catch (XmlException) { }
        if (call == null) { Fault(ctx, "soap:Client", "The request is not a SOAP 1.1 envelope with a body."); return; }
        string name = call.LocalName;
        if (call.NamespaceURI != Tns || !Methods.TryGetValue(name, out var m))
        {
            Console.WriteLine($"SOAP call to unknown method '{name}' ({call.NamespaceURI}): fault");
            Fault(ctx, "soap:Client", $"Server did not recognize the value of HTTP Header SOAPAction: {req.Headers["SOAPAction"]}.");
            return;
        }
        string? s1 = Child(call, "s1"), s2In = Child(call, "s2");
        bool ok; string? outXml = null;
        lock (Gate) ok = Dispatch(name, m, s1, s2In, out outXml);
        Console.WriteLine($"{DateTime.Now:HH:mm:ss} {name}: {(ok ? "true" : "false")}");
        Send(ctx, 200, "text/xml; charset=utf-8",
            "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNs + "\" " +
            "xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">" +
            $"<soap:Body><{name}Response xmlns=\"{Tns}\"><{name}Result>{(ok ? "true" : "false")}</{name}Result>{outXml}" +
            $"</{name}Response></soap:Body></soap:Envelope>");
    }

    // One call, under Gate. Returns the bool result; outXml is the out/ref element if any.
    static bool Dispatch(string name, Method m, string? s1, string? s2In, out string? outXml)
    {
        outXml = name == "J85X" ? "<s2 />" : null;   // a ref string comes back "" rather than null
        string? plain = null;
        try { if (s1 != null) plain = Decode(m.Key, Convert.FromBase64String(s1.Trim())); }
        catch (Exception) { }
        if (plain == null) { Console.WriteLine($"  {name}: payload missing or not decodable with its key"); return false; }

        // Batch methods keep everything after the fixed fields as the batch, whatever it holds.
        string[] parts = m.RecRd != null ? plain.Split(Col, m.Fields.Length) : plain.Split(Col);
        if (parts.Length < m.Fields.Length)
        { Console.WriteLine($"  {name}: {parts.Length} fields, needs {m.Fields.Length}"); return false; }
        var fields = new Dictionary<string, string>();
        for (int i = 0; i < m.Fields.Length; i++)
            if (m.Fields[i] != "records") fields[m.Fields[i]] = parts[i];
        var entry = new Dictionary<string, object?> { ["time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ["method"] = name, ["fields"] = fields };
        string company = fields.GetValueOrDefault("company") ?? "";

        if (m.RecRd != null)
        {
            var records = new List<Dictionary<string, string>>();
            foreach (string rec in parts[^1].Split(m.RecRd, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = rec.Split(m.RecCol!, m.RecFields!.Length);
                if (f.Length < m.RecFields.Length)
                { Console.WriteLine($"  {name}: a record has {f.Length} fields, needs {m.RecFields.Length}"); return false; }
                records.Add(m.RecFields.Select((n, i) => (n, f[i])).ToDictionary(t => t.n, t => t.Item2));
            }
            if (records.Count == 0) { Console.WriteLine($"  {name}: no record in the batch"); return false; }
            entry["records"] = records;
        }

        switch (name)
        {
            case "V96":
            {
                long count = Balance.GetValueOrDefault(company);
                string reply = SmsCount(count) + Col + company + Col + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                outXml = "<s2>" + Convert.ToBase64String(Encode(V96ReplyKey, reply)) + "</s2>";
                entry["balance"] = count;
                break;
            }
            case "J72X_NEW":
            {
                int n = ((List<Dictionary<string, string>>)entry["records"]!).Count;
                long have = Balance.GetValueOrDefault(company);
                if (have < n) { Console.WriteLine($"  J72X_NEW: '{company}' has {have}, batch of {n}: refused"); return false; }
                Balance[company] = have - n;
                entry["balance_after"] = have - n;
                break;
            }
            case "J85X":
            {
                string action = fields["action"];
                if (action != "1" && action != "0") { Console.WriteLine($"  J85X: action '{action}' is neither 1 nor 0"); return false; }
                string state = action == "1" ? "activated" : "closed";
                var cards = fields["cards"].Split(SmsCol, StringSplitOptions.RemoveEmptyEntries);
                if (cards.Length == 0) { Console.WriteLine("  J85X: no card"); return false; }
                var refused = new List<string>();
                foreach (string card in cards)
                {
                    string k = company + "\u0001" + card;
                    if (CardState.TryGetValue(k, out var st) && st == state) refused.Add(card);
                    else CardState[k] = state;
                }
                outXml = "<s2>" + Esc(string.Concat(refused.Select(c => c + "\n"))) + "</s2>";
                entry["action"] = state;
                entry["cards"] = cards;
                entry["refused"] = refused;
                break;
            }
        }
        string line = JsonSerializer.Serialize(entry, Json);
        Kept.Add(line);
        try { File.AppendAllText(LogPath, line + "\n"); }
        catch (Exception e) { Console.WriteLine($"  cannot append to {LogPath}: {e.Message}"); }
        return true;
    }

    static string? Child(XmlElement e, string local) =>
        e.ChildNodes.OfType<XmlElement>().FirstOrDefault(c => c.LocalName == local)?.InnerText;

    // ForSetting.EncodeString / DecodeByte: DES-CBC, PKCS7, key = IV = UTF-16LE bytes of the 4-char key.
    static DES Des(string key) { var d = DES.Create(); d.Key = Encoding.Unicode.GetBytes(key); return d; }
    static byte[] Encode(string key, string text) =>
        Des(key).EncryptCbc(Encoding.Unicode.GetBytes(text), Encoding.Unicode.GetBytes(key), PaddingMode.PKCS7);
    static string? Decode(string key, byte[] data)
    {
        byte[] p = Des(key).DecryptCbc(data, Encoding.Unicode.GetBytes(key), PaddingMode.PKCS7);
        if (p.Length % 2 != 0) return null;
        return new UnicodeEncoding(false, false, true).GetString(p);   // throws on invalid UTF-16
    }
    // ForSetting.GenDESCSmsCount: base64 of the DES (key/IV "XXXX") of the UTF-16 count.
    static string SmsCount(long n) => Convert.ToBase64String(Encode(SmsCountKey, n.ToString()));

    static string Esc(string s) => s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");

    static void Fault(HttpListenerContext ctx, string code, string text) =>
        Send(ctx, 500, "text/xml; charset=utf-8",
            "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNs + "\" " +
            "xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">" +
            $"<soap:Body><soap:Fault><faultcode>{code}</faultcode><faultstring>{Esc(text)}</faultstring><detail /></soap:Fault>" +
            "</soap:Body></soap:Envelope>");

    static void Send(HttpListenerContext ctx, int status, string type, string text)
    {
        byte[] b = new UTF8Encoding(false).GetBytes(text);
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = type;
        ctx.Response.ContentLength64 = b.Length;
        ctx.Response.OutputStream.Write(b);
        ctx.Response.Close();
    }
}
