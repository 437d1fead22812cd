using System;
using System.Globalization;
using System.IO;
using System.Web;
using DraririxKernel;
using DraririxKernel.Date;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Now.Business;
using Now.Business.WorkFlows;
using Now.Entities;
using Now.Entities.Measure;

namespace Now.Web
{
    /// <summary>
    /// The start of the site: maps each api/* route to its workflow call and writes the result as JSON.
    /// Names and numbers that do not parse give the type's default, as model binding would.
    /// </summary>
    public class ApiHandler : IHttpHandler
    {
        /// <summary>
        /// The handler keeps no fields, so one instance can serve concurrent requests without
        /// sharing request data.
        /// </summary>
        public bool IsReusable => true;

        public void ProcessRequest(HttpContext context)
        {
            // Cuts the six characters of ~/api/ and lower-cases the rest, so ~/api/DC/Summary
            // becomes dc/summary and routes match in any case.
            var route = context.Request.AppRelativeCurrentExecutionFilePath.Substring("~/api/".Length).ToLowerInvariant();
            var result = Run(route, context.Request);
            context.Response.ContentType = "application/json";
            // Serialized with Json.NET's default settings. A JRaw result is written as it is
            // instead of being quoted as a string.
            context.Response.Write(JsonConvert.SerializeObject(result));
        }

        private static object Run(string route, HttpRequest request)
        {
            // A lookup of a missing key gives null. The helpers below map null to defaults, and
            // plain string arguments pass it on unchanged.
            var q = request.QueryString;
            switch (route)
            {
                case "dc/summary":
                    return DistributionCenterWorkflow.Instance.GetDistributionCenterData(Parse<PeriodTypes>(q["period"]), q["location"]);
                case "dc/receiving":
                    return DistributionCenterWorkflow.Instance.GetDistributionCenterReceivingData(Parse<PeriodTypes>(q["period"]), q["location"]);
                case "dc/received":
                    return DistributionCenterWorkflow.Instance.GetReceivedUnitsStatistics(q["interval"]);
                case "dc/dispatched":
                    return DistributionCenterWorkflow.Instance.GetDispatchedUnitsStatistics(q["interval"]);
                case "dc/picked":
                    return DistributionCenterWorkflow.Instance.GetPickedUnitsStatistics(q["interval"]);
                case "dc/pickingtime":
                    return DistributionCenterWorkflow.Instance.GetPickingTimeStatistics(q["interval"]);
                case "consolidation/dispatched":
                    // The presence of from alone picks the range overload; a missing to then
                    // becomes today at midnight.
                    return q["from"] == null
                        ? ConsolidationWorkflow.Instance.GetDispatchedOrdersStats()
                        : ConsolidationWorkflow.Instance.GetDispatchedOrdersStats(ParseDate(q["from"]), ParseDate(q["to"]));
                case "consolidation/countries":
                    return ConsolidationWorkflow.Instance.GetDeliveryCostCountriesStatistics();
                case "consolidation/costs":
                    return ConsolidationWorkflow.Instance.GetTotalDeliveryCosts();
                case "consolidation/bydate":
                    return ConsolidationWorkflow.Instance.GetDipatchedOrdersByDate(q["interval"]);
                case "revenue/now":
                    return RevenueWorkflow.Instance.GetRevenues();
                case "revenue/historical":
                    // Without from, the named period is built from local time. With from, a period
                    // is made from the two dates and the parsed type, so a missing period gives
                    // the enum's zero value.
                    return RevenueWorkflow.Instance.GetHistorical(q["from"] == null
                        ? Period.GetPeriod(Parse<PeriodTypes>(q["period"]), false)
                        : new Period { From = ParseDate(q["from"]), To = ParseDate(q["to"]), PeriodType = Parse<PeriodTypes>(q["period"]) });
                case "revenue/series":
                    return RevenueWorkflow.Instance.GetRevenueSeries(q["country"]);
                case "revenue/sectors":
                    return RevenueWorkflow.Instance.GetSectors();
                case "flashfrenzy/static":
                    return FlashFrenzyWorkflow.Instance.GetStaticRevenue(q["name"], ParseDate(q["start"]));
                case "flashfrenzy/dynamic":
                    // A missing now means the current moment, unlike ParseDate's fallback, which
                    // is today at midnight.
                    return FlashFrenzyWorkflow.Instance.GetDynamicRevenue(q["name"], q["now"] == null ? DateTime.Now : ParseDate(q["now"]));
                case "now/model":
                    return DashboardsWorkflow.Instance.GetNowModel();
                case "now/sites":
                    return DashboardsWorkflow.Instance.GetCachedNowSitesSummaries(Parse<PeriodTypes>(q["period"]));
                case "now/history":
                    return DashboardsWorkflow.Instance.GetNowHistorySitesSummaries();
                case "now/sales":
                    return DashboardsWorkflow.Instance.GetNowSalesSummaries(Parse<PeriodTypes>(q["period"]));
                case "now/moment":
                    return DashboardsWorkflow.Instance.GetNowMomentRevenue(Parse<PeriodTypes>(q["period"]));
                case "now/sectors":
                    return DashboardsWorkflow.Instance.GetSectors();
                case "check/ip":
                    return DashboardsWorkflow.Instance.GetUserIPAddress();
                case "check/headers":
                    // JRaw makes Json.NET embed these strings as raw JSON rather than as string
                    // values, so they must already be valid JSON.
                    return new JRaw(DashboardsWorkflow.Instance.GetHeaderValues());
                case "check/server":
                    return new JRaw(DashboardsWorkflow.Instance.GetServerValues());
                case "menu/left":
                    return ApiWorkflow.Instance.GetLeftMenu(q["view"]);
                case "menu/main":
                    return ApiWorkflow.Instance.GetMainMenu();
                case "account/signin":
                    return SignIn.Run(q["user"]);
                case "measure/summary":
                    return MeasureWorkflow.Instance.GetSummary(Parse<MeasureSummaryPeriods>(q["period"]), q["filter"], ParseDate(q["date"]), ParseFilter(request));
                case "measure/flash":
                    // A year or week that is missing or unreadable reaches the workflow as 0.
                    return MeasureWorkflow.Instance.GetFlash(ParseInt(q["year"]), ParseInt(q["week"]), q["filter"], ParseFilter(request));
                case "measure/filters":
                    return MeasureWorkflow.Instance.GetSummaryFilter();
                case "measure/upload":
                    return Upload(request);
                case "measurecommon/summary":
                    return MeasureServiceWorkflow.Instance.GetSummary(Parse<MeasureSummaryPeriods>(q["period"]), q["measures"], ParseDate(q["date"]), ParseFilter(request), Parse<MeasureBudgetTypes>(q["budget"]));
                case "measurecommon/flash":
                    return MeasureServiceWorkflow.Instance.GetFlash(ParseInt(q["year"]), ParseInt(q["week"]), q["measures"], ParseDate(q["date"]), ParseFilter(request), Parse<MeasureBudgetTypes>(q["budget"]));
                case "measurecommon/filters":
                    return MeasureServiceWorkflow.Instance.GetFilters();
                default:
                    // HttpException carries the 404 status to the ASP.NET pipeline.
                    throw new HttpException(404, "Unknown route " + route);
            }
        }

        /// <summary>
        /// Replaces the configured budget or actual file with the request body and reloads it.
        /// </summary>
        private static object Upload(HttpRequest request)
        {
            var kind = request.QueryString["kind"];
            // Any other method or kind is refused before anything is written.
            if (request.HttpMethod != "POST" || (kind != "budget" && kind != "actual"))
                throw new HttpException(400, "POST with kind=budget or kind=actual");
            var settings = DraririxConfig.AppSettings;
            // MapPath resolves the configured folder against the application, and the file name is
            // chosen by kind.
            var path = Path.Combine(request.MapPath(NowWebConfig.MeasureFileFolder(settings)),
                kind == "budget" ? NowWebConfig.MeasureBudgetFileName(settings) : NowWebConfig.MeasureActualFileName(settings));
            // File.Create replaces an existing file. The using block closes it before the reload,
            // so the loader reads the complete body from a released file.
            using (var file = File.Create(path))
                request.InputStream.CopyTo(file);
            if (kind == "budget")
                MeasureWorkflow.Instance.LoadBudgetFile(path);
            else
                MeasureWorkflow.Instance.LoadActualFile(path);
            // Serialized as true once the file has been written and the reload call has returned.
            return true;
        }

        private static T Parse<T>(string value) where T : struct
        {
            T result;
            // Ignores case and also accepts numeric strings, whether or not they match a defined
            // member. On failure, including null, result stays default(T), the enum's zero value,
            // so period=foo acts like the member with value 0.
            Enum.TryParse(value, true, out result);
            return result;
        }

        private static int ParseInt(string value)
        {
            int result;
            // Uses invariant culture and allows surrounding white space and a leading sign.
            // Anything else, such as 12a or an empty value, leaves 0.
            int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
            return result;
        }

        /// <summary>Dates come as yyyy-MM-dd (or yyyy-MM-ddTHH:mm); a missing or unreadable one is today.</summary>
        private static DateTime ParseDate(string value)
        {
            DateTime result;
            // Accepts these exact layouts only: seconds, a zone or any other layout fail and give
            // today at midnight. A parsed value has Kind Unspecified.
            return DateTime.TryParseExact(value, new[] { "yyyy-MM-dd", "yyyy-MM-ddTHH:mm" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out result)
                ? result
                : DateTime.Today;
        }

        /// <summary>Fills each string member of the filter from the query key of the same name.</summary>
        private static MeasureObjectFilter ParseFilter(HttpRequest request)
        {
            var filter = new MeasureObjectFilter();
            // Reads the public properties by reflection, so a new string property on the filter is
            // picked up without changes here, while non-string properties keep their defaults.
            foreach (var property in typeof(MeasureObjectFilter).GetProperties())
                if (property.PropertyType == typeof(string) && request.QueryString[property.Name] != null)
                    property.SetValue(filter, request.QueryString[property.Name]);
            return filter;
        }
    }
}
