// Stand-in for Unity's UnityWebRequest (engine, not available here): GET over HTTP (HttpClient) or from a local file, run on a task.
using System;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] bytes;
        public byte[] data => bytes;
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequest webRequest;
        public override bool isDone => webRequest.isDone;
        public override float progress => webRequest.downloadProgress;
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient http = new();
        volatile bool done;
        string url;
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        public bool isDone => done;
        public bool isHttpError { get; private set; }
        public bool isNetworkError { get; private set; }
        public string error { get; private set; }
        /// <summary>
        /// Progress jumps from 0 to 1 when the task ends; Unity's downloadProgress rises between
        /// them as the bytes arrive.
        /// </summary>
        public float downloadProgress => done ? 1 : 0;

        public static UnityWebRequest Get(string uri) => new UnityWebRequest { url = uri };

        // Releases the downloaded bytes, as Unity releases the request's native buffers.
        public void Dispose() => downloadHandler.bytes = null;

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
                    using var res = await http.GetAsync(url);
                    downloadHandler.bytes = await res.Content.ReadAsByteArrayAsync();
                    if ((int)res.StatusCode >= 400) { isHttpError = true; error = $"HTTP/1.1 {(int)res.StatusCode} {res.ReasonPhrase}"; }
                }
                else
                {
                    var path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
                    downloadHandler.bytes = await File.ReadAllBytesAsync(path);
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
    }
}
