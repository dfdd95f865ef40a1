// Stand-in for JD's open platform (the JSON "routerjson" API that dranevan.JdRecin calls), for
// tests and tries on this machine only. It is not JD's service and talks to nothing else: it
// listens on 127.0.0.1, checks each call's signature, keeps each coupon's state in memory and
// answers in the reply shapes the program reads (JdReplies.cs).
//
//   dotnet JdStandIn.dll [port]          (default 18083)
//   POST /routerjson                     form fields app_key, access_token, timestamp, v, method,
//                                        360buy_param_json, sign
//   GET  /control/log                    JSON lines of the calls so far (method, params, reply)
//   env JD_STANDIN_KEYS                  the apps it knows: "app_key:app_secret[,app_key:app_secret...]"
//   env JD_STANDIN_LOG                   log file (default /tmp/jd-standin.jsonl)
//
// Signature: sign = upper-hex MD5(app_secret + name1 value1 name2 value2 ... + app_secret), the
// names sorted, sign itself left out. An unknown app_key, a wrong sign or an unknown method gets
// {"error_response":{"code":...,"zh_desc":...}}.
//
// Coupon states per app_key and card:  (none) -getcoupon-> sent -appoint-> appointed
//   -deliverycoupon-> shipped -rollback-> rolledback -deliverycoupon-> shipped ...
//   invalid: any state but voided -> voided.
// A call out of order is refused: code "1" and success false, with the current state in the message.
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

static class Program
{
    // Per method: the field that names the card, the result's key, its message/code key names,
    // the states it may start from (null: only an unknown card) and the state it leaves.
    record Method(string CardField, string ResultKey, string MsgKey, string CodeKey, string[]? From, string To);

    static readonly Dictionary<string, Method> Methods = new()
    {
        ["jingdong.virtual.crabCoupon.getcoupon"] = new("cardNum", "getCoupon_result", "rtnMsg", "rtnCode", null, "sent"),
        ["jingdong.virtual.crabCoupon.appoint"] = new("yuyuehao", "appointCoupon_result", "rtn_msg", "rtn_code", new[] { "sent" }, "appointed"),
        ["jingdong.virtual.crabCoupon.deliverycoupon"] = new("yuyuehao", "deliveryCoupon_result", "rtnMsg", "rtnCode",
            new[] { "appointed", "rolledback" }, "shipped"),
        ["jingdong.virtual.crabCoupon.rollback"] = new("unDriverContractCode", "rollbackCoupon_result", "rtnMsg", "rtnCode",
            new[] { "shipped" }, "rolledback"),
        ["jingdong.virtual.crabCoupon.invalid"] = new("unDriverContractCode", "invalidCoupon_result", "rtn_msg", "rtn_code",
            new[] { "sent", "appointed", "shipped", "rolledback" }, "voided"),
    };

    static readonly object Gate = new();
    static readonly Dictionary<string, string> Secrets = new();
    static readonly Dictionary<string, string> State = new();   // app_key \u0001 card -> state
    static readonly List<string> Kept = new();
    static readonly string LogPath = Environment.GetEnvironmentVariable("JD_STANDIN_LOG") is { Length: > 0 } p
        ? p : "/tmp/jd-standin.jsonl";
    static readonly JsonSerializerOptions Json = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    static async Task Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 18083;
        foreach (string pair in (Environment.GetEnvironmentVariable("JD_STANDIN_KEYS") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            int i = pair.IndexOf(':');
            if (i > 0) Secrets[pair[..i]] = pair[(i + 1)..];
        }
        if (Secrets.Count == 0) { Console.Error.WriteLine("JD_STANDIN_KEYS names no app_key:app_secret pair"); Environment.Exit(2); }
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        Console.WriteLine($"JD stand-in listening on http://127.0.0.1:{port}/routerjson, apps {string.Join(",", Secrets.Keys)}, log {LogPath}");
        while (true)
        {
            var ctx = await listener.GetContextAsync();
            _ = Task.Run(() =>
            {
                try { Handle(ctx); }
                catch (Exception e) { Console.WriteLine(e); try { ctx.Response.Abort(); } catch { } }
            });
        }
    }

    static void Handle(HttpListenerContext ctx)
    {
        var req = ctx.Request;
        string path = req.Url!.AbsolutePath.TrimEnd('/').ToLowerInvariant();
        if (path == "/control/log")
        {
            lock (Gate) Send(ctx, 200, "application/x-ndjson; charset=utf-8", string.Concat(Kept.Select(l => l + "\n")));
            return;
        }
        if (path != "/routerjson") { Send(ctx, 404, "text/plain", "not found\n"); return; }

        // Fields from the query string and from a form-encoded body.
        var f = new Dictionary<string, string>(StringComparer.Ordinal);
        void Parse(string s)
        {
            foreach (string part in s.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int i = part.IndexOf('=');
                string k = WebUtility.UrlDecode(i < 0 ? part : part[..i]);
                f[k] = i < 0 ? "" : WebUtility.UrlDecode(part[(i + 1)..]);
            }
        }
        Parse(req.Url.Query);
        Parse(new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd());

        string method = f.GetValueOrDefault("method", ""), appKey = f.GetValueOrDefault("app_key", "");
        string? reply;
        lock (Gate)
        {
            if (!Secrets.TryGetValue(appKey, out string? secret))
                reply = Error("14", "无效的app_key", "Invalid app_key");
            else if (!string.Equals(Sign(f, secret), f.GetValueOrDefault("sign", ""), StringComparison.Ordinal))
                reply = Error("19", "无效签名", "Invalid signature");
            else if (!Methods.TryGetValue(method, out var m))
                reply = Error("22", "无效的方法名", "Invalid method");
            else
                reply = Call(method, m, appKey, f.GetValueOrDefault("360buy_param_json", ""));
            var line = new JsonObject
            {
                ["method"] = method, ["app_key"] = appKey,
                ["params"] = TryParse(f.GetValueOrDefault("360buy_param_json", "")),
                ["reply"] = JsonNode.Parse(reply),
            };
            string l = line.ToJsonString(Json);
            Kept.Add(l);
            File.AppendAllText(LogPath, l + "\n");
            Console.WriteLine(l);
        }
        Send(ctx, 200, "application/json; charset=utf-8", reply);
    }

    static string Call(string method, Method m, string appKey, string paramJson)
    {
        string card = (TryParse(paramJson) as JsonObject)?[m.CardField]?.GetValue<string>() ?? "";
        string key = appKey + "\u0001" + card;
        string? now = State.GetValueOrDefault(key);
        bool ok = card != "" && (m.From == null ? now == null : now != null && m.From.Contains(now));
        string msg;
        if (ok)
        {
            State[key] = m.To;
            msg = $"成功，卡券 {card} 现为 {m.To}";
        }
        else
            msg = card == "" ? $"缺少 {m.CardField}" : $"卡券 {card} 当前状态 {now ?? "未发给京东"}，不能 {method}";
        var result = new JsonObject
        {
            [m.MsgKey] = msg,
            ["success"] = ok,
            [m.CodeKey] = ok ? "0" : "STATE_ERROR",
        };
        var inner = new JsonObject { ["code"] = ok ? "0" : "1", [m.ResultKey] = result };
        return new JsonObject { [method.Replace('.', '_') + "_responce"] = inner }.ToJsonString(Json);
    }

    static string Sign(Dictionary<string, string> f, string secret)
    {
        var sb = new StringBuilder(secret);
        foreach (var kv in f.Where(kv => kv.Key != "sign").OrderBy(kv => kv.Key, StringComparer.Ordinal))
            sb.Append(kv.Key).Append(kv.Value);
        sb.Append(secret);
        return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(sb.ToString())));
    }

    static string Error(string code, string zh, string en) =>
        new JsonObject { ["error_response"] = new JsonObject { ["code"] = code, ["zh_desc"] = zh, ["en_desc"] = en } }.ToJsonString(Json);

    static JsonNode? TryParse(string s)
    {
        try { return JsonNode.Parse(s); } catch (JsonException) { return s; }
    }

    static void Send(HttpListenerContext ctx, int status, string type, string text)
    {
        byte[] data = Encoding.UTF8.GetBytes(text);
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = type;
        ctx.Response.ContentLength64 = data.Length;
        ctx.Response.OutputStream.Write(data);
        ctx.Response.Close();
    }
}
