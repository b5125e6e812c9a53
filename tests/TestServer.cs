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
    /// A small HTTP server on 127.0.0.1 for the tests: it answers each path from a table and keeps
    /// every request it got.
    /// </summary>
    public sealed class TestServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public readonly Dictionary<string, Func<HttpListenerRequest, string, Tuple<int, string>>> Routes = new Dictionary<string, Func<HttpListenerRequest, string, Tuple<int, string>>>();
        public readonly List<Tuple<string, string, string>> Requests = new List<Tuple<string, string, string>>();
        public readonly string Url;

        public TestServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;
            _listener.Prefixes.Add(Url + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Serve(string path, string body, int status = 200)
        {
            Routes[path] = (r, b) => Tuple.Create(status, body);
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); } catch (Exception) { return; }
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                lock (Requests) Requests.Add(Tuple.Create(context.Request.Url.AbsolutePath, body, context.Request.Headers["x-key"]));
                Func<HttpListenerRequest, string, Tuple<int, string>> route;
                var answer = Routes.TryGetValue(context.Request.Url.AbsolutePath, out route) ? route(context.Request, body) : Tuple.Create(404, "");
                context.Response.StatusCode = answer.Item1;
                context.Response.AddHeader("x-id", "test-session");
                byte[] bytes = Encoding.UTF8.GetBytes(answer.Item2);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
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
