// Stand-in for the feed host rallavex.example (its RSS feed and audio files, served from a data
// folder) and for the Twitter API endpoints oauth2/token and 1.1/statuses/user_timeline.json.
// Bound to 127.0.0.1 through a TcpListener with a small HTTP/1.1 request reader, so it answers
// requests in absolute form (as a proxy receives them through http_proxy) and in origin form.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace WebStub;

public sealed class Server : IDisposable
{
    TcpListener listener;
    readonly ConcurrentDictionary<string, bool> tokens = new();

    public Server(string dataDir) => DataDir = dataDir;

    /// <summary>Folder the files are served from; may be swapped between requests.</summary>
    public string DataDir { get; set; }
    public int Port { get; private set; }
    /// <summary>"METHOD path?query" of each request received, in order.</summary>
    public ConcurrentQueue<string> Requests { get; } = new();

    public void Start(int port = 0)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        _ = Accept(listener);
    }

    public void Stop() { listener?.Stop(); listener = null; }
    public void Dispose() => Stop();

    async Task Accept(TcpListener l)
    {
        try { while (true) { var c = await l.AcceptTcpClientAsync(); _ = Task.Run(() => Handle(c)); } }
        catch (Exception) { } // stopped
    }

    void Handle(TcpClient client)
    {
        using (client)
            try
            {
                var net = client.GetStream();
                net.ReadTimeout = 10000;
                var s = new BufferedStream(net);
                var head = new StringBuilder();
                for (int b; !head.ToString().EndsWith("\r\n\r\n") && (b = s.ReadByte()) >= 0;) head.Append((char)b);
                var lines = head.ToString().Split("\r\n");
                var start = lines[0].Split(' ');
                if (start.Length < 3) return;
                var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var l in lines.Skip(1).Where(l => l.Contains(':'))) headers[l[..l.IndexOf(':')].Trim()] = l[(l.IndexOf(':') + 1)..].Trim();
                if (headers.GetValueOrDefault("Expect", "").Equals("100-continue", StringComparison.OrdinalIgnoreCase)) net.Write("HTTP/1.1 100 Continue\r\n\r\n"u8);
                // Bodies are read by Content-Length alone, so a chunked request body, which
                // HTTP/1.1 servers must accept, is not decoded.
                var body = new byte[int.Parse(headers.GetValueOrDefault("Content-Length", "0"))];
                s.ReadExactly(body);
                string method = start[0], target = start[1].StartsWith('/') ? start[1] : new Uri(start[1]).PathAndQuery;
                Requests.Enqueue(method + " " + target);
                var (status, type, data) = Answer(method, target, headers.GetValueOrDefault("Authorization", ""), Encoding.UTF8.GetString(body));
                var reason = status switch { 200 => "OK", 401 => "Unauthorized", 403 => "Forbidden", 404 => "Not Found", _ => "Method Not Allowed" };
                // Every response closes the connection, so none is kept alive for a further
                // request as HTTP/1.1 allows by default.
                net.Write(Encoding.ASCII.GetBytes($"HTTP/1.1 {status} {reason}\r\nContent-Type: {type}\r\nContent-Length: {data.Length}\r\nConnection: close\r\n\r\n"));
                if (method != "HEAD") net.Write(data);
            }
            catch (Exception) { } // client gone or bad request: drop the connection
    }

    (int, string, byte[]) Answer(string method, string target, string auth, string body)
    {
        int q = target.IndexOf('?');
        string path = Uri.UnescapeDataString(q < 0 ? target : target[..q]), query = q < 0 ? "" : target[(q + 1)..];
        if (path == "/oauth2/token")
        {
            // Accepts any nonempty key and secret, where the real endpoint checks them against a
            // registered app; each success issues a fresh random token.
            if (method != "POST" || !auth.StartsWith("Basic ") || !IsKeyAndSecret(auth[6..]) || Param(body, "grant_type") != "client_credentials")
                return Json(403, new JsonObject { ["errors"] = "client credentials needed" });
            var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(20));
            tokens[token] = true;
            return Json(200, new JsonObject { ["token_type"] = "bearer", ["access_token"] = token });
        }
        if (path == "/1.1/statuses/user_timeline.json")
        {
            if (!auth.StartsWith("Bearer ") || !tokens.ContainsKey(auth[7..])) return Json(401, new JsonObject { ["errors"] = "bearer token needed" });
            var file = Path.Combine(DataDir, "twitter", "statuses.json");
            var all = File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)).AsArray() : new JsonArray();
            var name = Param(query, "screen_name");
            // Of the query only screen_name is read: count, since_id and the other paging
            // parameters of the real API are ignored, and every matching status in the file comes
            // back in file order.
            return Json(200, new JsonArray(all.Where(t => string.Equals((string)t["user"]?["screen_name"], name, StringComparison.OrdinalIgnoreCase)).Select(t => t.DeepClone()).ToArray()));
        }
        if (method != "GET" && method != "HEAD") return (405, "text/plain", []);
        string root = Path.GetFullPath(DataDir).TrimEnd('/') + "/", full = Path.GetFullPath(root + path.TrimStart('/'));
        if (Directory.Exists(full)) full = Path.Combine(full, "index.xml");
        if (!full.StartsWith(root) || !File.Exists(full)) return (404, "text/plain", "not found"u8.ToArray());
        var ext = Path.GetExtension(full).ToLowerInvariant();
        return (200, ext == ".xml" ? "application/rss+xml" : ext == ".mp3" ? "audio/mpeg" : ext == ".json" ? "application/json" : "application/octet-stream", File.ReadAllBytes(full));
    }

    static (int, string, byte[]) Json(int status, JsonNode node) => (status, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(node.ToJsonString()));

    static string Param(string query, string name) =>
        query.Split('&').Select(p => p.Split('=', 2)).Where(p => p.Length == 2 && p[0] == name).Select(p => Uri.UnescapeDataString(p[1].Replace('+', ' '))).FirstOrDefault();

    static bool IsKeyAndSecret(string basic)
    {
        try { var kv = Encoding.UTF8.GetString(Convert.FromBase64String(basic)).Split(':', 2); return kv.Length == 2 && kv[0] != "" && kv[1] != ""; }
        catch (FormatException) { return false; }
    }
}
