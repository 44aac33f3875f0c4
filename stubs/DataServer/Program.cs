// Stand-in for the game's file and time server (not available here): serves the data tables under /MuscleData/ and the time API that TimerCenter asks for, on 127.0.0.1.
// Usage: DataServer [port] [folder]. port defaults to 8089; folder defaults to "MuscleData" in the current directory
// (./start passes stubs/DataServer/MuscleData). GET /MuscleData/<name> sends the file <name> of that folder (Version.txt:
// a version number, then one table file name a line; the tables); a missing file is 404.
// GET /rest/api3.do?api=mtop.common.getTimestamp answers
// {"api":"mtop.common.getTimestamp","v":"*","ret":["SUCCESS::ok"],"data":{"t":"<now, Unix ms>"}}: TimerCenter takes the
// digits after the last ':'. One line per request goes to standard output.
using System;
using System.IO;
using System.Net;
using System.Text;

int port = args.Length > 0 ? int.Parse(args[0]) : 8089;
string root = Path.GetFullPath(args.Length > 1 ? args[1] : "MuscleData");

var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/");
listener.Start();
Console.WriteLine($"DataServer: http://127.0.0.1:{port}/MuscleData/ serves {root}");
Console.Out.Flush();

while (true)
{
    HttpListenerContext context;
    try { context = listener.GetContext(); }
    catch (HttpListenerException) { break; }
    HttpListenerRequest request = context.Request;
    HttpListenerResponse response = context.Response;
    string path = request.Url.AbsolutePath;
    int status = 404;
    byte[] body = Array.Empty<byte>();
    if (request.HttpMethod == "GET" && path == "/rest/api3.do" && request.QueryString["api"] == "mtop.common.getTimestamp")
    {
        long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        body = Encoding.UTF8.GetBytes("{\"api\":\"mtop.common.getTimestamp\",\"v\":\"*\",\"ret\":[\"SUCCESS::ok\"],\"data\":{\"t\":\"" + now + "\"}}");
        response.ContentType = "application/json; charset=utf-8";
        status = 200;
    }
    else if (request.HttpMethod == "GET" && path.StartsWith("/MuscleData/", StringComparison.Ordinal))
    {
        string file = Path.Combine(root, Uri.UnescapeDataString(path.Substring("/MuscleData/".Length)));
        if (File.Exists(file))
        {
            body = File.ReadAllBytes(file);
            response.ContentType = "text/plain; charset=utf-8";
            status = 200;
        }
    }
    response.StatusCode = status;
    response.ContentLength64 = body.Length;
    try
    {
        response.OutputStream.Write(body, 0, body.Length);
        response.Close();
    }
    catch (HttpListenerException) { }
    Console.WriteLine($"DataServer: {request.HttpMethod} {request.RawUrl} -> {status} ({body.Length} bytes)");
    Console.Out.Flush();
}
