// Stand-in for the studio's AppCenter REST server: records per resource type kept in memory, seeded
// from <seeds>/<type>.json, files served from <seeds>/files, insights posts printed. Every request is
// printed. Run: AppCenter [--port N] [--seeds DIR]; it serves until killed. Port 0 takes a free port.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Web;

public class AppCenterServer : IDisposable
{
    private static readonly JsonSerializerOptions Plain = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
    private readonly string seeds;
    private readonly HttpListener listener = new HttpListener();
    private readonly Dictionary<string, List<JsonObject>> records = new Dictionary<string, List<JsonObject>>();

    public string BaseUrl { get; private set; }

    public AppCenterServer(int port, string seedsDir)
    {
        if (port == 0)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        seeds = seedsDir ?? Path.Combine(AppContext.BaseDirectory, "seeds");
        BaseUrl = "http://127.0.0.1:" + port;
        listener.Prefixes.Add(BaseUrl + "/");
    }

    public static void Main(string[] args)
    {
        int port = 8765;
        string dir = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--port") port = int.Parse(args[i + 1]);
            else if (args[i] == "--seeds") dir = args[i + 1];
        }
        var server = new AppCenterServer(port, dir);
        server.Start();
        Console.WriteLine("AppCenter stand-in on " + server.BaseUrl);
        Thread.Sleep(Timeout.Infinite);
    }

    public void Start()
    {
        foreach (string file in Directory.Exists(seeds) ? Directory.GetFiles(seeds, "*.json") : new string[0])
        {
            var list = JsonNode.Parse(File.ReadAllText(file).Replace("{base}", BaseUrl)).AsArray().Select(n => n.AsObject()).ToList();
            foreach (JsonObject r in list)
                if (r["_id"] == null) r["_id"] = NewId(null);
            records[Path.GetFileNameWithoutExtension(file)] = list;
        }
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        listener.Close();
    }

    public void Dispose()
    {
        Stop();
    }

    private static JsonObject NewId(string id)
    {
        return new JsonObject { ["$id"] = id ?? Guid.NewGuid().ToString("N").Substring(0, 24) };
    }

    private void Serve()
    {
        while (true)
        {
            HttpListenerContext ctx;
            try { ctx = listener.GetContext(); }
            catch (Exception) { return; }
            try { Handle(ctx); }
            catch (Exception e) { Console.WriteLine("appcenter: error " + e.Message); }
            ctx.Response.Close();
        }
    }

    private void Handle(HttpListenerContext ctx)
    {
        HttpListenerRequest req = ctx.Request;
        string body = new StreamReader(req.InputStream).ReadToEnd();
        var fields = new JsonObject();
        if ((req.ContentType ?? "").Contains("urlencoded"))
        {
            NameValueCollection form = HttpUtility.ParseQueryString(body);
            foreach (string key in form.AllKeys)
                if (key != null) fields[key] = form[key];
        }
        string shown = fields.Count > 0 ? " " + fields.ToJsonString(Plain) : body != "" ? " " + body : "";
        Console.WriteLine("appcenter: " + req.HttpMethod + " " + req.Url.PathAndQuery + " authorization=" + req.Headers["Authorization"]
            + " x-public=" + req.Headers["X-Public"] + shown);

        string[] parts = req.Url.AbsolutePath.Split('/').Select(Uri.UnescapeDataString).ToArray();
        if (parts[1] == "files" && parts.Length == 3)
        {
            string path = Path.Combine(seeds, "files", Path.GetFileName(parts[2]));
            if (File.Exists(path)) Answer(ctx, 200, File.ReadAllBytes(path));
            else Answer(ctx, 404, "{}");
            return;
        }
        if (parts[1] == "insights")
        {
            Answer(ctx, 200, "{}");
            return;
        }
        if (parts[1] != "appcenter" || parts.Length < 4)
        {
            Answer(ctx, 404, "{}");
            return;
        }
        if (!records.TryGetValue(parts[2], out List<JsonObject> list))
            records[parts[2]] = list = new List<JsonObject>();
        string id = parts.Length > 4 ? parts[4] : null;
        int at = list.FindIndex(r => r["_id"]?["$id"]?.ToString() == id);
        switch (parts[3])
        {
            case "GET":
                string search = req.QueryString["search"], field = req.QueryString["in"];
                var found = list.Where(r => search == null || field == null || r[field]?.ToString() == search);
                Answer(ctx, 200, new JsonArray(found.Select(r => r.DeepClone()).ToArray()).ToJsonString(Plain));
                return;
            case "POST":
            case "PUT":
                if (parts[3] == "PUT" && id == null) break;
                fields["_id"] = NewId(id);
                if (at >= 0) list[at] = fields;
                else list.Add(fields);
                Answer(ctx, 200, fields.ToJsonString(Plain));
                return;
            case "DELETE":
                if (at < 0) break;
                list.RemoveAt(at);
                Answer(ctx, 200, "{\"success\":true}");
                return;
        }
        Answer(ctx, 404, "{}");
    }

    private static void Answer(HttpListenerContext ctx, int status, string json)
    {
        ctx.Response.ContentType = "application/json";
        Answer(ctx, status, Encoding.UTF8.GetBytes(json));
    }

    private static void Answer(HttpListenerContext ctx, int status, byte[] data)
    {
        ctx.Response.StatusCode = status;
        ctx.Response.OutputStream.Write(data, 0, data.Length);
    }
}
