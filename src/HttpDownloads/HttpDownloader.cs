using System;
using System.IO;
using System.Net;
using System.Threading;

namespace HttpDownloads
{
    class HttpDownloader
    { 
        /// <summary>
        /// Returns at once; the request runs on a thread-pool thread and callback is invoked there,
        /// so UI code must marshal back itself. EndInvoke in the completion callback releases the
        /// async call.
        /// </summary>
        public void DownloadAsync(HttpWebRequest request, string body, Action<string> callback)
        {
            Action invocation = delegate
            {
                callback(this.SendWithRetry(request, body));
            };

            invocation.BeginInvoke(delegate(IAsyncResult iar)
            {
                ((Action)iar.AsyncState).EndInvoke(iar);
            }, invocation);
        }

        public string SendWithRetry(HttpWebRequest request, string body = "")
        {
            string responseText = "";
            string headerValue = null;

            int attempt = 0;
            bool succeeded = false;
            bool shouldRetry = true;

            // At most three attempts. Stops on success or when a server answered with a non-5xx
            // status.
            while (attempt < 3 && (!succeeded) && shouldRetry)
            {
                try
                {
                    if (attempt > 0)
                    {
                        // Waits 5 s before the second attempt and 10 s before the third.
                        System.Threading.Thread.Sleep(attempt * 5000);
                    }

                    // A fresh request each attempt, since an HttpWebRequest cannot be sent twice.
                    HttpWebRequest clone = this.CloneRequest(request);

                    clone.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;

                    HttpWebResponse response;

                    // The body is written only for one specific method and only when non-empty.
                    if (!string.IsNullOrEmpty(body) && request.Method == PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-1044499835 ^ -1044500805))
                    {
                        using (StreamWriter writer = new StreamWriter(clone.GetRequestStream()))
                        {
                            writer.Write(body);
                            writer.Flush();
                            writer.Close();
                        }
                    }

                    response = clone.GetResponse() as HttpWebResponse;

                    if (response != null && clone.HaveResponse)
                    {
                        // Captured on every successful response; after the loop it is recorded as
                        // an analytics base parameter.
                        headerValue = response.GetResponseHeader(PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(unchecked(1846091461 - -948408513) ^ -1500466806));
                        using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                        {
                            responseText = reader.ReadToEnd();
                            succeeded = true;
                        }
                    }
                }
                catch (WebException ex)
                {
                    // No response (network failure, timeout) leaves shouldRetry true, so the loop
                    // tries again.
                    if (ex.Response != null)
                    {
                        using (HttpWebResponse errorResponse = (HttpWebResponse)ex.Response)
                        {
                            using (StreamReader errorReader = new StreamReader(errorResponse.GetResponseStream()))
                            {
                                // Only 5xx server errors are retried; for example 503 gives 5 and
                                // retries, 404 gives 4 and stops.
                                shouldRetry = ((int)errorResponse.StatusCode) / 100 == 5;
                                if (string.IsNullOrEmpty(errorReader.ReadToEnd().Trim())) { errorResponse.StatusCode.ToString(); }
                            }
                        }
                    }
                }
                catch (IOException)
                {
                }

                attempt++;
            }

            if (!string.IsNullOrEmpty(headerValue))
            {
                ZenveNo.Professional.Analytics.AnalyticsManager.GetManager().AddBaseParam(PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(2115774896 ^ 2115778434), headerValue, true);
            }

            // Empty string when every attempt failed; callers cannot tell failure from an empty
            // body.
            return responseText;
        }

        private HttpWebRequest CloneRequest(HttpWebRequest request)
        {
            HttpWebRequest clone = (HttpWebRequest)WebRequest.Create(request.RequestUri);

            // Restricted headers make Headers.Add throw; those are set via the matching property
            // after removing a fixed substring from the name. Headers with no matching property
            // are dropped.
            foreach (string headerName in request.Headers.AllKeys)
            {
                try
                {
                    clone.Headers.Add(headerName, request.Headers[headerName]);

                }
                catch
                {
                    try
                    {
                        clone.GetType().GetProperty(headerName.Replace(PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-1601379363 ^ -1601374137), "")).SetValue(clone, request.Headers[headerName], null);
                    }
                    catch { }
                }
            }

            clone.Method = request.Method;

            //copy content length
            if (request.ContentLength > 0)
            {
                // Copied only when positive, since the default is -1.
                clone.ContentLength = request.ContentLength;
            }

            return clone;
        }
    }
}
