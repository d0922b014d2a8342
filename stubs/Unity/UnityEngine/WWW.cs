// Stand-in for the Unity engine's WWW (no engine here): real HTTP through HttpClient, file:// and jar:file://PATH!/inner read from disk, in the background.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Fetches on a background task started by the constructor and listed in Engine.inflight, so
    /// error, bytes and headers read as empty until done is set in finally. Data is POSTed when
    /// given, and request headers that are rejected are retried as content headers. Response header
    /// names are upper-cased, and a failed status sets error to "CODE reason" but keeps the body. A
    /// jar:file address reads from a directory or a zip.
    /// </summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient(new HttpClientHandler { Proxy = new LoopbackDirect() });
        readonly string address;
        byte[] data;
        string failure;
        readonly Dictionary<string, string> headersIn = new Dictionary<string, string>();
        volatile bool done;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, byte[] postData) : this(url, postData, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            address = url;
            Task task = Task.Run(() => Fetch(postData, headers));
            lock (Engine.inflight) Engine.inflight.Add(task);
        }

        public bool isDone { get { return done; } }
        public string error { get { return done ? failure : null; } }
        public byte[] bytes { get { return done && data != null ? data : new byte[0]; } }
        public Dictionary<string, string> responseHeaders { get { return done ? headersIn : new Dictionary<string, string>(); } }
        public string text { get { return new UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF'); } }

        async Task Fetch(byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                if (address.StartsWith("jar:file://")) data = ReadJar(address.Substring("jar:file://".Length));
                else if (address.StartsWith("file://")) data = File.ReadAllBytes(address.StartsWith("file:///") ? new Uri(address).LocalPath : address.Substring("file://".Length));
                else
                {
                    HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, address);
                    if (postData != null)
                    {
                        request.Content = new ByteArrayContent(postData);
                        request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                    }
                    if (headers != null)
                        foreach (KeyValuePair<string, string> h in headers)
                            if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
                            {
                                request.Content.Headers.Remove(h.Key);
                                request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                            }
                    using (HttpResponseMessage response = await client.SendAsync(request))
                    {
                        data = await response.Content.ReadAsByteArrayAsync();
                        foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers.Concat(response.Content.Headers))
                            headersIn[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                        if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e) { failure = e.Message; }
            finally { done = true; }
        }

        static byte[] ReadJar(string rest)
        {
            int bang = rest.IndexOf('!');
            string archive = rest.Substring(0, bang), inner = rest.Substring(bang + 1).TrimStart('/');
            if (Directory.Exists(archive)) return File.ReadAllBytes(Path.Combine(archive, inner));
            using (ZipArchive zip = ZipFile.OpenRead(archive))
            {
                ZipArchiveEntry entry = zip.GetEntry(inner);
                if (entry == null) throw new FileNotFoundException("Not found in " + archive + ": " + inner);
                using (Stream s = entry.Open())
                using (MemoryStream m = new MemoryStream())
                {
                    s.CopyTo(m);
                    return m.ToArray();
                }
            }
        }

        /// <summary>
        /// Does nothing here, so a running request still completes, whereas Unity's WWW aborts an
        /// unfinished download.
        /// </summary>
        public void Dispose() { }

        // The process's proxy (HTTP_PROXY, or HttpClient.DefaultProxy as set later), loopback direct.
        sealed class LoopbackDirect : IWebProxy
        {
            IWebProxy inner { get { return HttpClient.DefaultProxy; } }
            public ICredentials Credentials { get { return inner.Credentials; } set { inner.Credentials = value; } }
            public Uri GetProxy(Uri destination) { return inner.GetProxy(destination); }
            public bool IsBypassed(Uri host) { return host.IsLoopback || inner.IsBypassed(host); }
        }
    }
}
