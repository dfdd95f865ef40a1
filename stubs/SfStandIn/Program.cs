// Stand-in for SF Express's web service (the SOAP service behind dranevan.sfwb.CommonServiceService,
// operation sfexpressService(arg0) carrying an XML <Request> as text), for tests and tries on this
// machine only. It is not SF's service and talks to nothing else: it listens on 127.0.0.1, takes
// OrderService requests (checks the monthly account in <Head>, gives each new orderid a new waybill
// number and remembers it) and answers RouteService for the numbers it gave out, with route entries
// built from the order it took and the time passed since. Replies have the <Response> shape that
// getExpressFromSf.cs and SfRoute.cs parse.
//
//   dotnet SfStandIn.dll [port]                 (default 18082)
//   POST /bsp-oisp/ws/expressService            SOAP 1.1 sfexpressService(arg0) -> return
//   GET  /control/log                            the orders taken so far, as JSON lines
//   env SF_STANDIN_ACCOUNTS                      monthly accounts "code,checkword;code,checkword"
//                                                (default "7550000001,sfcheck01")
//   env SF_STANDIN_DATA                          file of the orders taken, read back at start
//                                                (default /tmp/sf-standin.jsonl)
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Xml;
using System.Xml.Linq;

static class Program
{
    const string Tns = "http://service.expressservice.integration.sf.com/", SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
    const string ServicePath = "/bsp-oisp/ws/expressService";

    // What getExpressFromSf always puts in an Order (the values come from companyinfo and the sale).
    static readonly string[] Required = { "orderid", "j_company", "j_contact", "j_tel", "j_address",
        "d_contact", "d_tel", "d_address", "custid" };

    // City codes (SF uses the telephone area code of the city) and each province's capital.
    static readonly Dictionary<string, string> CityCode = new()
    {
        ["北京"] = "010", ["上海"] = "021", ["天津"] = "022", ["重庆"] = "023", ["广州"] = "020", ["深圳"] = "755",
        ["东莞"] = "769", ["佛山"] = "757", ["杭州"] = "571", ["宁波"] = "574", ["南京"] = "025", ["苏州"] = "512",
        ["无锡"] = "510", ["武汉"] = "027", ["成都"] = "028", ["西安"] = "029", ["沈阳"] = "024", ["大连"] = "411",
        ["长沙"] = "731", ["郑州"] = "371", ["济南"] = "531", ["青岛"] = "532", ["福州"] = "591", ["厦门"] = "592",
        ["合肥"] = "551", ["南昌"] = "791", ["昆明"] = "871", ["贵阳"] = "851", ["南宁"] = "771", ["海口"] = "898",
        ["石家庄"] = "311", ["太原"] = "351", ["呼和浩特"] = "471", ["长春"] = "431", ["哈尔滨"] = "451",
        ["兰州"] = "931", ["西宁"] = "971", ["银川"] = "951", ["乌鲁木齐"] = "991", ["拉萨"] = "891",
    };
    static readonly Dictionary<string, string> Capital = new()
    {
        ["北京"] = "北京", ["上海"] = "上海", ["天津"] = "天津", ["重庆"] = "重庆", ["广东"] = "广州", ["浙江"] = "杭州",
        ["江苏"] = "南京", ["湖北"] = "武汉", ["四川"] = "成都", ["陕西"] = "西安", ["辽宁"] = "沈阳", ["湖南"] = "长沙",
        ["河南"] = "郑州", ["山东"] = "济南", ["福建"] = "福州", ["安徽"] = "合肥", ["江西"] = "南昌", ["云南"] = "昆明",
        ["贵州"] = "贵阳", ["广西"] = "南宁", ["海南"] = "海口", ["河北"] = "石家庄", ["山西"] = "太原", ["内蒙古"] = "呼和浩特",
        ["吉林"] = "长春", ["黑龙江"] = "哈尔滨", ["甘肃"] = "兰州", ["青海"] = "西宁", ["宁夏"] = "银川", ["新疆"] = "乌鲁木齐",
        ["西藏"] = "拉萨",
    };

    // Route steps after the order is taken: hours later, opcode, remark ({0} sender city, {1} recipient city).
    static readonly (double Hours, string Opcode, bool AtDest, string Remark)[] Steps =
    {
        (0, "50", false, "顺丰速运 已收取快件"),
        (2, "30", false, "快件在【{0}】已装车，准备发往【{1}】"),
        (10, "31", true, "快件到达【{1}】"),
        (14, "44", true, "正在派送途中，请您准备签收"),
        (16, "80", true, "已签收，感谢使用顺丰，期待再次为您服务"),
    };

    record Order(string Time, string Account, string OrderId, string MailNo, string DestCode, string OriginCode,
        string FilterResult, string JCity, string DCity, string DContact, string DAddress);

    static readonly object Gate = new();
    static readonly Dictionary<string, Order> ByOrderId = new();   // account \u0001 orderid -> order
    static readonly Dictionary<string, Order> ByMailNo = new();
    static readonly List<string> Kept = new();
    /// <summary>
    /// Waybill numbers count up from this fixed value, or after a restart from the highest number
    /// read back from DataPath, so they are consecutive here. SF's service issues its own numbers.
    /// </summary>
    static long lastNumber = 444000000000;
    static readonly Dictionary<string, string> Accounts = new();
    static readonly string DataPath = Environment.GetEnvironmentVariable("SF_STANDIN_DATA") is { Length: > 0 } p
        ? p : "/tmp/sf-standin.jsonl";
    static readonly JsonSerializerOptions Json = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    static async Task Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 18082;
        string accounts = Environment.GetEnvironmentVariable("SF_STANDIN_ACCOUNTS") is { Length: > 0 } a ? a : "7550000001,sfcheck01";
        foreach (string acc in accounts.Split(';', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] f = acc.Split(',', 2);
            Accounts[f[0].Trim()] = f.Length > 1 ? f[1].Trim() : "";
        }
        if (File.Exists(DataPath))
            foreach (string line in File.ReadAllLines(DataPath).Where(l => l.Trim() != ""))
                Remember(JsonSerializer.Deserialize<Order>(line)!, line);
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        Console.WriteLine($"SF stand-in listening on http://127.0.0.1:{port}{ServicePath}, {ByMailNo.Count} orders from {DataPath}, " +
            $"accounts: {string.Join(" ", Accounts.Keys)}");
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

    static void Remember(Order o, string line)
    {
        ByOrderId[o.Account + "\u0001" + o.OrderId] = o;
        ByMailNo[o.MailNo] = o;
        lastNumber = Math.Max(lastNumber, long.Parse(o.MailNo));
        Kept.Add(line);
    }

    static void Handle(HttpListenerContext ctx)
    {
        var req = ctx.Request;
        string path = req.Url!.AbsolutePath.TrimEnd('/');
        string body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
        if (path == "/control/log")
        {
            lock (Gate) Send(ctx, 200, "application/x-ndjson; charset=utf-8", string.Concat(Kept.Select(l => l + "\n")));
            return;
        }
        if (path != ServicePath) { Send(ctx, 404, "text/plain", "not found\n"); return; }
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
        if (call.LocalName != "sfexpressService" || call.NamespaceURI != Tns)
        { Fault(ctx, "soap:Client", $"Cannot find dispatch method for {{{call.NamespaceURI}}}{call.LocalName}"); return; }
        // arg0 is unqualified (no namespace).
        var arg0 = call.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == "arg0" && e.NamespaceURI == "");
        string ret;
        lock (Gate) ret = Answer(arg0?.InnerText ?? "");
        Send(ctx, 200, "text/xml; charset=utf-8",
            $"<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"{SoapNs}\"><soap:Body>" +
            $"<ns2:sfexpressServiceResponse xmlns:ns2=\"{Tns}\"><return>{Esc(ret)}</return></ns2:sfexpressServiceResponse>" +
            "</soap:Body></soap:Envelope>");
    }

    // One request, under Gate: the <Response> text.
    static string Answer(string request)
    {
        XElement r;
        try { r = XElement.Parse(request); }
        catch (XmlException e) { return Error("", "1003", "请求报文不是有效的XML：" + e.Message); }
        string service = (string?)r.Attribute("service") ?? "";
        if (r.Name != "Request" || (service != "OrderService" && service != "RouteService"))
            return Error(service, "1004", $"不支持的服务：{service}");

        string[] head = ((string?)r.Element("Head") ?? "").Split(',', 2);
        string account = head[0].Trim();
        if (head.Length < 2 || !Accounts.TryGetValue(account, out var checkword) || checkword != head[1].Trim())
        {
            Console.WriteLine($"{DateTime.Now:HH:mm:ss} {service}: unknown monthly account '{account}' or wrong checkword");
            return Error(service, "1001", "月结账号或校验码错误");
        }
        var bodyEl = r.Element("Body");
        return service == "OrderService" ? TakeOrder(account, bodyEl?.Element("Order")) : Routes(account, bodyEl?.Element("RouteRequest"));
    }

    static string TakeOrder(string account, XElement? o)
    {
        if (o == null) return Error("OrderService", "1002", "缺少必填项：Order");
        var missing = Required.Where(n => string.IsNullOrWhiteSpace((string?)o.Attribute(n))).ToList();
        if (string.IsNullOrWhiteSpace((string?)o.Element("Cargo")?.Attribute("name"))) missing.Add("Cargo name");
        if (missing.Count > 0)
        {
            Console.WriteLine($"{DateTime.Now:HH:mm:ss} OrderService: missing {string.Join(", ", missing)}");
            return Error("OrderService", "1002", "缺少必填项：" + string.Join("，", missing));
        }
        string orderid = (string)o.Attribute("orderid")!;
        if (!ByOrderId.TryGetValue(account + "\u0001" + orderid, out var order))
        {
            string jCity = Town((string?)o.Attribute("j_province"), (string?)o.Attribute("j_city"));
            string dCity = Town((string?)o.Attribute("d_province"), (string?)o.Attribute("d_city"));
            // In this stub, destcode and filter_result come only from matching the address against
            // the small CityCode and Capital tables. A city and province found in neither give an
            // empty destcode and filter_result 1. SF's service screens addresses with its own
            // data.
            string destcode = dCity == "" ? "" : CityCode[dCity];
            order = new Order(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), account, orderid, (++lastNumber).ToString(),
                destcode, jCity == "" ? "" : CityCode[jCity],
                destcode == "" ? "1" : "2",   // 1: the address needs a person to confirm it, 2: deliverable
                jCity, dCity, (string)o.Attribute("d_contact")!, (string)o.Attribute("d_address")!);
            string line = JsonSerializer.Serialize(order, Json);
            Remember(order, line);
            try { File.AppendAllText(DataPath, line + "\n"); }
            catch (Exception e) { Console.WriteLine($"  cannot append to {DataPath}: {e.Message}"); }
            Console.WriteLine($"{DateTime.Now:HH:mm:ss} OrderService: {orderid} -> {order.MailNo} filter_result {order.FilterResult}");
        }
        else Console.WriteLine($"{DateTime.Now:HH:mm:ss} OrderService: {orderid} again -> {order.MailNo}");
        return Ok("OrderService", new XElement("OrderResponse", new XAttribute("orderid", orderid), new XAttribute("mailno", order.MailNo),
            new XAttribute("origincode", order.OriginCode), new XAttribute("destcode", order.DestCode),
            new XAttribute("filter_result", order.FilterResult)));
    }

    static string Routes(string account, XElement? q)
    {
        string number = ((string?)q?.Attribute("tracking_number") ?? "").Trim();
        if (number == "") return Error("RouteService", "1002", "缺少必填项：tracking_number");
        string type = (string?)q!.Attribute("tracking_type") ?? "1";
        // tracking_type 1: by waybill number, 2: by orderid.
        Order? o = type == "2" ? ByOrderId.GetValueOrDefault(account + "\u0001" + number) : ByMailNo.GetValueOrDefault(number);
        if (o == null || o.Account != account)
        {
            Console.WriteLine($"{DateTime.Now:HH:mm:ss} RouteService: {number}: no such waybill of {account}");
            return Ok("RouteService", null);
        }
        // Routes are made up at each query from the stored order time plus the fixed hours in
        // Steps, not from real scans. For example, an order taken at 09:00 and queried at 19:30
        // passes the 0, 2 and 10 hour steps and gets three entries.
        DateTime taken = DateTime.Parse(o.Time), now = DateTime.Now;
        var resp = new XElement("RouteResponse", new XAttribute("mailno", o.MailNo), new XAttribute("orderid", o.OrderId));
        foreach (var s in Steps.Where(s => taken.AddHours(s.Hours) <= now))
            resp.Add(new XElement("Route", new XAttribute("accept_time", taken.AddHours(s.Hours).ToString("yyyy-MM-dd HH:mm:ss")),
                new XAttribute("accept_address", s.AtDest ? o.DCity : o.JCity),
                new XAttribute("remark", string.Format(s.Remark, o.JCity, o.DCity)), new XAttribute("opcode", s.Opcode)));
        Console.WriteLine($"{DateTime.Now:HH:mm:ss} RouteService: {o.MailNo}: {resp.Elements().Count()} route entries");
        return Ok("RouteService", resp);
    }

    // The known city named by city or, failing that, the capital of province; "" if neither is known.
    static string Town(string? province, string? city)
    {
        string? c = CityCode.Keys.FirstOrDefault(k => (city ?? "").Trim().StartsWith(k));
        if (c == null)
        {
            string? pr = Capital.Keys.FirstOrDefault(k => (province ?? "").Trim().StartsWith(k));
            c = pr == null ? null : Capital[pr];
        }
        return c ?? "";
    }

    static string Ok(string service, XElement? body) =>
        new XElement("Response", new XAttribute("service", service), new XElement("Head", "OK"),
            body == null ? new XElement("Body", "") : new XElement("Body", body)).ToString(SaveOptions.DisableFormatting);

    static string Error(string service, string code, string text) =>
        new XElement("Response", new XAttribute("service", service), new XElement("Head", "ERR"),
            new XElement("ERROR", new XAttribute("code", code), text)).ToString(SaveOptions.DisableFormatting);

    static string Esc(string s) => s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");

    static void Fault(HttpListenerContext ctx, string code, string text) =>
        Send(ctx, 500, "text/xml; charset=utf-8",
            $"<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"{SoapNs}\"><soap:Body><soap:Fault>" +
            $"<faultcode>{code}</faultcode><faultstring>{Esc(text)}</faultstring></soap:Fault></soap:Body></soap:Envelope>");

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
