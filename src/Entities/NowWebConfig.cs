/*
 * Static readers that take the appSettings or connection-strings collection from the caller and
 * return one named entry from it, so they hold no state and read no configuration on their own.
 * String settings come back as stored, and a missing key gives null.
 */
using System.Collections.Specialized;
using System.Configuration;

namespace Now.Entities
{
    /// <summary>
    /// Typed access to the site's settings (Web.config appSettings and connection strings).
    /// </summary>
    public static class NowWebConfig
    {
        public static string TimeZone(NameValueCollection appSettings)
        {
            return appSettings["TimeZone"];
        }

        public static string DefaultTimeZone(NameValueCollection appSettings)
        {
            return appSettings["DefaultTimeZone"];
        }

        public static bool UseRandomNumbers(NameValueCollection appSettings)
        {
            bool result;
            // A missing key gives null, which TryParse rejects, so an absent or non-boolean value
            // reads as false; the parse ignores case, so "True" and "true" both give true.
            return bool.TryParse(appSettings["UseRandomNumbers"], out result) && result;
        }

        public static bool ShowMeasureTeams(NameValueCollection appSettings)
        {
            bool result;
            return bool.TryParse(appSettings["ShowMeasureTeams"], out result) && result;
        }

        public static byte MaxOrigin(NameValueCollection appSettings)
        {
            byte result;
            // A missing key, a non-number or a value outside 0 to 255 gives 0; for example, "300"
            // overflows byte and yields 0.
            return byte.TryParse(appSettings["MaxOrigin"], out result) ? result : (byte)0;
        }

        public static string MeasureApiUrl(NameValueCollection appSettings)
        {
            return appSettings["MeasureApiUrl"];
        }

        public static string MeasureFileFolder(NameValueCollection appSettings)
        {
            return appSettings["MeasureFileFolder"];
        }

        public static string MeasureBudgetFileName(NameValueCollection appSettings)
        {
            return appSettings["MeasureBudgetFileName"];
        }

        public static string MeasureActualFileName(NameValueCollection appSettings)
        {
            return appSettings["MeasureActualFileName"];
        }

        public static string MeasureDB(ConnectionStringSettingsCollection connectionStrings)
        {
            var setting = connectionStrings["MeasureDB"];
            // The collection's indexer gives null for an unknown name, so a missing MeasureDB
            // entry returns null instead of throwing.
            return setting == null ? null : setting.ConnectionString;
        }
    }
}
