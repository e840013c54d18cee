/*
 * Three entry points build a body and content type and hand them to Post. Post sends the body as
 * UTF-8 and returns the reply text. Replies with an error status are returned as text too, so
 * callers have to read the gateway's answer themselves. Only HttpPostRaw catches exceptions; the
 * other two let network failures propagate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace SeviceLayer.InterfaceService
{
    /// <summary>HTTP POSTs to the payment gateways (UTF-8).</summary>
    public static class HttpUtils
    {
        /// <summary>
        /// Measured in milliseconds, so 60 seconds. It applies to GetRequestStream and GetResponse.
        /// </summary>
        private const int Timeout = 60000;

        /// <summary>Posts the fields as an application/x-www-form-urlencoded form and returns the reply body.</summary>
        public static string httpPost(string url, Dictionary<string, string> form)
        {
            // Keys and values are URL-encoded as UTF-8, and a null value becomes empty. For
            // example, a = "x y" becomes a=x+y.
            string body = string.Join("&", form.Select(kv => HttpUtility.UrlEncode(kv.Key, Encoding.UTF8) + "=" + HttpUtility.UrlEncode(kv.Value ?? "", Encoding.UTF8)));
            return Post(url, body, "application/x-www-form-urlencoded;charset=UTF-8", null);
        }

        /// <summary>Posts a JSON body signed for a terminal (header Authorization: "terminal_sn sign").</summary>
        public static string httpPost(string url, string body, string terminalSn, string sign)
        {
            // The Authorization header holds the terminal number, a space, then the signature.
            return Post(url, body, "application/json", terminalSn + " " + sign);
        }

        /// <summary>Posts a JSON body; null when the request fails.</summary>
        public static string HttpPostRaw(string url, string json)
        {
            try
            {
                return Post(url, json, "application/json;charset=UTF-8", null);
            }
            catch (Exception ex)
            {
                // Logs the URL and the error message. Returning null lets callers tell a failure
                // apart from an empty reply.
                Log4NetService.NotesToFile("HttpUtils.HttpPostRaw 异常:" + url + " " + ex.Message);
                return null;
            }
        }

        private static string Post(string url, string body, string contentType, string authorization)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = contentType;
            request.Timeout = Timeout;
            if (authorization != null)
            {
                request.Headers["Authorization"] = authorization;
            }
            // ContentLength has to be the byte count, not the character count: a Chinese character
            // takes 3 bytes in UTF-8.
            byte[] data = Encoding.UTF8.GetBytes(body ?? "");
            request.ContentLength = data.Length;
            using (Stream s = request.GetRequestStream())
            {
                s.Write(data, 0, data.Length);
            }
            // The when filter only handles failures that carry a response. Timeouts and refused
            // connections have no response, so they propagate.
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    return ReadBody(response);
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // An error status still carries the gateway's answer.
                using (var response = (HttpWebResponse)ex.Response)
                {
                    return ReadBody(response);
                }
            }
        }

        private static string ReadBody(HttpWebResponse response)
        {
            // The body is always read as UTF-8, whatever charset the response headers name.
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
