/*
 * Turns a path into an Image. Web addresses are downloaded, and other paths are read either as
 * encoded data decoded by CryptUtils or as embedded resource names. LoadImageAsync chooses the
 * route. A download runs at once when no callback is given; otherwise it runs in the background,
 * and an ImageRequestState carries the encoding and callback to OnResponseReceived. Only the
 * encoding value "normal", in any case, triggers decoding. Failures are swallowed and show up as a
 * null image.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using ZenveNo.Infrastructure;

// ReSharper disable CheckNamespace
namespace ImageLoading
{
    internal class ImageLoader
    {
        public static Image LoadImage(string imagePath, string encoding)
        {
            Image img = null;
            try
            {

                Stream imageStream;
                // In this branch the path itself is the encoded data, not a file name. A null
                // encoding throws inside the try, so the method returns null.
                if (encoding.ToLower() == "normal")
                {
                    imageStream = CryptUtils.Decode(imagePath, encoding);
                }
                else
                {
                    imageStream = ResourcesUtils.GetEmbeddedResourceStream(null, imagePath);
                }
                if (imageStream != null)
                {
                    img = Image.FromStream(imageStream);
                }
            }
            catch (Exception)
            {
            }

            return img;
        }

        public static Stream DecodeStream(Stream imageStream, string encoding)
        {
            // Reads the whole stream as UTF-8 text and hands that text to the decoder, which
            // returns the image bytes as a new stream.
            var sr = new StreamReader(imageStream, System.Text.Encoding.UTF8);
            var s = sr.ReadToEnd();
            imageStream = CryptUtils.Decode(s, encoding);
            return imageStream;
        }

        public static Image LoadImageFromStream(Stream imageStream, string encoding)
        {
            if (encoding.ToLower() == "normal")
            {
                imageStream = DecodeStream(imageStream, encoding);
            }
            return Image.FromStream(imageStream);
        }

        public static Image LoadImageAsync(string imagePath, string encoding, Action<Image> pictureResolver = null)
        {
            var requestData = new ImageRequestState();
            requestData.Source = encoding;
            requestData.Callback = pictureResolver;
            requestData.Result = null;

            if (string.IsNullOrWhiteSpace(imagePath)) return requestData.Result;
            if (imagePath.StartsWith("//"))
            {
                imagePath = "http:" + imagePath;
            }

            Uri uriResult;
            if (Uri.TryCreate(imagePath, UriKind.Absolute, out uriResult) &&
                (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps))
            {
                try
                {
                    var request = WebRequest.Create(imagePath);
                    if (requestData.Callback == null)
                    {
                        // The response is closed once read, or its connection stays taken.
                        using (WebResponse response = request.GetResponse())
                        {
                            requestData.Result = LoadImageFromStream(response.GetResponseStream(), requestData.Source);
                        }
                    }
                    else
                    {
                        Action imageResolverAction = delegate() { request.BeginGetResponse(requestData.OnResponseReceived, request); };
                        // With a callback the method returns null at once. The request is started
                        // from a delegate run asynchronously, and EndInvoke on that same delegate
                        // completes its call. The image reaches the caller only through Callback.
                        imageResolverAction.BeginInvoke((data) => ((Action)data.AsyncState).EndInvoke(data), imageResolverAction);
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // Non-web paths load synchronously and never invoke the callback.
                requestData.Result = LoadImage(imagePath, requestData.Source);
            }
           
            return requestData.Result;
        }

        private sealed class ImageRequestState
        {
            public Image Result;
            public string Source;
            public Action<Image> Callback;

            public void OnResponseReceived(IAsyncResult asyncResult)
            {
                try
                {
                    // The cast holds because only http and https addresses reach this point. If
                    // the request or the decoding fails, the callback is never called.
                    using (var response = (HttpWebResponse)((HttpWebRequest)asyncResult.AsyncState).EndGetResponse(asyncResult))
                    {
                        Result = LoadImageFromStream(response.GetResponseStream(), Source);
                    }
                    if (Callback != null) Callback(Result);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
