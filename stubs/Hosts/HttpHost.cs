// Stands in for the program's HTTP hosts, on 127.0.0.1 only: the update mirror (update list and
// files, UpdateForm), tool downloads (DownloadForm), map upload and download (ChatMessageHandler's
// RequestJob and FetchJob) and the tunnel server (GameLauncher.UpdateAndLaunch).
// GET serves a file of the root folder, POST and PUT store one (a form upload stores its file
// part), any other method answers a file's size in the header UpdateForm reads, and a request
// holding the tunnel text answers as many comma-separated integers as the player count after it.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

internal static class HttpHost
{
    private static readonly string TunnelRequest = StringTable2.GetString(1198070052);
    private static readonly string SizeHeader = StringTable2.GetString(1198017755);

    private static string root;
    private static int gameNumber;

    public static void Run(int port, string folder)
    {
        root = Path.GetFullPath(folder);
        Directory.CreateDirectory(root);
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("http: serving " + root + " on http://127.0.0.1:" + port + "/");
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            ThreadPool.QueueUserWorkItem(_ => Serve(context));
        }
    }

    private static void Serve(HttpListenerContext context)
    {
        HttpListenerRequest request = context.Request;
        HttpListenerResponse response = context.Response;
        string rawUrl = Uri.UnescapeDataString(request.RawUrl);
        Console.WriteLine(request.HttpMethod + " " + rawUrl);
        try
        {
            int tunnelAt = rawUrl.IndexOf(TunnelRequest, StringComparison.Ordinal);
            string path = Path.GetFullPath(Path.Combine(root, request.Url.AbsolutePath.TrimStart('/').Replace('/', Path.DirectorySeparatorChar)));
            if (tunnelAt != -1)
            {
                // The first number is the game's, one more for each other player.
                int players = int.Parse(rawUrl.Substring(tunnelAt + TunnelRequest.Length));
                int game = Interlocked.Increment(ref gameNumber);
                Reply(response, 200, Encoding.ASCII.GetBytes(string.Join(",", new[] { game }.Concat(Enumerable.Range(1, players - 1)))));
            }
            else if (!path.StartsWith(root))
            {
                Reply(response, 403, new byte[0]);
            }
            else if (request.HttpMethod == "POST" || request.HttpMethod == "PUT")
            {
                Store(request, path);
                Reply(response, 200, new byte[0]);
            }
            else if (!File.Exists(path))
            {
                Reply(response, 404, new byte[0]);
            }
            else if (request.HttpMethod == "GET")
            {
                response.AddHeader(SizeHeader, new FileInfo(path).Length.ToString());
                Reply(response, 200, File.ReadAllBytes(path));
            }
            else
            {
                response.AddHeader(SizeHeader, new FileInfo(path).Length.ToString());
                Reply(response, 200, new byte[0]);
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("http: " + ex.Message);
            try
            {
                Reply(response, 500, new byte[0]);
            }
            catch
            {
            }
        }
    }

    private static void Store(HttpListenerRequest request, string path)
    {
        MemoryStream buffer = new MemoryStream();
        request.InputStream.CopyTo(buffer);
        byte[] body = buffer.ToArray();
        string contentType = request.ContentType ?? string.Empty;
        int boundaryAt = contentType.IndexOf("boundary=", StringComparison.Ordinal);
        if (contentType.StartsWith("multipart/form-data") && boundaryAt != -1)
        {
            // A form upload (WebClient.UploadFile): keep the first part's data; a folder path
            // takes the part's file name.
            string boundary = "--" + contentType.Substring(boundaryAt + 9).Trim('"');
            string text = Encoding.GetEncoding(28591).GetString(body);
            int headerEnd = text.IndexOf("\r\n\r\n", text.IndexOf(boundary, StringComparison.Ordinal), StringComparison.Ordinal);
            string headers = text.Substring(0, headerEnd);
            int nameAt = headers.IndexOf("filename=\"", StringComparison.Ordinal);
            if (request.Url.AbsolutePath.EndsWith("/") && nameAt != -1)
            {
                string name = headers.Substring(nameAt + 10, headers.IndexOf('"', nameAt + 10) - nameAt - 10);
                path = Path.Combine(path, Path.GetFileName(name));
            }
            int dataEnd = text.IndexOf("\r\n" + boundary, headerEnd + 4, StringComparison.Ordinal);
            body = body.Skip(headerEnd + 4).Take(dataEnd - headerEnd - 4).ToArray();
        }
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, body);
        Console.WriteLine("http: stored " + path + " (" + body.Length + " bytes)");
    }

    private static void Reply(HttpListenerResponse response, int status, byte[] data)
    {
        response.StatusCode = status;
        response.ContentLength64 = data.Length;
        response.OutputStream.Write(data, 0, data.Length);
        response.OutputStream.Close();
    }
}
