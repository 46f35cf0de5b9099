// The web services at services.example, which can't be had here, in one program:
// - a replacement for the CRM service: CRMInfoCollection.GetLatestHDTVOptions answers every row
//   of hdtv-options.tsv (its first line names Info_HDTV_Options' properties);
// - a stand-in for the authentication server: IsAuthenticated is true only for a user name and
//   password pair listed in users.tsv.
// It listens on 127.0.0.1 only, on the port its argument names, and takes the app's SOAP 1.1
// requests as their HTTP proxy (http_proxy=http://127.0.0.1:PORT).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Services
{
    public static class Program
    {
        private static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace services = "http://services.example/";

        public static void Main(string[] args)
        {
            TcpListener listener = Start(int.Parse(args[0]));
            Console.WriteLine("Services listening on " + listener.LocalEndpoint);
            Thread.Sleep(Timeout.Infinite);
        }

        public static TcpListener Start(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = listener.AcceptTcpClient(); }
                    catch (SocketException) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Serve(client));
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static string DataFile(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);

        private static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                var head = new StringBuilder();
                while (!head.ToString().EndsWith("\r\n\r\n"))
                {
                    int b = stream.ReadByte();
                    if (b < 0) return;
                    head.Append((char)b);
                }
                string[] lines = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                Dictionary<string, string> headers = lines.Skip(1).Select(l => l.Split(new[] { ':' }, 2))
                    .ToDictionary(h => h[0].Trim(), h => h[1].Trim(), StringComparer.OrdinalIgnoreCase);
                if (headers.TryGetValue("Expect", out string expect) && expect == "100-continue") Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
                // Only a Content-Length body is read; a chunked request body is left unread and
                // taken as empty, whereas an ASMX service would decode it.
                var body = new byte[headers.TryGetValue("Content-Length", out string length) ? int.Parse(length) : 0];
                for (int read = 0, n; read < body.Length; read += n)
                    if ((n = stream.Read(body, read, body.Length - read)) == 0) return;

                string path = new Uri(new Uri("http://services.example/"), lines[0].Split(' ')[1]).AbsolutePath;
                headers.TryGetValue("SOAPAction", out string action);
                // An unknown path or SOAPAction gets a plain 404 here, while an ASMX service
                // answers a SOAPAction it does not recognize with a SOAP fault and status 500.
                string response = Answer(path, action?.Trim('"'), body);
                byte[] content = Encoding.UTF8.GetBytes(response ?? "Not Found");
                Write(stream, (response == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") + "\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: "
                    + content.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(content, 0, content.Length);
            }
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        // The SOAP response to one request, or null for a path or action that no service has.
        private static string Answer(string path, string action, byte[] body)
        {
            if (path == "/webservices/DBDataAccess/CRMInfoCollection.asmx" && action == "http://services.example/GetLatestHDTVOptions")
            {
                string[] rows = File.ReadAllLines(DataFile("hdtv-options.tsv")).Where(l => l.Trim() != "").ToArray();
                string[] names = rows[0].Split('\t');
                return Envelope("GetLatestHDTVOptions", rows.Skip(1).Select(row => new XElement(services + "Info_HDTV_Options",
                    names.Zip(row.Split('\t'), (name, value) => value == "" ? null : new XElement(services + name, value)))));
            }
            if (path == "/webservices/Authentication/InternalAuthentication.asmx" && action == "http://services.example/IsAuthenticated")
            {
                XElement request = XDocument.Load(new MemoryStream(body)).Descendants(services + "IsAuthenticated").First();
                string pair = request.Element(services + "username")?.Value + "\t" + request.Element(services + "password")?.Value;
                return Envelope("IsAuthenticated", File.ReadAllLines(DataFile("users.tsv")).Contains(pair) ? "true" : "false");
            }
            return null;
        }

        private static string Envelope(string method, object result) =>
            new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap),
                new XElement(soap + "Body", new XElement(services + (method + "Response"), new XAttribute("xmlns", services),
                    new XElement(services + (method + "Result"), result))))).ToString();
    }
}
