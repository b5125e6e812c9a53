/*
 * Sends an HTTP request with up to three attempts, and builds a fresh copy of the caller's request
 * for each attempt because an HttpWebRequest can be sent only once. SendAsync runs SendWithRetry
 * on a background thread and passes the response text to a callback. SendWithRetry returns an
 * empty string if every attempt fails. After a success, a non-empty "x-id" response header is
 * stored as the "as_zero_session" base parameter in AnalyticsManager.
 */
using ZenveNo.Professional.Analytics;
using System;
using System.IO;
using System.Net;

namespace Transport
{
    internal class HttpRetryClient
    {
        /// <summary>
        /// Returns immediately. The callback runs on a thread-pool thread, and calling EndInvoke in
        /// the completion callback finishes the asynchronous call.
        /// </summary>
        public void SendAsync(HttpWebRequest request, string dataToSend, Action<string> callback)
        {
            Action action = delegate
            {
                callback(SendWithRetry(request, dataToSend));
            };
            action.BeginInvoke(iar => action.EndInvoke(iar), null);
        }


        /// <summary>
        /// The loop stops on the first success, after the third attempt, or when an error response
        /// has a status outside 5xx.
        /// </summary>
        public string SendWithRetry(HttpWebRequest request, string dataToSend = "")
        {
            string responseText = "";
            string sessionId = null;
            bool success = false;
            bool retry = true;
            int retries = 0;
            while (retries < 3 && !success && retry)
            {
                try
                {
                    // The wait grows with each attempt: none before the first, 5000 ms before the
                    // second and 10000 ms before the third.
                    if (retries > 0) { System.Threading.Thread.Sleep(retries * 5000); }
                    HttpWebRequest duplicate = DuplicateRequest(request);
                    duplicate.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                    // The body is written only for a POST with non-empty data. The method is read
                    // from the original request, and the copy carries the same method.
                    if (!string.IsNullOrEmpty(dataToSend) && request.Method == WebRequestMethods.Http.Post)
                    {
                        using (StreamWriter writer = new StreamWriter(duplicate.GetRequestStream()))
                        {
                            writer.Write(dataToSend);
                            writer.Flush();
                            writer.Close();
                        }
                    }
                    HttpWebResponse response = duplicate.GetResponse() as HttpWebResponse;
                    if (response != null && duplicate.HaveResponse)
                    {
                        // This header is read only from a successful response; failed responses
                        // never set sessionId.
                        sessionId = response.GetResponseHeader("x-id");
                        using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                        {
                            responseText = reader.ReadToEnd();
                            success = true;
                        }
                    }
                }
                catch (WebException e)
                {
                    // A WebException without a response, such as a timeout, leaves retry true, so
                    // the request is tried again. With a response, only 5xx codes retry: 503 / 100
                    // = 5 retries, while 404 / 100 = 4 stops the loop.
                    if (e.Response != null)
                    {
                        using (var httpResponse = (HttpWebResponse)e.Response)
                        using (StreamReader reader = new StreamReader(httpResponse.GetResponseStream()))
                        {
                            retry = (int)httpResponse.StatusCode / 100 == 5;
                            // The error body is read to the end before the response is disposed.
                            reader.ReadToEnd();
                        }
                    }
                }
                catch (IOException)
                {
                }
                // Every attempt counts here, including attempts that ended in a caught
                // WebException or IOException.
                retries++;
            }
            if (!string.IsNullOrEmpty(sessionId)) {
                AnalyticsManager.GetManager().AddBaseParam("as_zero_session", sessionId, true);
            }
            return responseText;
        }

        /// <summary>
        /// Only the URI, headers, method and a positive content length are carried over.
        /// Headers.Add throws for restricted headers, so those are set through a same-named
        /// property with the hyphens removed; for example, "User-Agent" becomes UserAgent. A header
        /// that matches no such property is dropped without notice.
        /// </summary>
        private HttpWebRequest DuplicateRequest(HttpWebRequest originalRequest)
        {
            HttpWebRequest duplicate = (HttpWebRequest)WebRequest.Create(originalRequest.RequestUri);
            foreach (string key in originalRequest.Headers.AllKeys)
            {
                try
                {
                    duplicate.Headers.Add(key, originalRequest.Headers[key]);
                }
                catch
                {
                    try
                    {
                        duplicate.GetType().GetProperty(key.Replace("-", "")).SetValue(duplicate, originalRequest.Headers[key], null);
                    }
                    catch
                    {
                    }
                }
            }
            duplicate.Method = originalRequest.Method;
            // ContentLength is -1 when it was never set, so only a positive length is copied.
            if (originalRequest.ContentLength > 0)
            {
                duplicate.ContentLength = originalRequest.ContentLength;
            }
            return duplicate;
        }
    }
}
