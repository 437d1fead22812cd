// Stand-in for the maker's kernel library: only the members this project calls.
using System.Collections.Specialized;

namespace DraririxKernel.Repositories.Mock
{
    public static class RepositoriesMockAppSettings
    {
        /// <summary>The UseDbRepository setting: true for the database repositories, false (or unset) for the mock ones.</summary>
        public static bool UseDbRepository(NameValueCollection appSettings)
        {
            bool result;
            return bool.TryParse(appSettings["UseDbRepository"], out result) && result;
        }
    }
}
