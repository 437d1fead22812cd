using System;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace Now.Tests
{
    /// <summary>
    /// A request of the site in src/Web for unit tests. Mono's SimpleWorkerRequest maps no path
    /// outside a real host, so MapPath is given here, and HttpRuntime reads the application's
    /// paths from the AppDomain data.
    /// </summary>
    public class TestHttpContext : SimpleWorkerRequest
    {
        public static readonly string SitePath = FindSite();

        /// <summary>
        /// Mono's HttpRuntime, on first use, puts in a web configuration system that, outside a host,
        /// does not find the test's App.config; the client one is put back.
        /// </summary>
        static TestHttpContext()
        {
            TestSettings.Reload();
        }

        private TestHttpContext() : base("/", SitePath, "default.aspx", string.Empty, new StringWriter())
        {
        }

        public override string MapPath(string virtualPath)
        {
            return Path.Combine(SitePath, virtualPath.TrimStart('~', '/'));
        }

        /// <summary>Makes HttpContext.Current a GET request of the site, so Server.MapPath("~/...") works.</summary>
        public static HttpContext Start()
        {
            AppDomain.CurrentDomain.SetData(".appPath", SitePath + Path.DirectorySeparatorChar);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            return HttpContext.Current = new HttpContext(new TestHttpContext());
        }

        private static string FindSite()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "src", "Web")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "src", "Web");
        }
    }
}
