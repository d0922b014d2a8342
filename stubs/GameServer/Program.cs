// Stand-in for the game server, its server-list hosts and its update host (none can be had): one HTTP server on loopback, port GAME_SERVER_PORT (8090).
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace GameServer
{
    /// <summary>
    /// Routes by path, whatever the host (requests that come through HTTP_PROXY keep the fixed
    /// host names of the game): GET /servers.txt is the server list, GET /res/{format}/version.txt
    /// and /res/{format}/tables.zip are the update host's version file and table package, and
    /// POST /game... is the game server.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            string setting = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
            int port = string.IsNullOrEmpty(setting) ? 8090 : int.Parse(setting);
            // The server reads the tables it ships, never a client's updated copy: its data folder is new each run.
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "gameserver-" + Guid.NewGuid().ToString("N")));
            string game = "http://127.0.0.1:" + port + "/game";
            byte[] servers = Encoding.UTF8.GetBytes("1\tServer 1\t" + game + "\t2\n2\tServer 2\t" + game + "/2\t0\n");
            byte[] package = Package(Path.Combine(AppContext.BaseDirectory, "Resources", "Tables"));
            byte[] version = Encoding.UTF8.GetBytes(VersionFile(package));
            Handlers handlers = new Handlers(new Store());

            WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
            builder.Logging.ClearProviders();
            WebApplication app = builder.Build();
            app.Urls.Clear();
            app.Urls.Add("http://127.0.0.1:" + port);
            app.Run(context => Serve(context, handlers, servers, version, package));
            app.Lifetime.ApplicationStarted.Register(() => Console.WriteLine("GameServer listening on http://127.0.0.1:" + port));
            app.Run();
        }

        static async Task Serve(HttpContext context, Handlers handlers, byte[] servers, byte[] version, byte[] package)
        {
            HttpRequest request = context.Request;
            HttpResponse response = context.Response;
            string path = request.Path.Value ?? string.Empty;
            bool get = HttpMethods.IsGet(request.Method);
            if (get && path == "/servers.txt")
            {
                await Write(response, 200, "text/plain; charset=utf-8", servers);
            }
            else if (get && path.StartsWith("/res/") && path.EndsWith("/version.txt"))
            {
                await Write(response, 200, "text/plain; charset=utf-8", version);
            }
            else if (get && path.StartsWith("/res/") && path.EndsWith("/tables.zip"))
            {
                await Write(response, 200, "application/zip", package);
            }
            else if (HttpMethods.IsPost(request.Method) && path.StartsWith("/game"))
            {
                MemoryStream body = new MemoryStream();
                await request.Body.CopyToAsync(body);
                Reply reply = handlers.Handle(request.Headers["Version"].ToString(), request.Headers["Session"].ToString(), body.ToArray());
                if (reply.Session != null) response.Headers["Session"] = reply.Session;
                await Write(response, reply.Status, reply.Status == 200 ? "application/octet-stream" : "text/plain", reply.Body);
            }
            else
            {
                await Write(response, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
            }
        }

        static async Task Write(HttpResponse response, int status, string type, byte[] body)
        {
            response.StatusCode = status;
            response.ContentType = type;
            response.ContentLength = body.Length;
            await response.Body.WriteAsync(body, 0, body.Length);
        }

        /// <summary>Every table file at the zip's root, with a fixed time so the same tables give the same bytes.</summary>
        static byte[] Package(string folder)
        {
            MemoryStream stream = new MemoryStream();
            using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                foreach (string file in Directory.GetFiles(folder, "*.txt").OrderBy(f => f, StringComparer.Ordinal))
                {
                    ZipArchiveEntry entry = zip.CreateEntry(Path.GetFileName(file));
                    entry.LastWriteTime = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);
                    using (Stream s = entry.Open())
                    {
                        byte[] data = File.ReadAllBytes(file);
                        s.Write(data, 0, data.Length);
                    }
                }
            }
            return stream.ToArray();
        }

        /// <summary>
        /// "key TAB value" lines as ResourceUpdateManager reads them: version (from the package's MD5,
        /// so it changes with the tables), package (beside version.txt), size (zip bytes), md5.
        /// </summary>
        static string VersionFile(byte[] package)
        {
            string md5 = Convert.ToHexString(MD5.HashData(package)).ToLowerInvariant();
            return "version\t" + md5.Substring(0, 8) + "\npackage\ttables.zip\nsize\t" + package.Length + "\nmd5\t" + md5 + "\n";
        }
    }
}
