// Stand-in for the Unity engine: UnityWebRequest doing real HTTP. The setting UNITY_HOST_MAP maps host names that the
// code names to addresses on this machine, e.g. "purchase-validation.example=http://127.0.0.1:5080;google.com=http://127.0.0.1:5081",
// so that no run reaches out. A request lands on the frame after it was sent.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";

        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private readonly Dictionary<string, string> _headers = new Dictionary<string, string>();
        private Task<HttpResponseMessage> _task;

        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        public UnityWebRequest() { }

        public UnityWebRequest(string url) { this.url = url; }

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            this.method = method;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }
        public Uri uri { get => new Uri(url); set => url = value.ToString(); }
        public string method { get; set; } = kHttpVerbGET;
        /// <summary>
        /// Ignored in this stub: every request uses the shared client's fixed 30-second limit,
        /// whereas Unity applies this value in seconds, with 0 meaning no limit.
        /// </summary>
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public Result result { get; private set; }
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isDone { get; private set; }
        public bool isNetworkError => result == Result.ConnectionError;
        public bool isHttpError => result == Result.ProtocolError;
        /// <summary>
        /// Only 0 or 1 here; Unity reports partial progress while the transfer runs.
        /// </summary>
        public float downloadProgress => isDone ? 1f : 0f;
        public float uploadProgress => isDone ? 1f : 0f;
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);

        public static UnityWebRequest Post(string uri, string postData)
        {
            var request = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData ?? "")));
            request.SetRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            return request;
        }

        public static UnityWebRequest Post(string uri, string postData, string contentType)
        {
            var request = Post(uri, postData);
            request.SetRequestHeader("Content-Type", contentType);
            return request;
        }

        public static UnityWebRequest Post(string uri, WWWForm form)
        {
            var request = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(form.data));
            request.SetRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            return request;
        }

        public static UnityWebRequest Head(string uri) => new UnityWebRequest(uri, "HEAD", new DownloadHandlerBuffer(), null);

        public void SetRequestHeader(string name, string value) => _headers[name] = value;

        public string GetRequestHeader(string name) => _headers.TryGetValue(name, out var v) ? v : null;

        /// <summary>
        /// Always null in this stub, unlike Unity, which returns the named header of the response.
        /// </summary>
        public string GetResponseHeader(string name) => null;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation { webRequest = this };
            var message = new HttpRequestMessage(new HttpMethod(method), MapHost(url));
            if (uploadHandler != null)
            {
                message.Content = new ByteArrayContent(uploadHandler.data ?? new byte[0]);
                // The upload handler's contentType is never read here, so Content-Type comes only
                // from SetRequestHeader, unlike Unity, where the handler's contentType can also
                // set it.
                message.Content.Headers.Remove("Content-Type");
            }
            foreach (var h in _headers)
                if (!message.Headers.TryAddWithoutValidation(h.Key, h.Value))
                    message.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
            _task = client.SendAsync(message);
            EngineLoop.AddOperation(op, () => ((IAsyncResult)_task).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30)) || true, Finish);
            return op;
        }

        private void Finish()
        {
            isDone = true;
            if (_task.IsFaulted || _task.IsCanceled || !_task.IsCompleted)
            {
                result = Result.ConnectionError;
                error = _task.Exception?.GetBaseException().Message ?? "Request timeout";
                downloadHandler?.Set(new byte[0]);
                return;
            }
            var response = _task.Result;
            responseCode = (long)response.StatusCode;
            downloadHandler?.Set(response.Content.ReadAsByteArrayAsync().Result);
            if (responseCode >= 400)
            {
                result = Result.ProtocolError;
                error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
            }
            else result = Result.Success;
        }

        /// <summary>
        /// Abort and Dispose do nothing here; in Unity, Abort stops the request and Dispose frees
        /// it and its handlers.
        /// </summary>
        public void Abort() { }

        public void Dispose() { }

        /// <summary>Rewrites the scheme, host and port of a URL whose host the setting UNITY_HOST_MAP names.</summary>
        public static string MapHost(string address)
        {
            var uri = new Uri(address);
            var map = Environment.GetEnvironmentVariable("UNITY_HOST_MAP") ?? "";
            foreach (var entry in map.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = entry.Split(new[] { '=' }, 2);
                if (parts.Length != 2 || !string.Equals(parts[0].Trim(), uri.Host, StringComparison.OrdinalIgnoreCase)) continue;
                var target = new Uri(parts[1].Trim());
                return new UriBuilder(uri) { Scheme = target.Scheme, Host = target.Host, Port = target.Port }.Uri.ToString();
            }
            return address;
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class DownloadHandler : IDisposable
    {
        private byte[] _data = new byte[0];
        internal void Set(byte[] data) => _data = data;
        public byte[] data => _data;
        public string text => Encoding.UTF8.GetString(_data);
        public bool isDone => true;
        public void Dispose() { }
    }

    public class DownloadHandlerBuffer : DownloadHandler { }

    public class DownloadHandlerTexture : DownloadHandler
    {
        /// <summary>
        /// Returns a new blank texture on each call rather than decoding the downloaded bytes as
        /// Unity does.
        /// </summary>
        public Texture2D texture => new Texture2D();
        public static Texture2D GetContent(UnityWebRequest www) => new Texture2D();
    }

    public class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        public void Dispose() { }
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }
}

namespace UnityEngine
{
    public class WWWForm
    {
        private readonly List<string> _fields = new List<string>();
        public void AddField(string fieldName, string value) => _fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value ?? ""));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
        public byte[] data => System.Text.Encoding.UTF8.GetBytes(string.Join("&", _fields));
    }
}
