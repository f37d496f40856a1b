// Stand-in for SmartFramework's HTTP helper (SmartFramework.Sage50c.Utilities.HTTPUtility): real requests through HttpWebRequest.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace SmartFramework.Sage50c.Utilities
{
    public enum ContentType
    {
        xml
    }

    public static class HTTPUtility
    {
        private class Reply
        {
            public bool Success;
            public int Status;
            public string Body;
            public string Error;
            public string ErrorMessage;
        }

        /// <summary>Joins a base address and a resource: a query ("?…") or a path that already has its slash is appended as is.</summary>
        private static string Join(string url, string resource)
        {
            if (string.IsNullOrEmpty(resource)) return url;
            if (resource.StartsWith("?") || url.EndsWith("/") || resource.StartsWith("/"))
                return url.EndsWith("/") && resource.StartsWith("/") ? url + resource.Substring(1) : url + resource;
            return url + "/" + resource;
        }

        private static HttpWebRequest Create(string url, string resource, string method, Dictionary<string, string> headers, int timeout,
            SecurityProtocolType securityProtocol, string accept)
        {
            if (securityProtocol != SecurityProtocolType.SystemDefault)
                ServicePointManager.SecurityProtocol = securityProtocol;
            var request = (HttpWebRequest)WebRequest.Create(Join(url, resource));
            request.Method = string.IsNullOrEmpty(method) ? "GET" : method;
            if (timeout > 0) { request.Timeout = timeout; request.ReadWriteTimeout = timeout; }
            if (!string.IsNullOrEmpty(accept)) request.Accept = accept;
            if (headers != null)
            {
                foreach (KeyValuePair<string, string> header in headers)
                {
                    if (string.Equals(header.Key, "Accept", StringComparison.OrdinalIgnoreCase)) request.Accept = header.Value;
                    else if (string.Equals(header.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) request.ContentType = header.Value;
                    else request.Headers[header.Key] = header.Value;
                }
            }
            return request;
        }

        private static Reply Send(HttpWebRequest request, string body, string contentType)
        {
            var reply = new Reply();
            try
            {
                if (body != null && request.Method != "GET")
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    if (!string.IsNullOrEmpty(contentType)) request.ContentType = contentType;
                    request.ContentLength = bytes.Length;
                    using (Stream stream = request.GetRequestStream())
                        stream.Write(bytes, 0, bytes.Length);
                }
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    reply.Status = (int)response.StatusCode;
                    reply.Body = ReadBody(response);
                    reply.Success = reply.Status >= 200 && reply.Status < 300;
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse response)
            {
                using (response)
                {
                    reply.Status = (int)response.StatusCode;
                    reply.Body = ReadBody(response);
                    reply.Error = "HTTP " + reply.Status + " " + response.StatusDescription;
                }
                reply.ErrorMessage = string.IsNullOrEmpty(reply.Body) ? reply.Error : reply.Body;
            }
            catch (Exception ex)
            {
                reply.Error = ex.GetType().Name;
                reply.ErrorMessage = ex.Message;
            }
            return reply;
        }

        private static string ReadBody(HttpWebResponse response)
        {
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }

        private static T Parse<T>(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return default(T);
            if (typeof(T) == typeof(string)) return (T)(object)text;
            try
            {
                return JsonConvert.DeserializeObject<T>(text);
            }
            catch (JsonException)
            {
                return default(T);
            }
        }

        /// <summary>Sends a request; a 2xx answer is read as TResponse, any other as TError.</summary>
        public static bool EXECUTE<TResponse, TError>(string url, string resource, string method, string body, Dictionary<string, string> headers,
            out TResponse response, out TError error, out string exception, out string exceptionMessage,
            string contentType = "application/json", int timeoutValue = 100000, SecurityProtocolType securityProtocol = SecurityProtocolType.SystemDefault)
        {
            Reply reply = Send(Create(url, resource, method, headers, timeoutValue, securityProtocol, null), body, contentType);
            response = reply.Success ? Parse<TResponse>(reply.Body) : default(TResponse);
            error = reply.Success ? default(TError) : Parse<TError>(reply.Body);
            exception = reply.Error;
            exceptionMessage = reply.ErrorMessage;
            return reply.Success;
        }

        /// <summary>Sends a request; a 2xx answer is read as TResponse. responseText is the answer as sent, errorMessage is empty when it worked.</summary>
        public static bool EXECUTE<TResponse>(string url, string resource, string method, string body, Dictionary<string, string> headers,
            out TResponse response, out string responseText, out string errorMessage,
            string contentType = "application/json", int timeout = 100000, SecurityProtocolType securityProtocol = SecurityProtocolType.SystemDefault)
        {
            Reply reply = Send(Create(url, resource, method, headers, timeout, securityProtocol, null), body, contentType);
            response = reply.Success ? Parse<TResponse>(reply.Body) : default(TResponse);
            responseText = reply.Body ?? string.Empty;
            errorMessage = reply.Success ? string.Empty : reply.ErrorMessage ?? string.Empty;
            return reply.Success;
        }

        /// <summary>Sends a request and returns the answer's text whatever its status (empty when nothing came back); user/password give basic authentication.</summary>
        public static string EXECUTE(string url, string resource, ContentType contentType, string body, Dictionary<string, string> headers,
            ref string user, ref string password, string method, int timeout, SecurityProtocolType securityProtocol)
        {
            HttpWebRequest request = Create(url, resource, method, headers, timeout, securityProtocol, null);
            if (!string.IsNullOrEmpty(user))
                request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
            return Send(request, body, contentType == ContentType.xml ? "text/xml; charset=utf-8" : null).Body ?? string.Empty;
        }

        /// <summary>Asynchronous form of EXECUTE&lt;TResponse, TError&gt;: (worked, answer, error answer, error, error message).</summary>
        public static Task<(bool, TResponse, TError, string, string)> EXECUTEAsync<TResponse, TError>(string url, string resource, string method, string body,
            Dictionary<string, string> headers, string userAgent, string contentType, int timeout, SecurityProtocolType securityProtocol, string accept)
        {
            return Task.Run(() =>
            {
                HttpWebRequest request = Create(url, resource, method, headers, timeout, securityProtocol, accept);
                if (!string.IsNullOrEmpty(userAgent)) request.UserAgent = userAgent;
                Reply reply = Send(request, body, contentType);
                return (reply.Success,
                    reply.Success ? Parse<TResponse>(reply.Body) : default(TResponse),
                    reply.Success ? default(TError) : Parse<TError>(reply.Body),
                    reply.Error,
                    reply.ErrorMessage);
            });
        }

        public static bool GET(string url, string resource, Dictionary<string, string> headers, ref string response, ref string httpMeta, ref string error)
        {
            Reply reply = Send(Create(url, resource, "GET", headers, 100000, SecurityProtocolType.SystemDefault, null), null, null);
            response = reply.Body;
            httpMeta = reply.Status > 0 ? reply.Status.ToString() : string.Empty;
            error = reply.ErrorMessage ?? string.Empty;
            return reply.Success;
        }

        /// <summary>The open answer to a GET (the caller reads and closes it), or null when the request failed.</summary>
        public static HttpWebResponse GETHttpWebResponse(string url, string resource, Dictionary<string, string> headers)
        {
            try
            {
                return (HttpWebResponse)Create(url, resource, "GET", headers, 100000, SecurityProtocolType.SystemDefault, null).GetResponse();
            }
            catch (WebException)
            {
                return null;
            }
        }
    }
}
