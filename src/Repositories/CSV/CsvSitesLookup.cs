using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using DraririxKernel.Dataspace;

namespace Now.Repositories.CSV
{
    /// <summary>
    /// The sites of App_Data/Sites.csv (columns Name, Code, Active), read once, on first access to
    /// Instance, which needs a live HttpContext to map the path.
    /// </summary>
    public class CsvSitesLookup
    {
        private static readonly Lazy<CsvSitesLookup> _instance = new Lazy<CsvSitesLookup>(() =>
            new CsvSitesLookup(Path.Combine(HttpContext.Current.Server.MapPath("~/App_Data"), "Sites.csv")));

        private readonly List<CsvSite> _sites;

        private CsvSitesLookup(string path)
        {
            _sites = DataHelper.ReadCsv(path, null).Select(row => new CsvSite
            {
                Name = (string)row["Name"],
                Code = (string)row["Code"],
                Active = bool.Parse((string)row["Active"])
            }).ToList();
        }

        public static CsvSitesLookup Instance => _instance.Value;

        public IEnumerable<CsvSite> GetSites(bool activeOnly)
        {
            return _sites.Where(site => site.Active || !activeOnly).ToList();
        }
    }

    public class CsvSite
    {
        public string Name { get; set; }
        public string Code { get; set; }
        public bool Active { get; set; }
    }
}
