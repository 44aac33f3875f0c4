// Stand-in for Unity's UnityWebRequest (engine, not available here): GET over HTTP (HttpClient) or from a local file, run on a task.
using System;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal byte[] bytes;
        public byte[] data => bytes;
        public string text => bytes == null ? null : Encoding.UTF8.GetString(bytes);
        public void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
        public override bool isDone => webRequest.isDone;
        public override float progress => webRequest.downloadProgress;
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient http = new();
        volatile bool done;
        public string url { get; set; }
        public string method { get; set; }
        public int timeout { get; set; } // seconds, 0: none
        public DownloadHandler downloadHandler { get; set; }
        public bool isDone => done;
        public bool isHttpError { get; private set; }
        public bool isNetworkError { get; private set; }
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public float downloadProgress => done ? 1 : 0;

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() };

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            Task.Run(Run);
            return new UnityWebRequestAsyncOperation { webRequest = this };
        }

        async Task Run()
        {
            try
            {
                if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    using var cts = new System.Threading.CancellationTokenSource(timeout > 0 ? TimeSpan.FromSeconds(timeout) : TimeSpan.FromSeconds(100));
                    using var res = await http.SendAsync(new HttpRequestMessage(new HttpMethod(method), url), cts.Token);
                    var body = await res.Content.ReadAsByteArrayAsync(cts.Token);
                    if (downloadHandler != null) downloadHandler.bytes = body;
                    responseCode = (long)res.StatusCode;
                    if (responseCode >= 400) { isHttpError = true; error = $"HTTP/1.1 {responseCode} {res.ReasonPhrase}"; }
                }
                else
                {
                    var path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
                    var body = await File.ReadAllBytesAsync(path);
                    if (downloadHandler != null) downloadHandler.bytes = body;
                }
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = e is OperationCanceledException ? "Request timeout"
                    : e.InnerException is SocketException { SocketErrorCode: SocketError.HostNotFound or SocketError.TryAgain or SocketError.NoData } ? "Cannot resolve destination host"
                    : "Cannot connect to destination host";
            }
            done = true;
        }

        public void Abort() { }
        public void Dispose() => downloadHandler?.Dispose();
    }
}
