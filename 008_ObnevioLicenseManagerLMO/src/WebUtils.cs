using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// HTTP calls to the licence server: JSON bodies both ways.
    /// </summary>
    internal static class WebUtils
    {
        public static UriBuilder GetUriBuilder(Server server)
        {
            return new UriBuilder(server.UseSsl ? Uri.UriSchemeHttps : Uri.UriSchemeHttp, server.Name, server.Port > 0 ? server.Port : -1);
        }

        /// <summary>
        /// Sends body as JSON; an error status throws a WebException that holds the server's reply.
        /// </summary>
        public static HttpWebResponse SendRequest(string method, Uri uri, object body, Dictionary<string, string> headers = null)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = method;
            request.ContentType = "application/json";
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    request.Headers[header.Key] = header.Value;
                }
            }

            if (body == null)
            {
                request.ContentLength = 0;
            }
            else
            {
                using (StreamWriter writer = new StreamWriter(request.GetRequestStream(), new UTF8Encoding(false)))
                {
                    JsonSerializer.CreateDefault().Serialize(writer, body);
                }
            }

            return (HttpWebResponse)request.GetResponse();
        }

        public static T DeserializeFromStream<T>(Stream stream)
        {
            using (JsonTextReader reader = new JsonTextReader(new StreamReader(stream, Encoding.UTF8)))
            {
                return JsonSerializer.CreateDefault().Deserialize<T>(reader);
            }
        }
    }
}
