/*
 * Sends HTTP requests to the running site, resolving each path against one base address. Each
 * instance keeps its own cookie container, so a sign-in sets the session for that instance's later
 * calls. Send returns the status and body even for error statuses; GetJson builds on it, demanding
 * 200 and parsing the body as JSON.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Now.Tests
{
    /// <summary>
    /// Calls the running site (scripts/start.sh) over HTTP, keeping its cookies. The address comes from
    /// NOW_URL, by default http://127.0.0.1:8088/.
    /// </summary>
    public class SiteClient
    {
        /// <summary>
        /// Read once when the type is first used, so changing NOW_URL afterwards has no effect.
        /// </summary>
        public static readonly Uri BaseUrl = new Uri(Environment.GetEnvironmentVariable("NOW_URL") ?? "http://127.0.0.1:8088/");

        /// <summary>
        /// Per instance: a new SiteClient starts with no session.
        /// </summary>
        public CookieContainer Cookies { get; } = new CookieContainer();

        public (HttpStatusCode Status, string Body) Send(string method, string path, string body = null, WebHeaderCollection headers = null)
        {
            // Relative resolution means a path starting with '/' would drop any path in BaseUrl,
            // and a BaseUrl without a trailing '/' would lose its last segment.
            var request = (HttpWebRequest)WebRequest.Create(new Uri(BaseUrl, path));
            request.Method = method;
            request.CookieContainer = Cookies;
            if (headers != null)
                request.Headers.Add(headers);
            // Any body is sent as UTF-8 labelled text/csv, whatever it holds; the request stream
            // must be written before GetResponse.
            if (body != null)
            {
                var bytes = Encoding.UTF8.GetBytes(body);
                request.ContentType = "text/csv";
                using (var stream = request.GetRequestStream())
                    stream.Write(bytes, 0, bytes.Length);
            }
            HttpWebResponse response;
            // GetResponse throws WebException for 4xx and 5xx statuses. The filter takes only
            // exceptions carrying a response, so their status and body are returned. Failures with
            // no response, such as a refused connection, still propagate.
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                response = (HttpWebResponse)e.Response;
            }
            // The whole body is read as text, and the response and reader are disposed even if
            // reading fails.
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
                return (response.StatusCode, reader.ReadToEnd());
        }

        /// <summary>GET of a route answering JSON; fails on any status but 200.</summary>
        public JToken GetJson(string path, WebHeaderCollection headers = null)
        {
            var (status, body) = Send("GET", path, null, headers);
            // The message carries the path, the numeric status and the body, e.g. "api/menu/main
            // answered 500: ...".
            if (status != HttpStatusCode.OK)
                throw new InvalidOperationException(path + " answered " + (int)status + ": " + body);
            // JToken accepts any JSON value, including arrays, strings and null.
            return JToken.Parse(body);
        }
    }
}
