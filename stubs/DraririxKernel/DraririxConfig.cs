// Stand-in for the maker's kernel library: only the members this project calls.
using System.Collections.Specialized;
using System.Configuration;

namespace DraririxKernel
{
    /// <summary>
    /// The application's settings, read from its configuration file (Web.config or the test's App.config).
    /// </summary>
    public static class DraririxConfig
    {
        public static NameValueCollection AppSettings => ConfigurationManager.AppSettings;

        public static ConnectionStringSettingsCollection ConnectionStrings => ConfigurationManager.ConnectionStrings;
    }
}
