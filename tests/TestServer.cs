using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using ZenveNo.Installation.Configuration;

namespace Setup.Tests
{
    /// <summary>
    /// A small HTTP server on 127.0.0.1 for the tests (plain sockets: one request a connection): it
    /// answers each path from a table and keeps every request it got.
    /// </summary>
    public sealed class TestServer : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly Dictionary<string, Func<string, Tuple<int, string>>> Routes = new Dictionary<string, Func<string, Tuple<int, string>>>();
        public readonly List<Tuple<string, string, string>> Requests = new List<Tuple<string, string, string>>();
        public readonly string Url;

        public TestServer()
        {
            _listener.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Serve(string path, string body, int status = 200)
        {
            Routes[path] = b => Tuple.Create(status, body);
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = _listener.AcceptTcpClient(); } catch (Exception) { return; }
                new Thread(() => Answer(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>Answers one request on its own connection, then closes it.</summary>
        private void Answer(TcpClient client)
        {
            try
            {
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    string path = ReadLine(stream).Split(' ')[1].Split('?')[0];
                    var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    for (string line = ReadLine(stream); line != ""; line = ReadLine(stream))
                        headers[line.Substring(0, line.IndexOf(':'))] = line.Substring(line.IndexOf(':') + 1).Trim();
                    string value;
                    if (headers.TryGetValue("Expect", out value)) Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
                    var body = new byte[headers.TryGetValue("Content-Length", out value) ? int.Parse(value) : 0];
                    for (int read = 0, count; read < body.Length; read += count)
                        if ((count = stream.Read(body, read, body.Length - read)) == 0) throw new IOException("connection closed");
                    string text = Encoding.UTF8.GetString(body);
                    lock (Requests) Requests.Add(Tuple.Create(path, text, headers.TryGetValue("x-key", out value) ? value : null));
                    Func<string, Tuple<int, string>> route;
                    var answer = Routes.TryGetValue(path, out route) ? route(text) : Tuple.Create(404, "");
                    byte[] bytes = Encoding.UTF8.GetBytes(answer.Item2);
                    Write(stream, "HTTP/1.1 " + answer.Item1 + " Answer\r\nContent-Length: " + bytes.Length + "\r\nx-id: test-session\r\nConnection: close\r\n\r\n");
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            catch (Exception) { }
        }

        private static string ReadLine(Stream stream)
        {
            var line = new StringBuilder();
            for (int b = stream.ReadByte(); b != '\n'; b = stream.ReadByte())
            {
                if (b < 0) throw new IOException("connection closed");
                if (b != '\r') line.Append((char)b);
            }
            return line.ToString();
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        /// <summary>
        /// Makes a fresh configuration from the shipped one, with entries set or removed, and
        /// installs it as the program's configuration.
        /// </summary>
        public static ConfigParser UseConfig(string extraXml = "", params string[] removedEntries)
        {
            var doc = new XmlDocument();
            using (Stream stream = typeof(ConfigParser).Assembly.GetManifestResourceStream("config.xml")) doc.Load(stream);
            if (extraXml.Contains("<Product")) foreach (XmlNode product in doc.SelectNodes("/Config/Product")) doc.DocumentElement.RemoveChild(product);
            foreach (string name in removedEntries) doc.DocumentElement.RemoveChild(doc.SelectSingleNode("/Config/Entry[@name='" + name + "']"));
            var fragment = doc.CreateDocumentFragment();
            fragment.InnerXml = extraXml;
            doc.DocumentElement.AppendChild(fragment);
            var config = new ZenveNo.Professional.Configuration.ConfigParserPro();
            config.Load(doc);
            typeof(ConfigParser).GetField("_config", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, config);
            return config;
        }

        /// <summary>
        /// A configuration whose outside addresses are this server's, with fresh analytics.
        /// </summary>
        public ConfigParser UseConfigHere(string extraXml = "")
        {
            Serve("/analytics", "ok");
            ConfigParser config = UseConfig("<Entry name='S9720' value='" + Url + "/analytics'/><Entry name='S9750' value='" + Url + "/remote.xml'/>"
                + "<Entry name='S9788' value='" + Url + "/dynamic.xml'/>" + extraXml);
            Reset(typeof(ZenveNo.Professional.Analytics.AnalyticsManager), "_instance");
            return config;
        }

        /// <summary>The bodies of the analytics posts received (those holding a text), once all sends have ended.</summary>
        public List<string> Reports(string containing = "")
        {
            ZenveNo.Professional.Analytics.AnalyticsManager.GetManager().FinalizeReports();
            lock (Requests) return Requests.FindAll(r => r.Item1 == "/analytics" && r.Item2.Contains(containing)).ConvertAll(r => r.Item2);
        }

        /// <summary>Sets a private static field of the program's singletons back to null.</summary>
        public static void Reset(Type type, string field)
        {
            type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
    }
}
