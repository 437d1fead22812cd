/*
 * Works out the client's IP address for a request by checking a fixed, ordered list of server
 * variables, falling back to the request's UserHostAddress. Each entry records whether its value
 * is a comma-separated chain, in which case the last address in it is used.
 */
#region

using System.Linq;
using System.Web;
using DraririxKernel.Extensions;

#endregion

namespace Now.Business.WorkFlows
{
    public static class AspNetExtensions
    {
        /// <summary>
        /// Pairs a server-variable name with whether its value is treated as a comma-separated
        /// chain of addresses.
        /// </summary>
        private sealed class HeaderItem
        {
            public readonly string Key;
            public readonly bool Split;

            public HeaderItem(string key, bool split)
            {
                Key = key;
                Split = split;
            }
        }

        /// <summary>
        /// Order is the lookup priority: the first server variable with a non-blank value wins, and
        /// REMOTE_ADDR, the socket address, comes first: the forwarding headers, which a client can
        /// set itself, are read only when it is blank.
        /// </summary>
        private static readonly HeaderItem[] HeaderItems = new[]
            {
                new HeaderItem("REMOTE_ADDR", false),
                new HeaderItem("HTTP_X_COMING_FROM", false),
                new HeaderItem("HTTP_X_FORWARDED_FOR", true),
                new HeaderItem("HTTP_X_FORWARDED", false),
                new HeaderItem("HTTP_VIA", false),
                new HeaderItem("HTTP_COMING_FROM", false),
                new HeaderItem("HTTP_FORWARDED_FOR", true),
                new HeaderItem("HTTP_FORWARDED", true),
                new HeaderItem("CLIENT_IP", false),
                new HeaderItem("FORWARDED", false),
                new HeaderItem("HTTP_CLIENT_IP", false),
                new HeaderItem("X-Forwarded-For", true),
                new HeaderItem("X_FORWARDED_FOR", true),
                new HeaderItem("REMOTE_HOST", false),
                new HeaderItem("HTTP_X_CLUSTER_CLIENT_IP", false)
            };

        public static string GetClientIP(this HttpRequest request)
        {
            // A null request gives an empty string instead of throwing.
            if (request == null) return string.Empty;

            foreach (var headerItem in HeaderItems)
            {
                var headerValue = request.ServerVariables[headerItem.Key];
                if (headerValue.IsNullOrTrimEmpty()) continue;

                if (headerItem.Split || headerValue.Contains(","))
                {
                    return headerValue.Split(',').Last().Trim();
                }

                return headerValue.Trim();
            }

            // Reached only when every listed variable is missing or blank.
            return request.UserHostAddress;
        }
    }
}
