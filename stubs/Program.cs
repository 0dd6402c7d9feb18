// Stand-in for the servers that ValdeNo talks to and that can't be reached here: the whois
// servers named in GetWhois (port 43), the batch query API that UrlBuilder.BuildUrl addresses, and
// the update and feedback server (both HTTP, port 80). It is not any of the real servers: it
// answers from data/registered.tsv in the words that ValdeNo's parsers read. The hosts file beside
// it points the servers' names at this machine.
using System.Collections.Concurrent;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

string dataDir = Path.Combine(AppContext.BaseDirectory, "data");
var records = File.ReadAllLines(Path.Combine(dataDir, "registered.tsv"))
    .Where(l => l.Length > 0 && !l.StartsWith("#"))
    .Select(l => l.Split('\t'))
    .ToDictionary(f => f[0].ToLowerInvariant(), f => new Dictionary<string, string>
    {
        ["name"] = f[0], ["created"] = f[1], ["expiry"] = f[2], ["registrar"] = f[3],
        ["status"] = f[4], ["ns"] = f[5], ["registrant"] = f[6], ["email"] = f[7],
    });

// The labels each parser reads, as "label=field" joined by '|'.
const string Std = "Domain Name:=name|Domain Status:=status|Creation Date:=created|Registry Expiry Date:=expiry|Sponsoring Registrar:=registrar|Registrant Name:=registrant|Registrant Organization:=registrant|Registrant Email:=email|Name Server:=ns";
const string Cn = "Domain Name:=name|Domain Status:=status|Registration Time:=created|Expiration Time:=expiry|Sponsoring Registrar:=registrar|Registrant:=registrant|Registrant Contact Email:=email|Name Server:=ns";
const string Pw = "Domain Name:=name|Domain Status:=status|Creation Date:=created|Registry Expiry Date:=expiry|Sponsoring Registrar:=registrar|Registrant:=registrant|Registrant Contact Email:=email|Name Server:=ns";
const string Com = "Domain Name:=name|Registrar:=registrar|Creation Date:=created|Expiration Date:=expiry|Domain Status:=status|Registrant Name:=registrant|Registrant Organization:=registrant|Registrant Email:=email|Name Server:=ns";
const string In = "Domain Name:=name|Status:=status|Created On:=created|Expiration Date:=expiry|Sponsoring Registrar:=registrar|Registrant Name:=registrant|Registrant Organization:=registrant|Registrant Email:=email|Name Server:=ns";
const string Biz = "Domain Name:=name|Domain Status:=status|Domain Registration Date:=created|Domain Expiration Date:=expiry|Sponsoring Registrar:=registrar|Registrant Name:=registrant|Registrant Organization:=registrant|Registrant Email:=email|Name Server:=ns";
const string Me = "Domain Name:=name|Domain Status:=status|Domain Create Date:=created|Domain Expiration Date:=expiry|Sponsoring Registrar:=registrar|Registrant Name:=registrant|Registrant:=registrant|Registrant E-mail:=email|Nameservers:=ns";
const string Hk = "Domain Name:=name|Domain Status:=status|Domain Name Commencement Date:=created|Expiry Date:=expiry|Sponsoring Registrar:=registrar|Holder English Name (It should be the same as your legal name on your HKID card or other relevant documents):=registrant|Given Name:=registrant|Registrant Contact Email:=email|Name Server:=ns";
const string Gg = "Domain:=name|Status:=status|Creation Date:=created|Registry Expiry Date:=expiry|Registrar:=registrar|Registrant:=registrant|Registrant Name:=registrant|Registrant Email:=email|Name Server:=ns";
const string Tm = "Domain :=name|Status :=status|Creation Date:=created|Expiry :=expiry|Sponsoring Registrar:=registrar|Owner  :=registrant|Registrant Name:=registrant|Registrant Email:=email|NS 1   :=ns";

// Ending(s) -> the not-registered phrase and the labels of that ending's parser.
var formats = new (string Endings, string NotFound, string Labels)[]
{
    ("cn 中国", "No matching record.", Cn),
    ("com net", "No match for", Com),
    ("cc host press space website pw", "No match for", Pw),
    ("tv name", "No match for ", Std),
    ("top wang ren", "No match for", Std),
    ("hk 香港", "The domain has not been registered.", Hk),
    ("xyz la", "DOMAIN NOT FOUND", Std),
    ("in mobi pro", "NOT FOUND", In),
    ("biz", "Not found:", Biz),
    ("me", "NOT FOUND", Me),
    ("gg", "NOT FOUND", Gg),
    ("tm 商标", "is available for purchase", Tm),
    ("org site ink online love black blue pink red kim green lgbt lotto meet organic shiksha", "NOT FOUND", Std),
    ("club fans loan bid date win", "No Domain exists for", Std),
    ("cm cx", "No Object Found", Std),
    ("link", "is available for registration", Std),
    ("live", "Domain not found", Std),
    ("vip", "does not exist", Std),
};
var byEnding = formats.SelectMany(f => f.Endings.Split(' ').Select(e => (e, f))).ToDictionary(p => p.e, p => p.f);
var idn = new IdnMapping();

string Whois(string query)
{
    string ascii = query.Trim().ToLowerInvariant();
    if (ascii.Length == 0 || ascii.Split('.').Any(l => l.Length == 0 || !l.All(c => c is >= 'a' and <= 'z' or >= '0' and <= '9' or '-')))
        return "Invalid query: " + query.Trim() + "\r\n";
    string name = idn.GetUnicode(ascii);
    if (!byEnding.TryGetValue(name.Substring(name.LastIndexOf('.') + 1), out var format))
        return "No whois server is known for this ending.\r\n";
    if (!records.TryGetValue(name, out var record))
        return format.NotFound + " " + name + "\r\n";
    // Like the .com registry, the Com labels write the name as queried, in upper-case ASCII.
    return string.Concat(format.Labels.Split('|').Select(p => p.Split('=')).Select(p => p[0] + " " + (p[1] == "name" && format.Labels == Com ? ascii.ToUpperInvariant() : record[p[1]]) + "\r\n"));
}

// This single listener answers for every ending in formats from one records file, unlike the real
// registry servers that GetWhois names, each of which holds only its own endings.
var whois = new TcpListener(IPAddress.Any, 43);
whois.Start();
_ = Task.Run(async () =>
{
    while (true)
    {
        TcpClient client = await whois.AcceptTcpClientAsync();
        _ = Task.Run(() =>
        {
            using (client)
            using (var stream = client.GetStream())
            {
                string line = new StreamReader(stream, Encoding.ASCII).ReadLine() ?? "";
                byte[] answer = Encoding.UTF8.GetBytes(Whois(line));
                stream.Write(answer, 0, answer.Length);
            }
        });
    }
});

// MyDictionary.pd of the program: the key that UrlBuilder.XorEncode uses.
const string Key = "wek3x5q9j";
const string Marker1 = "78,6B,77,6F,47", Marker2 = "30,6F,82,7E,47", Marker3 = "30,7E,73,77,6F,47";

string Query(string q)
{
    string plain;
    try
    {
        string xored = Encoding.UTF8.GetString(Convert.FromBase64String(q));
        plain = new string(xored.Select((c, i) => (char)(c ^ Key[i % Key.Length])).ToArray());
    }
    catch (FormatException)
    {
        return "{\"code\":0,\"msg\":\"bad request\",\"lists\":null}";
    }
    int seal = plain.LastIndexOf("1A2s3a", StringComparison.Ordinal);
    string request = seal < 0 ? "" : plain.Substring(0, seal);
    string md5 = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(request))).ToLowerInvariant();
    int at2 = request.IndexOf(Marker2, StringComparison.Ordinal), at3 = request.IndexOf(Marker3, StringComparison.Ordinal);
    if (seal < 0 || plain.Substring(seal + 6) != md5 || !request.StartsWith(Marker1) || at2 < 0 || at3 < at2)
        return "{\"code\":0,\"msg\":\"bad sign\",\"lists\":null}";
    string suffix = request.Substring(at2 + Marker2.Length, at3 - at2 - Marker2.Length);
    var lists = request.Substring(Marker1.Length, at2 - Marker1.Length).Split(',')
        .Select(n => n + "." + suffix)
        .Select(n => "{\"Domain\":\"" + n + "\",\"Status\":" + (records.ContainsKey(n.ToLowerInvariant()) ? 1 : 0) + "}");
    return "{\"code\":1,\"msg\":\"ok\",\"lists\":[" + string.Join(",", lists) + "]}";
}

var feedbackCount = new ConcurrentDictionary<string, int>();
string Feedback(string address, string text)
{
    if (feedbackCount.AddOrUpdate(address + " " + DateTime.Now.ToString("yyyy-MM-dd"), 1, (_, n) => n + 1) > 5)
        return "limit";
    lock (feedbackCount)
        File.AppendAllText(Path.Combine(AppContext.BaseDirectory, "feedback.txt"), DateTime.Now.ToString("s") + " " + address + " " + text + "\n");
    return "success";
}

var http = new HttpListener();
http.Prefixes.Add("http://*:80/");
http.Start();
Console.WriteLine("stand-in listening: whois on 43, http on 80");
while (true)
{
    HttpListenerContext context = await http.GetContextAsync();
    _ = Task.Run(() =>
    {
        string raw = context.Request.RawUrl ?? "/";
        string path = raw.Split('?')[0];
        string query = raw.Contains('?') ? raw.Substring(raw.IndexOf('?') + 1) : "";
        byte[] body;
        if (path.EndsWith("/queryapifast.php") && query.StartsWith("Q="))
            body = Encoding.UTF8.GetBytes(Query(query.Substring(2)));
        else if (path.EndsWith("/update.php"))
            body = File.ReadAllBytes(Path.Combine(dataDir, "version.txt"));
        else if (path.EndsWith("/ValdeNoUpdate.exe"))
            body = File.ReadAllBytes(Path.Combine(dataDir, "update.txt"));
        else if (path.EndsWith("/feedback.php") && query.StartsWith("txt="))
            body = Encoding.UTF8.GetBytes(Feedback(context.Request.RemoteEndPoint.Address.ToString(), Uri.UnescapeDataString(query.Substring(4))));
        else
        {
            context.Response.StatusCode = 404;
            body = Encoding.UTF8.GetBytes("not found");
        }
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
    });
}
