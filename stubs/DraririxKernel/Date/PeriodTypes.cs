// Stand-in for the maker's kernel library: only the members this project calls.
using System.ComponentModel.DataAnnotations;

namespace DraririxKernel.Date
{
    public enum PeriodTypes
    {
        [Display(Name = "Hour")] Hour,
        [Display(Name = "Today")] Today,
        [Display(Name = "Yesterday")] Yesterday,
        [Display(Name = "Today Last Month")] TTLM,
        [Display(Name = "Today Last Year")] TTLY,
        [Display(Name = "This Month")] ThisMonth,
        [Display(Name = "Last Month")] LastMonth,
        [Display(Name = "Last Year")] LastYear,
        [Display(Name = "Day")] Day,
        [Display(Name = "Week")] Week,
        [Display(Name = "Bi Week")] BiWeek,
        [Display(Name = "Month")] Month,
        [Display(Name = "Custom")] Custom,
        [Display(Name = "Range")] Range,
        [Display(Name = "All")] All
    }
}
