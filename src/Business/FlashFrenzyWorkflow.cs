/*
 * Builds time series for charts that lay the hourly figures of earlier events, loaded from CSV
 * files, over the live figures of a current event. A single lazily created instance loads the CSV
 * rows once. GetStaticRevenue then, under a lock, shifts every past series onto the current start
 * date and adds live series for up to three days. GetDynamicRevenue rebuilds only the live series,
 * up to a given time. Live points come from RevenueWorkflow hourly revenue and registration
 * queries, and the cumulative charts get running totals.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using DraririxKernel.Dataspace;
using DraririxKernel.Extensions;
using DraririxKernel.Web;
using Now.Entities;
using Now.Repositories;

namespace Now.Business
{
	public class FlashFrenzyWorkflow
	{
		#region class CsvData

		/// <summary>
		/// One parsed CSV row. DateOffset is a day count and Hour an hour count; both are added to
		/// the current start date to place the row on the shared time axis.
		/// </summary>
		private class CsvData
		{
			public int DateOffset { get; set; }
			public int Hour { get; set; }
			public decimal HourlyRevenue { get; set; }
			public decimal CumulativeRevenue { get; set; }
			public long CumulativeNewUsers { get; set; }
		}

		#endregion

		#region Singleton

		/// <summary>
		/// Lazy with a factory uses thread-safe, cached creation, so an exception thrown while
		/// loading the CSVs is stored and rethrown on every later Instance read.
		/// </summary>
		private static readonly Lazy<FlashFrenzyWorkflow> _instance = new Lazy<FlashFrenzyWorkflow>(() => new FlashFrenzyWorkflow());

		public static FlashFrenzyWorkflow Instance
		{
			get { return _instance.Value; }
		}

		#endregion

		/// <summary>
		/// Parsed rows per label of _filesList. They are filled once in the constructor and only
		/// read afterwards, which is why a plain Dictionary is used beside the lock.
		/// </summary>
		private readonly Dictionary<string, CsvData[]> _csvDatas;
		private readonly object _startLock = new object();

		/// <summary>
		/// Series keyed by label. Past-event keys come from _filesList and the live key from the
		/// name given to GetStaticRevenue. These dictionaries are cleared and refilled each time
		/// StartNewFlashFrenzy runs while Started is false.
		/// </summary>
		private readonly ConcurrentDictionary<string, HighChart2DSeries<DateTime, decimal>> _revenueAccumSeries = new ConcurrentDictionary<string, HighChart2DSeries<DateTime, decimal>>();
		private readonly ConcurrentDictionary<string, HighChart2DSeries<DateTime, decimal>> _revenueHourlySeries = new ConcurrentDictionary<string, HighChart2DSeries<DateTime, decimal>>();
		private readonly ConcurrentDictionary<string, HighChart2DSeries<DateTime, long>> _newUsersAccumSeries = new ConcurrentDictionary<string, HighChart2DSeries<DateTime, long>>();
		private readonly ConcurrentDictionary<string, HighChart2DSeries<DateTime, long>> _newUsersHourlySeries = new ConcurrentDictionary<string, HighChart2DSeries<DateTime, long>>();
		/// <summary>
		/// Each past-event label becomes a series key and its chart name; the value is the file
		/// name under App_Data/FFData.
		/// </summary>
		private readonly Dictionary<string, string> _filesList =
			new Dictionary<string, string> {
				{"May'13", "2013 May FF.csv"},
				{"Nov'13", "2013 Nov FF.csv"},
				{"May'14", "2014 May FF.csv"},
				{"Oct'14", "2014 Oct FF.csv"}
			};

		/// <summary>
		/// Runs on the first Instance access. Loading reads HttpContext.Current, so that first
		/// access must happen during a web request.
		/// </summary>
		private FlashFrenzyWorkflow()
		{
			_csvDatas = LoadCsv();
			Started = false;
		}

		private Dictionary<string, CsvData[]> LoadCsv()
		{
			Dictionary<string, CsvData[]> res = new Dictionary<string, CsvData[]>();
			foreach (var kvp in _filesList)
			{
				string path = Path.Combine(HttpContext.Current.Server.MapPath("~/App_Data/FFData"), kvp.Value);
				// Rows are read by column header. Values are parsed with the invariant culture, so
				// they read the same on any server locale, and an unparsable value throws and
				// aborts the whole load.
				var datas = DataHelper.ReadCsv(path, null);
				res.Add(kvp.Key,
				        datas.Select(p => new CsvData
					        {
						        DateOffset = int.Parse(p["DATE"].ToString(), CultureInfo.InvariantCulture),
						        Hour = int.Parse(p["TIME"].ToString(), CultureInfo.InvariantCulture),
						        HourlyRevenue = decimal.Parse(p["HOURLY REVENUE"].ToString(), CultureInfo.InvariantCulture),
						        CumulativeRevenue = decimal.Parse(p["CUMULATIVE REVENUE"].ToString(), CultureInfo.InvariantCulture),
						        CumulativeNewUsers = long.Parse(p["CUMULATIVE NEW USERS"].ToString(), CultureInfo.InvariantCulture),
					        }
					        ).ToArray());
			}
			return res;
		}

		public bool Started { get; private set; }
		public string Name { get; private set; }
		public DateTime StartDate { get; private set; }

		/// <summary>
		/// Returns at once when Started is true, so later calls with another name or date keep the
		/// first event's series.
		/// </summary>
		private void StartNewFlashFrenzy(string name, DateTime startDate)
		{
			if (Started) return;
			// The start is cut to midnight, keeping its Kind, so every offset counts from the
			// start of that day.
			DateTime date = new DateTime(startDate.Year, startDate.Month, startDate.Day, 0, 0, 0, startDate.Kind);
			// Clearing first means a rebuild after an earlier early return does not append
			// duplicate points.
			_revenueAccumSeries.Clear();
			_revenueHourlySeries.Clear();
			_newUsersAccumSeries.Clear();
			foreach (var data in _csvDatas)
			{
				foreach (CsvData val in data.Value)
				{
					// The first row of a label creates its series through the add factory, and
					// each later row appends through the update factory. Example: with midnight of
					// the start day, DateOffset 1 and Hour 5 give X = 05:00 on the following day.
					_revenueAccumSeries.AddOrUpdate(data.Key,
					                                v =>
						                                {
							                                HighChart2DSeries<DateTime, decimal> res = new HighChart2DSeries<DateTime, decimal> { Name = data.Key };
							                                res.Series.Add(new SeriesData<DateTime, decimal> { X = date.AddDays(val.DateOffset).AddHours(val.Hour), Y = val.CumulativeRevenue });
							                                return res;
						                                },
					                                (k, v) =>
						                                {
							                                v.Series.Add(new SeriesData<DateTime, decimal> { X = date.AddDays(val.DateOffset).AddHours(val.Hour), Y = val.CumulativeRevenue });
							                                return v;
						                                }
						);
					_revenueHourlySeries.AddOrUpdate(data.Key,
					                                 v =>
						                                 {
							                                 HighChart2DSeries<DateTime, decimal> res = new HighChart2DSeries<DateTime, decimal> { Name = data.Key };
							                                 res.Series.Add(new SeriesData<DateTime, decimal> { X = date.AddDays(val.DateOffset).AddHours(val.Hour), Y = val.HourlyRevenue });
							                                 return res;
						                                 },
					                                 (k, v) =>
						                                 {
							                                 v.Series.Add(new SeriesData<DateTime, decimal> { X = date.AddDays(val.DateOffset).AddHours(val.Hour), Y = val.HourlyRevenue });
							                                 return v;
						                                 }
						);
					_newUsersAccumSeries.AddOrUpdate(data.Key,
					                                 v =>
						                                 {
							                                 HighChart2DSeries<DateTime, long> res = new HighChart2DSeries<DateTime, long> { Name = data.Key };
							                                 res.Series.Add(new SeriesData<DateTime, long> { X = date.AddDays(val.DateOffset).AddHours(val.Hour), Y = val.CumulativeNewUsers });
							                                 return res;
						                                 },
					                                 (k, v) =>
						                                 {
							                                 v.Series.Add(new SeriesData<DateTime, long> { X = date.AddDays(val.DateOffset).AddHours(val.Hour), Y = val.CumulativeNewUsers });
							                                 return v;
						                                 }
						);
				}
			}
			DateTime now = DateTime.Now;
			// If the event has not begun, the method returns before setting Started. The next call
			// therefore rebuilds the past series and tries again, and the board meanwhile holds
			// past series only.
			if (now < date)
				return;
			var elapsed = now - date;
			// Caps the live window at three days. If five days have elapsed, To becomes the start
			// plus three days.
			if (elapsed.TotalDays > 3)
				now = date.AddDays(3);
			var period = new DraririxKernel.Date.Period { From = date, To = now };
			// TryAdd leaves an existing key untouched, so a name equal to a past-event label keeps
			// its CSV series.
			_revenueAccumSeries.TryAdd(name, FillRevenueForPeriod(name,period));
			_revenueHourlySeries.TryAdd(name, FillHourlyRevenueForPeriod(name,period));
			_newUsersAccumSeries.TryAdd(name, FillRegistrationsForPeriod(name, period));
			Name = name;
			StartDate = date;
			Started = true;
		}

		/// <summary>
		/// Points are ordered by Date, then Time. X is the start day's midnight plus the Date
		/// difference from the start in days, plus Time in hours. Y is that hour's revenue as
		/// returned. Any exception stops filling, and the points added so far are returned.
		/// </summary>
		private HighChart2DSeries<DateTime, decimal> FillHourlyRevenueForPeriod(string name, DraririxKernel.Date.Period period)
		{
			HighChart2DSeries<DateTime, decimal> hourly_histo = new HighChart2DSeries<DateTime, decimal> { Name = name };
			if (period.StrictFrom <= DateTime.Now)
			{
				try
				{
					var data = RevenueWorkflow.Instance.GetHourRevenue(period);
					var start = period.StrictFrom.ToIntDateTime();
					var dt = new DateTime(period.StrictFrom.Year, period.StrictFrom.Month, period.StrictFrom.Day, 0, 0, 0, period.StrictFrom.Kind);
					foreach (var revenue in data.OrderBy(r => r.Date).ThenBy(r => r.Time))
					{
						var dayOffset = revenue.Date - start.Date;
						hourly_histo.Series.Add(new SeriesData<DateTime, decimal> { X = dt.AddDays(dayOffset).AddHours(revenue.Time), Y = revenue.Revenue });
					}
				}
				catch
				{
				}
			}
			return hourly_histo;
		}

		/// <summary>
		/// Points are placed as in the hourly fill, but Y is a running total of Users. For example,
		/// hours with 3 and 5 users give 3, then 8. An exception stops filling, and the partial
		/// series is returned.
		/// </summary>
		private HighChart2DSeries<DateTime, long> FillRegistrationsForPeriod(string name, DraririxKernel.Date.Period period)
		{
			HighChart2DSeries<DateTime, long> registrations_histo = new HighChart2DSeries<DateTime, long> { Name = name };
			if (period.StrictFrom <= DateTime.Now)
			{
				try
				{
					var data = RevenueWorkflow.Instance.GetHourRegistrations(period);
					var start = period.StrictFrom.ToIntDateTime();
					DateTime dt = new DateTime(period.StrictFrom.Year, period.StrictFrom.Month, period.StrictFrom.Day, 0, 0, 0, period.StrictFrom.Kind);
					long users = 0;
					foreach (var registration in data.OrderBy(r => r.Date).ThenBy(r => r.Time))
					{
						var dayOffset = registration.Date - start.Date;
						users += registration.Users;
						registrations_histo.Series.Add(new SeriesData<DateTime, long> { X = dt.AddDays(dayOffset).AddHours(registration.Time), Y = users });

					}
				}
				catch
				{
				}
			}
			return registrations_histo;
		}

		/// <summary>
		/// Y is a running total of hourly revenue, so hours of 10 and 4 give 10, then 14. The CSV
		/// series instead read their cumulative column as it stands.
		/// </summary>
		private HighChart2DSeries<DateTime, decimal> FillRevenueForPeriod(string name, DraririxKernel.Date.Period period)
		{
			HighChart2DSeries<DateTime, decimal> revenue_histo = new HighChart2DSeries<DateTime, decimal> { Name = name };
			if (period.StrictFrom <= DateTime.Now)
			{
				try
				{
					var data = RevenueWorkflow.Instance.GetHourRevenue(period);
					var start = period.StrictFrom.ToIntDateTime();
					DateTime dt = new DateTime(period.StrictFrom.Year, period.StrictFrom.Month, period.StrictFrom.Day, 0, 0, 0, period.StrictFrom.Kind);
					decimal rev = 0;
					foreach (var revenue in data.OrderBy(r => r.Date).ThenBy(r => r.Time))
					{
						var dayOffset = revenue.Date - start.Date;
						rev += revenue.Revenue;
						revenue_histo.Series.Add(new SeriesData<DateTime, decimal> { X = dt.AddDays(dayOffset).AddHours(revenue.Time), Y = rev });

					}
				}
				catch
				{
				}
			}
			return revenue_histo;
		}
		
		/// <summary>
		/// Each array in the board is ordered by series name. A board is returned even when the
		/// event has not started yet.
		/// </summary>
		public FlashFrenzyBoard GetStaticRevenue(string name, DateTime startDate)
		{
			// One request at a time builds the series and reads them, so no two fill them at once.
			lock (_startLock)
			{
				StartNewFlashFrenzy(name, startDate);
				return new FlashFrenzyBoard
					{
						RA = _revenueAccumSeries.Select(r=>r.Value).OrderBy(v=>v.Name).ToArray(),
						RH = _revenueHourlySeries.Select(r => r.Value).OrderBy(v => v.Name).ToArray(),
						UA = _newUsersAccumSeries.Select(r => r.Value).OrderBy(v => v.Name).ToArray(),
					};
			}
		}

		/// <summary>
		/// Takes no lock and uses no cached series; each call queries the live window from
		/// StartDate to now. Until a start has succeeded, it returns an empty board.
		/// </summary>
		public FlashFrenzyBoard GetDynamicRevenue(string name, DateTime now)
		{
			FlashFrenzyBoard res = new FlashFrenzyBoard();
			if (!Started) return res;
			res.RA = new[] { GetOrUpdateAccRevenue(name, now) };
			res.RH = new[] {GetOrUpdateHourlyRevenue(name, now)};
			res.UA = new[] { GetOrUpdateAccUsers(name, now) };
			return res;
		}

		private HighChart2DSeries<DateTime, decimal> GetOrUpdateHourlyRevenue(string name, DateTime now)
		{
			// Unlike the static board, this period runs from StartDate to the given time with no
			// three-day limit.
			return FillHourlyRevenueForPeriod(name, new DraririxKernel.Date.Period { From = StartDate, To = now });
		}
		/// <summary>
		/// Same window as the revenue helpers, filled as a running total of registrations.
		/// </summary>
		private HighChart2DSeries<DateTime,long> GetOrUpdateAccUsers(string name, DateTime now)
		{
			return FillRegistrationsForPeriod(name, new DraririxKernel.Date.Period { From = StartDate, To = now });
		}

		private HighChart2DSeries<DateTime, decimal> GetOrUpdateAccRevenue(string name, DateTime now)
		{
			return FillRevenueForPeriod(name, new DraririxKernel.Date.Period { From = StartDate, To = now });
		}
	}
}
