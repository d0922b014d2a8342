using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Game.Tests {
  // A server on a free loopback port for the tests that talk HTTP.
  static class Loopback {
    public static int FreePort() {
      TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
      probe.Start();
      int port = ((IPEndPoint)probe.LocalEndpoint).Port;
      probe.Stop();
      return port;
    }

    // Answers each request with what handle returns for it (null: 404) until closed.
    public static HttpListener Serve(int port, Func<HttpListenerRequest, byte[]> handle) {
      HttpListener host = new HttpListener();
      host.Prefixes.Add("http://127.0.0.1:" + port + "/");
      host.Start();
      Task.Run(() => {
        while (host.IsListening) {
          HttpListenerContext context;
          try { context = host.GetContext(); } catch (HttpListenerException) { return; } catch (ObjectDisposedException) { return; }
          byte[] body = handle(context.Request);
          context.Response.StatusCode = body == null ? 404 : 200;
          if (body != null) context.Response.OutputStream.Write(body, 0, body.Length);
          context.Response.Close();
        }
      });
      return host;
    }
  }
}
