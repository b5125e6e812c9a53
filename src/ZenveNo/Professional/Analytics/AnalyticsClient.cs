using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using Transport;
using ZenveNo.Infrastructure;

namespace ZenveNo.Professional.Analytics
{
    /// <summary>
    /// Sends one report as JSON to the analytics address, in the background.
    /// </summary>
    public class AnalyticsClient
    {
        private readonly string _url;
        private readonly Dictionary<string, string> _parameters;
        private readonly bool _enabled;
        private readonly string _secKey;
        private readonly Stopwatch _watch = new Stopwatch();
        private volatile bool _done;

        public AnalyticsClient(string url, Dictionary<string, string> parameters, bool enabled, string secKey)
        {
            _url = url;
            _parameters = parameters;
            _enabled = enabled;
            _secKey = secKey;
        }

        public void SendRequest()
        {
            if (!_enabled)
            {
                _done = true;
                return;
            }
            var request = (HttpWebRequest)WebRequest.Create(_url);
            request.Method = WebRequestMethods.Http.Post;
            request.ContentType = "application/json";
            request.Headers.Add("x-key", _secKey);
            _watch.Start();
            new HttpRetryClient().SendAsync(request, JSONParser.DictionaryToJson(_parameters), response => _done = true);
        }

        /// <summary>
        /// Milliseconds since the report was sent; long.MaxValue once it is done.
        /// </summary>
        public long DlTime()
        {
            return _done ? long.MaxValue : _watch.ElapsedMilliseconds;
        }
    }
}
