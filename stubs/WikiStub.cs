// Stand-in for the wiki, which can't be reached from here: a small HTTP server on 127.0.0.1 that
// serves the pages it holds under pages/ (one file a page, named by the page's name plus .html,
// kept in UTF-8) in the wiki's charset, EUC-JP, and answers 404 for any other page. The program
// reaches it through the proxy setting (http_proxy), so a request arrives as
// "GET http://<wiki host>/index.php?<page name, URL-encoded in EUC-JP> HTTP/1.1".
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class WikiStub
{
    private readonly TcpListener listener;
    private readonly string pages;

    public WikiStub(int port, string pages)
    {
        this.listener = new TcpListener(IPAddress.Loopback, port);
        this.pages = pages;
    }

    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

    public WikiStub Start()
    {
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
        return this;
    }

    public void Stop()
    {
        listener.Stop();
    }

    private void Serve()
    {
        Encoding euc = Encoding.GetEncoding("EUC-JP");
        while (true)
        {
            TcpClient client;
            try { client = listener.AcceptTcpClient(); }
            catch (Exception) { return; }
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string[] request = (reader.ReadLine() ?? "").Split(' ');
                string line;
                while (!string.IsNullOrEmpty(line = reader.ReadLine())) { }

                string target = request.Length > 1 ? request[1] : "";
                int query = target.IndexOf('?');
                byte[] name = Encoding.ASCII.GetBytes(query < 0 ? "" : target.Substring(query + 1));
                string file = Path.Combine(pages, euc.GetString(WebUtility.UrlDecodeToBytes(name, 0, name.Length)) + ".html");

                bool found = File.Exists(file);
                byte[] body = euc.GetBytes(found ? File.ReadAllText(file, Encoding.UTF8) : "Not Found");
                byte[] head = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") +
                    "\r\nContent-Type: text/html; charset=EUC-JP\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(body, 0, body.Length);
            }
        }
    }

    // WikiStub.exe PORT [PAGES]: PAGES defaults to the pages/ folder beside the .exe.
    public static void Main(string[] args)
    {
        string pages = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pages");
        new WikiStub(int.Parse(args[0]), pages).Start();
        Console.WriteLine("wiki stand-in on http://127.0.0.1:" + args[0] + "/ serving " + pages);
        Thread.Sleep(Timeout.Infinite);
    }
}
