// Stand-in of the game's server, not rebuilt: an HttpListener on 127.0.0.1 at a free port that
// answers every request 200 with what it received (method, path with query, Content-Type, body).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public class GameServer : IDisposable
{
    private readonly HttpListener listener = new HttpListener();
    public readonly string url;

    public GameServer()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        listener.Prefixes.Add(url);
        listener.Start();
        Task.Run(Serve);
    }
    private async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await listener.GetContextAsync();
            }
            catch (Exception)
            {
                return;
            }
            HttpListenerRequest request = context.Request;
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            byte[] reply = Encoding.UTF8.GetBytes(request.HttpMethod + " " + request.RawUrl + "\nContent-Type: " + request.ContentType + "\n" + body);
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(reply);
            context.Response.Close();
        }
    }
    public void Dispose() => listener.Close();
}
