using System.Configuration;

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
                ConfigurationManager.RefreshSection("appSettings");
                ConfigurationManager.RefreshSection("connectionStrings");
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
                ConfigurationManager.RefreshSection("appSettings");
                _initialized = true;
            }
        }

        public static void SetConnectionString(string name, string value)
        {
            lock (Lock)
            {
                var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                config.ConnectionStrings.ConnectionStrings.Remove(name);
                config.ConnectionStrings.ConnectionStrings.Add(new ConnectionStringSettings(name, value));
                config.Save();
                ConfigurationManager.RefreshSection("connectionStrings");
                _initialized = true;
            }
        }
    }
}
