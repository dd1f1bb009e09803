// Stands in for the Unity engine: WWW (HTTP on a background thread, file and jar:file reads at once) and WWWForm.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        internal static int pending;    // HTTP requests not yet done
        volatile bool done;
        byte[] data = new byte[0];
        string failure;
        Texture2D tex;

        public WWW(string url) : this(url, (byte[])null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                Interlocked.Increment(ref pending);
                Task.Run(() => Fetch(postData, headers));
            }
            else Read();
        }

        public string url { get; private set; }
        public bool isDone { get { return done; } }
        /// <summary>
        /// Progress in this stub is only 0 until the request or file read finishes and 1 after it,
        /// unlike Unity, which reports fractional download progress.
        /// </summary>
        public float progress { get { return done ? 1 : 0; } }
        public string error { get { return done ? failure : null; } }
        public byte[] bytes { get { return done ? data : new byte[0]; } }
        public int bytesDownloaded { get { return bytes.Length; } }
        public string text { get { return done ? Encoding.UTF8.GetString(data).TrimStart('\uFEFF') : ""; } }
        /// <summary>
        /// The texture here is always a blank 2x2 Texture2D named after the url, built on first
        /// access and then cached, and the downloaded bytes are never decoded into it, unlike
        /// Unity, which loads the image data into the texture.
        /// </summary>
        public Texture2D texture { get { return tex ?? (tex = new Texture2D(2, 2) { name = url }); } }
        public Dictionary<string, string> responseHeaders { get; private set; } = new Dictionary<string, string>();
        /// <summary>
        /// Dispose does nothing in this stub, so a running request keeps going, unlike Unity, which
        /// stops the download and frees its resources.
        /// </summary>
        public void Dispose() { }

        // file://<path>, jar:file://<dataPath>!/assets/<name> (read from the data root's assets), or a plain path
        void Read()
        {
            string path = url;
            int jar = path.IndexOf("!/assets/", StringComparison.Ordinal);
            if (path.StartsWith("jar:", StringComparison.Ordinal) && jar >= 0)
                path = Path.Combine(Application.assetsFolder, path.Substring(jar + "!/assets/".Length));
            else if (path.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                path = Uri.UnescapeDataString(path.Substring("file://".Length));
            try { data = File.ReadAllBytes(path); }
            catch (Exception e) { failure = "Couldn't open file " + path + " (" + e.GetType().Name + ")"; }
            done = true;
        }

        async Task Fetch(byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                using (HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url))
                {
                    if (postData != null)
                    {
                        req.Content = new ByteArrayContent(postData);
                        req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                    }
                    if (headers != null)
                        foreach (KeyValuePair<string, string> h in headers)
                        {
                            if (req.Content != null && h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                            {
                                req.Content.Headers.Remove(h.Key);
                                req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                            }
                            else req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                    using (HttpResponseMessage res = await http.SendAsync(req).ConfigureAwait(false))
                    {
                        data = await res.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        Dictionary<string, string> got = new Dictionary<string, string>();
                        foreach (KeyValuePair<string, IEnumerable<string>> h in res.Headers) got[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                        foreach (KeyValuePair<string, IEnumerable<string>> h in res.Content.Headers) got[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                        got["STATUS"] = "HTTP/1.1 " + (int)res.StatusCode + " " + res.ReasonPhrase;
                        responseHeaders = got;
                        if (!res.IsSuccessStatusCode) failure = (int)res.StatusCode + " " + res.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                data = new byte[0];
                failure = e is TaskCanceledException ? "Request timeout" : (e.InnerException ?? e).Message;
            }
            done = true;
            Interlocked.Decrement(ref pending);
        }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s); }
    }

    // url-encoded fields, or multipart/form-data once binary data is added
    public class WWWForm
    {
        sealed class Field { internal string name, file, mime; internal byte[] value; }
        readonly List<Field> fields = new List<Field>();
        readonly string boundary = "----GameForm" + Guid.NewGuid().ToString("N");
        bool multipart;

        public void AddField(string fieldName, string value) { fields.Add(new Field { name = fieldName, value = Encoding.UTF8.GetBytes(value ?? "") }); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, null, null); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, null); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            multipart = true;
            fields.Add(new Field { name = fieldName, value = contents ?? new byte[0], file = fileName ?? "file.dat", mime = mimeType ?? "application/octet-stream" });
        }

        public Dictionary<string, string> headers
        {
            get
            {
                Dictionary<string, string> h = new Dictionary<string, string>();
                h["Content-Type"] = multipart ? "multipart/form-data; boundary=" + boundary : "application/x-www-form-urlencoded";
                return h;
            }
        }

        public byte[] data
        {
            get
            {
                MemoryStream m = new MemoryStream();
                if (!multipart)
                {
                    List<string> parts = new List<string>();
                    foreach (Field f in fields) parts.Add(Uri.EscapeDataString(f.name) + "=" + Uri.EscapeDataString(Encoding.UTF8.GetString(f.value)));
                    return Encoding.UTF8.GetBytes(string.Join("&", parts));
                }
                foreach (Field f in fields)
                {
                    string head = "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.name + "\""
                        + (f.file != null ? "; filename=\"" + f.file + "\"\r\nContent-Type: " + f.mime : "\r\nContent-Type: text/plain; charset=\"utf-8\"")
                        + "\r\n\r\n";
                    Write(m, head);
                    m.Write(f.value, 0, f.value.Length);
                    Write(m, "\r\n");
                }
                Write(m, "--" + boundary + "--\r\n");
                return m.ToArray();
            }
        }
        static void Write(MemoryStream m, string s) { byte[] b = Encoding.UTF8.GetBytes(s); m.Write(b, 0, b.Length); }
    }
}
