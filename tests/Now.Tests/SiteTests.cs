/*
 * Runs requests against the live site and checks the answers against database rows seeded for each
 * test. The constructor inserts three invoices and three registrations on a day twenty days back,
 * and Dispose deletes them again. The expected numbers follow from those rows. Hour 9 has invoices
 * of 10.00 and 5.50 (15.50) and two registrations. Hour 11 adds 20.00 and one more registration,
 * for running totals of 35.50 and 3. Other tests cover menus, header handling and the measure file
 * upload.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using DraririxKernel.Date;
using DraririxKernel.Extensions;
using DraririxKernel.Web;
using Newtonsoft.Json.Linq;
using Npgsql;
using Xunit;

namespace Now.Tests
{
    /// <summary>
    /// Jobs that need a live request, called over HTTP on the site started by scripts/start.sh. The
    /// flash-frenzy board starts once per site process, so these expect a freshly started site.
    /// </summary>
    public class SiteTests : IDisposable
    {
        /// <summary>
        /// Tags the seeded invoices so Dispose can find them.
        /// </summary>
        private const string Sale = "SiteTests";
        /// <summary>
        /// Midnight twenty days ago, fixed when the type is first used.
        /// </summary>
        private static readonly DateTime Start = DateTime.Today.AddDays(-20);
        private static readonly string AppData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../src/Web/App_Data");

        private readonly SiteClient _site = new SiteClient();
        /// <summary>
        /// These are 09:06, 09:12 and 11:30, i.e. two registrations in hour 9 and one in hour 11.
        /// </summary>
        private readonly DateTime[] _registrations = { Start.AddHours(9.1), Start.AddHours(9.2), Start.AddHours(11.5) };

        public SiteTests()
        {
            // Resets the configuration system once before MeasureDB is read from the connection
            // strings.
            TestSettings.Init();
            // Invoices at 09:15, 09:45 and 11:06, all AU, with revenue 10.00, 5.50 and 20.00.
            Execute("INSERT INTO invoices (invoice_time, country, origin, sale, items, revenue) VALUES " +
                    "(@h9a, 'AU', 0, @sale, 1, 10.00), (@h9b, 'AU', 0, @sale, 1, 5.50), (@h11, 'AU', 0, @sale, 2, 20.00)",
                new NpgsqlParameter("h9a", Start.AddHours(9.25)), new NpgsqlParameter("h9b", Start.AddHours(9.75)),
                new NpgsqlParameter("h11", Start.AddHours(11.1)), new NpgsqlParameter("sale", Sale));
            foreach (var time in _registrations)
                Execute("INSERT INTO registrations (registration_time) VALUES (@t)", new NpgsqlParameter("t", time));
        }

        public void Dispose()
        {
            // Also removes the NZ invoice added by the historical range test, since it carries the
            // same sale tag.
            Execute("DELETE FROM invoices WHERE sale = @sale", new NpgsqlParameter("sale", Sale));
            // The array parameter with ANY matches rows by exact timestamp.
            Execute("DELETE FROM registrations WHERE registration_time = ANY(@t)", new NpgsqlParameter("t", _registrations));
        }

        /// <summary>
        /// Each statement opens and disposes its own connection; the affected row count is ignored.
        /// </summary>
        private static void Execute(string sql, params NpgsqlParameter[] parameters)
        {
            using (var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["MeasureDB"].ConnectionString))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                command.Parameters.AddRange(parameters);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Single throws unless exactly one series in the field has that name; points come back in
        /// the board's order.
        /// </summary>
        private static (DateTime X, decimal Y)[] Points(JToken board, string field, string name)
        {
            return board[field].Single(s => (string)s["Name"] == name)["Series"]
                .Select(p => ((DateTime)p["X"], (decimal)p["Y"])).ToArray();
        }

        [Fact]
        public void StaticBoardLaysPastEventsOnTheStartAndAddsLiveHours()
        {
            var board = _site.GetJson("api/flashfrenzy/static?name=Live&start=" + Start.ToString("yyyy-MM-dd"));

            var files = new[] { ("May'13", "2013 May FF.csv"), ("Nov'13", "2013 Nov FF.csv"), ("May'14", "2014 May FF.csv"), ("Oct'14", "2014 Oct FF.csv") };
            foreach (var (name, file) in files)
            {
                // The header row is skipped and values are parsed with the invariant culture.
                // Columns 0 and 1 are whole days and hours added to Start, so a row starting "1,3"
                // lands at Start plus 1 day 3 hours.
                var rows = File.ReadAllLines(Path.Combine(AppData, "FFData", file)).Skip(1)
                    .Select(l => l.Split(',').Select(v => decimal.Parse(v, CultureInfo.InvariantCulture)).ToArray())
                    .Select(v => (X: Start.AddDays((int)v[0]).AddHours((int)v[1]), Hourly: v[2], Revenue: v[3], Users: v[4])).ToArray();
                // RA is compared with column 3, RH with column 2 and UA with column 4.
                Assert.Equal(rows.Select(r => (r.X, r.Revenue)), Points(board, "RA", name));
                Assert.Equal(rows.Select(r => (r.X, r.Hourly)), Points(board, "RH", name));
                Assert.Equal(rows.Select(r => (r.X, r.Users)), Points(board, "UA", name));
            }
            // Live has no point at hour 10 because nothing was seeded there. RA and UA run
            // cumulatively (15.50 then 35.50; 2 then 3), while RH is per hour (15.50 then 20.00).
            Assert.Equal(new[] { (Start.AddHours(9), 15.50m), (Start.AddHours(11), 35.50m) }, Points(board, "RA", "Live"));
            Assert.Equal(new[] { (Start.AddHours(9), 15.50m), (Start.AddHours(11), 20.00m) }, Points(board, "RH", "Live"));
            Assert.Equal(new[] { (Start.AddHours(9), 2m), (Start.AddHours(11), 3m) }, Points(board, "UA", "Live"));
        }

        [Fact]
        public void DynamicBoardRunsFromTheStartToTheGivenTime()
        {
            // Sets up the Live board from Start before the dynamic request; the answer is
            // discarded.
            _site.GetJson("api/flashfrenzy/static?name=Live&start=" + Start.ToString("yyyy-MM-dd"));

            // A cutoff of 10:00 leaves only the hour-9 bucket; the 11:06 invoice and 11:30
            // registration fall after it.
            var board = _site.GetJson("api/flashfrenzy/dynamic?name=Now&now=" + Start.AddHours(10).ToString("yyyy-MM-ddTHH:mm"));

            Assert.Equal(new[] { (Start.AddHours(9), 15.50m) }, Points(board, "RA", "Now"));
            Assert.Equal(new[] { (Start.AddHours(9), 15.50m) }, Points(board, "RH", "Now"));
            Assert.Equal(new[] { (Start.AddHours(9), 2m) }, Points(board, "UA", "Now"));
        }

        [Fact]
        public void HistoricalRangeGivesOnlyThatRangesInvoices()
        {
            // An invoice at the current time, outside the requested range, which must not be
            // counted.
            Execute("INSERT INTO invoices (invoice_time, country, origin, sale, items, revenue) VALUES (@t, 'NZ', 0, @sale, 1, 99.00)",
                new NpgsqlParameter("t", DateTime.Now), new NpgsqlParameter("sale", Sale));

            var range = _site.GetJson("api/revenue/historical?period=Range&from=" + Start.ToString("yyyy-MM-dd") + "&to=" + Start.AddDays(1).ToString("yyyy-MM-dd"));

            // The three seeded invoices total 10.00 + 5.50 + 20.00 = 35.50.
            Assert.Equal(35.50m, (decimal)range["Now"]["PerDay"]);
            Assert.Equal(new[] { ("AU", 35.50m) }, range["Countries"].Select(c => ((string)c["Country"], (decimal)c["Revenue"])));
            Assert.Equal(new[] { (Sale, 35.50m) }, range["Sales"].Select(c => ((string)c["Sale"], (decimal)c["Revenue"])));
        }

        [Fact]
        public void LeftMenuMatchesTheViewIgnoringCaseAndGivesNullForAnEmptyName()
        {
            var menu = _site.GetJson("api/menu/left?view=Revenue/Overview");

            // The BiWeek display name is expected with its spaces turned into non-breaking spaces.
            Assert.Equal(new[] { (PeriodTypes.Day.GetDisplayName(), "Day"), (PeriodTypes.BiWeek.GetDisplayName().Replace(" ", SpecialSymbols.NBSP), "BiWeek") },
                menu.Select(n => ((string)n["Name"], (string)n["Filter"])));
            // An empty view answers JSON null, which parses to a token of type Null.
            Assert.Equal(JTokenType.Null, _site.GetJson("api/menu/left?view=").Type);
        }

        [Fact]
        public void ClientIpIsTheRemoteAddress_NotAForwardedOrFromHeaderTheClientSends()
        {
            // Forged forwarding and From headers must not change the reported address; the test
            // expects the client and site on the same machine.
            var forwarded = new WebHeaderCollection { { "X-Forwarded-For", "10.1.2.3, 10.9.8.7" } };
            var from = new WebHeaderCollection { { "From", "someone@example.com" } };

            Assert.Equal("127.0.0.1", (string)_site.GetJson("api/check/ip", forwarded));
            Assert.Equal("127.0.0.1", (string)_site.GetJson("api/check/ip", from));
            Assert.Equal("127.0.0.1", (string)_site.GetJson("api/check/ip"));
        }

        [Fact]
        public void HeadersAndServerVariablesEchoTheRequest()
        {
            var headers = new WebHeaderCollection { { "X-Site-Test", "echo me" } };

            Assert.Equal("echo me", (string)_site.GetJson("api/check/headers", headers)["X-Site-Test"]);
            // The server variables name the header HTTP_X_SITE_TEST, upper case with dashes turned
            // into underscores.
            Assert.Equal("echo me", (string)_site.GetJson("api/check/server", headers)["HTTP_X_SITE_TEST"]);
        }

        [Fact]
        public void UploadReplacesTheActualFileAndReloadsIt()
        {
            // The file is read before the upload so the finally block can put it back.
            var path = Path.Combine(AppData, "Measure", "Actual.csv");
            var original = File.ReadAllText(path);
            try
            {
                // Keeps the first line as the header; a file with no newline makes IndexOf return
                // -1 and Substring throw.
                var header = original.Substring(0, original.IndexOf('\n'));
                var (status, _) = _site.Send("POST", "api/measure/upload?kind=actual", header + "\n2025-07-02,East,Umbrella,Tools,Active,Team C,Cid\n");

                Assert.Equal(HttpStatusCode.OK, status);
                // Each filter must hold exactly one node. The space in "Team C" comes back as
                // "Team+C".
                Assert.Equal(new[] { "East", "Umbrella", "Tools", "Active", "Team+C", "Cid" },
                    _site.GetJson("api/measure/filters").Select(f => (string)f["Nodes"].Single()["Filter"]));
            }
            finally
            {
                // Restores the original content through the same upload, even when an assertion
                // failed; its status is ignored.
                _site.Send("POST", "api/measure/upload?kind=actual", original);
            }
        }
    }
}
