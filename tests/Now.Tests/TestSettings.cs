using System.Configuration;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Now.Tests
{
    /// <summary>
    /// Changes the test run's own configuration file, the way an operator edits Web.config.
    /// </summary>
    public static class TestSettings
    {
        private static readonly object Lock = new object();
        private static bool _initialized;

        public static void Init()
        {
            lock (Lock)
            {
                if (_initialized) return;
                Reload();
                _initialized = true;
            }
        }

        public static void Set(string key, string value)
        {
            lock (Lock)
            {
                var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                config.AppSettings.Settings.Remove(key);
                config.AppSettings.Settings.Add(key, value);
                config.Save();
                Reload();
                _initialized = true;
            }
        }

        /// <summary>
        /// Mono's RefreshSection does nothing, so a fresh client configuration system is put in and the
        /// next read opens the saved file again. Mono's first HttpUtility or HttpContext use swaps in
        /// System.Web's system, which reads no appSettings from this file: that swap is made first.
        /// </summary>
        internal static void Reload()
        {
            RuntimeHelpers.RunClassConstructor(typeof(System.Web.HttpRuntime).TypeHandle);
            System.Web.HttpUtility.UrlEncode(" ");
            var client = typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
            typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, System.Activator.CreateInstance(client, true));
        }
    }
}
