// Stand-in for the game's web server: answers the iPhone build's app_request.php (saved progress,
// GET and POST), app_update.php (online config from settings.json) and images/icon/NAME (a blank
// picture), on http://127.0.0.1:PORT/ only. Written from its one client, src/iphoneInterface.cs.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Web;

namespace GameServer {

    public sealed class Server : IDisposable {
        // The online config's fields, as app_update.php answers them (copied from the settings).
        static readonly string[] UpdateKeys = { "updateVer", "Submit_Cha", "InAdShow", "TuiIcon", "TuiAppId", "TuiRate", "IAd_Show", "IAd_Unit" };
        // The fields of a progress post, kept per appId and phoneId.
        static readonly string[] FormKeys = { "appId", "phoneType", "phoneId", "score", "lStarString", "lScoreString", "Ratio", "PName" };
        static readonly byte[] BlankPng = MakePng(64, 64);

        readonly HttpListener listener = new HttpListener();
        readonly JsonObject settings;
        readonly string dataFile;
        readonly Dictionary<string, Dictionary<string, string>> saved;
        readonly Thread loop;

        public int Port { get; }
        public string Url => "http://127.0.0.1:" + Port + "/";
        /// <summary>When set, one line per request ("GET /path?query -> 200").</summary>
        public TextWriter Log;

        /// <summary>Listens on http://127.0.0.1:port/ at once; settingsFile defaults to the
        /// settings.json beside the assembly; dataFile (optional) keeps the posted progress.</summary>
        public static Server Start(int port, string settingsFile = null, string dataFile = null) {
            return new Server(port, settingsFile, dataFile);
        }

        Server(int port, string settingsFile, string dataFile) {
            Port = port;
            settings = JsonNode.Parse(File.ReadAllText(settingsFile ?? Path.Combine(AppContext.BaseDirectory, "settings.json"))).AsObject();
            this.dataFile = dataFile;
            saved = dataFile != null && File.Exists(dataFile)
                ? JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(dataFile))
                : new Dictionary<string, Dictionary<string, string>>();
            listener.Prefixes.Add(Url);
            listener.Start();
            loop = new Thread(Serve) { IsBackground = true, Name = "GameServer" };
            loop.Start();
        }

        public void Dispose() {
            listener.Close();
            loop.Join();
        }

        void Serve() {
            while (true) {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch (Exception) { return; } // closed
                try { Handle(ctx); } catch (Exception e) { Log?.WriteLine("error: " + e.Message); ctx.Response.Abort(); }
            }
        }

        void Handle(HttpListenerContext ctx) {
            HttpListenerRequest req = ctx.Request;
            string path = req.Url.AbsolutePath, method = req.HttpMethod, type = "application/json";
            byte[] body = null;
            if (path == "/app_request.php" && method == "GET") {
                body = Json(Fetch(HttpUtility.ParseQueryString(req.Url.Query)));
            } else if (path == "/app_request.php" && method == "POST") {
                using (var r = new StreamReader(req.InputStream, Encoding.UTF8))
                    body = Json(Store(HttpUtility.ParseQueryString(r.ReadToEnd())));
            } else if (path == "/app_update.php" && method == "GET") {
                body = Json(Update());
            } else if (path.StartsWith("/images/icon/") && path.Length > "/images/icon/".Length && method == "GET") {
                body = BlankPng;
                type = "image/png";
            }
            HttpListenerResponse res = ctx.Response;
            res.StatusCode = body == null ? 404 : 200;
            if (body == null) {
                body = Encoding.UTF8.GetBytes("not found");
                type = "text/plain";
            }
            res.ContentType = type;
            res.ContentLength64 = body.Length;
            res.OutputStream.Write(body, 0, body.Length);
            res.Close();
            Log?.WriteLine(method + " " + req.Url.PathAndQuery + " -> " + res.StatusCode);
        }

        string IosId => settings["iosid"]?.ToString() ?? "";

        static string Key(NameValueCollection q) => (q["appId"] ?? "") + "|" + (q["phoneId"] ?? "");

        // GET app_request.php: the progress last posted for this appId and phoneId.
        JsonObject Fetch(NameValueCollection q) {
            Dictionary<string, string> rec;
            lock (saved) saved.TryGetValue(Key(q), out rec);
            if (rec == null)
                return new JsonObject { ["state"] = "error", ["error_type"] = 2, ["iosid"] = IosId };
            return new JsonObject {
                ["state"] = "success", ["type"] = 2, ["score"] = rec["score"],
                ["LevelScoreString"] = rec["lScoreString"], ["LevelStarString"] = rec["lStarString"], ["iosid"] = IosId
            };
        }

        // POST app_request.php: keeps the form, in memory and in the data file if any.
        JsonObject Store(NameValueCollection form) {
            var rec = new Dictionary<string, string>();
            foreach (string k in FormKeys) rec[k] = form[k] ?? "";
            lock (saved) {
                saved[Key(form)] = rec;
                if (dataFile != null) File.WriteAllText(dataFile, JsonSerializer.Serialize(saved));
            }
            return new JsonObject { ["state"] = "success", ["type"] = 2, ["iosid"] = IosId };
        }

        // GET app_update.php: the online config from the settings file.
        JsonObject Update() {
            var o = new JsonObject { ["state"] = "success", ["type"] = 1 };
            foreach (string k in UpdateKeys)
                if (settings[k] != null) o[k] = settings[k].DeepClone();
            return o;
        }

        static byte[] Json(JsonObject o) => Encoding.UTF8.GetBytes(o.ToJsonString());

        // A white RGBA PNG of w x h pixels.
        static byte[] MakePng(int w, int h) {
            int row = w * 4 + 1; // filter byte 0, then the pixels
            var raw = new byte[row * h];
            for (int i = 0; i < raw.Length; i++) raw[i] = (byte)(i % row == 0 ? 0 : 255);
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw, 0, raw.Length);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var ihdr = new byte[13];
            BigEndian(ihdr, 0, w);
            BigEndian(ihdr, 4, h);
            ihdr[8] = 8; // bit depth
            ihdr[9] = 6; // RGBA
            Chunk(png, "IHDR", ihdr);
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream s, string type, byte[] data) {
            var b = new byte[data.Length + 12];
            BigEndian(b, 0, data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, b, 4);
            data.CopyTo(b, 8);
            uint c = 0xFFFFFFFF; // CRC-32 of type and data
            for (int i = 4; i < b.Length - 4; i++) {
                c ^= b[i];
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? (c >> 1) ^ 0xEDB88320 : c >> 1;
            }
            BigEndian(b, b.Length - 4, (int)~c);
            s.Write(b, 0, b.Length);
        }

        static void BigEndian(byte[] b, int at, int v) {
            b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
        }
    }

    static class Program {
        // dotnet run --project stubs/GameServer -- PORT [--settings FILE] [--data FILE]; runs until killed.
        static int Main(string[] args) {
            string settingsFile = null, dataFile = null;
            int port = 0;
            bool ok = args.Length % 2 == 1 && int.TryParse(args[0], out port);
            for (int i = 1; ok && i < args.Length; i += 2) {
                if (args[i] == "--settings") settingsFile = args[i + 1];
                else if (args[i] == "--data") dataFile = args[i + 1];
                else ok = false;
            }
            if (!ok) {
                Console.Error.WriteLine("usage: GameServer PORT [--settings FILE] [--data FILE]");
                return 2;
            }
            Server server = Server.Start(port, settingsFile, dataFile);
            server.Log = Console.Out;
            Console.WriteLine("game server on " + server.Url);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
