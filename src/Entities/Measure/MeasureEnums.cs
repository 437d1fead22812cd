/*
 * Enumerations that choose the period, section, budget, grouping and measure of a measure summary,
 * several with display names from the DataAnnotations Display attribute. No member has an explicit
 * value, so each number is the member's position counting from 0, and a field left unset holds the
 * first member.
 */
using System.ComponentModel.DataAnnotations;

namespace Now.Entities.Measure
{
    /// <summary>
    /// Day is 0 and Year is 4; inserting a member shifts every later number wherever these values
    /// are stored or sent as integers.
    /// </summary>
    public enum MeasureSummaryPeriods
    {
        Day,
        Week,
        Period,
        Month,
        Year
    }

    public enum MeasureSummarySections
    {
        [Display(Name = "All Measures")]
        All,
        [Display(Name = "Year To Date")]
        YearToDate
    }

    /// <summary>
    /// An unset field of this type reads as NowBudget, the 0 member.
    /// </summary>
    public enum MeasureBudgetTypes
    {
        NowBudget,
        BuyersBudget
    }

    /// <summary>
    /// Apart from None, All, Country and StockLocationType, each member's name matches a property
    /// of MeasureObjectFilter; None is 0, so an unset grouping holds it.
    /// </summary>
    public enum MeasureSummaryGrouppingTypes
    {
        None,
        All,
        Country,
        Regions,
        Accounts,
        [Display(Name = "Product Lines")]
        ProductLines,
        [Display(Name = "WHA Status")]
        WHAStatus,
        Teams,
        [Display(Name = "Team Reps")]
        TeamsReps,
        Region,
        [Display(Name = "Web Site")]
        Site,
        [Display(Name = "Stock Locations")]
        StockLocation,
        [Display(Name = "Stock Types")]
        StockType,
        [Display(Name = "Stock Types")]
        StockLocationType,
        [Display(Name = "Teams")]
        Team,
        [Display(Name = "Team Country")]
        TeamCountry
    }

    /// <summary>
    /// Twenty-three members, numbered from 0 for Sales to 22 for AvgMarginDollarsTransaction, so
    /// Sales is the value of an unset filter.
    /// </summary>
    public enum MeasureDataFilters
    {
        Sales,
        [Display(Name = "Margin %")]
        MarginPercent,
        [Display(Name = "Margin $")]
        MarginDollars,
        [Display(Name = "Fiscal Year Forecast")]
        FiscalYearForecast,
        [Display(Name = "Fiscal Year Actual")]
        FiscalYearActual,
        [Display(Name = "Growth Sales")]
        GrowthSales,
        Budget,
        [Display(Name = "Actual/Budget %")]
        ActualBudgetPercent,
        [Display(Name = "Growth Margin $")]
        GrowthMarginDollars,
        [Display(Name = "Budget Margin %")]
        BudgetMarginPercent,
        [Display(Name = "Normalized Margin Lost")]
        NormalizedMarginLost,
        [Display(Name = "Budget Margin $")]
        BudgetMarginDollars,
        [Display(Name = "Actual Margin $")]
        ActualMarginDollars,
        [Display(Name = "Actual Margin %")]
        ActualMarginPercent,
        [Display(Name = "Growth Margin %")]
        GrowthMarginPercent,
        [Display(Name = "Sharing Margin %")]
        SharingMarginPercent,
        [Display(Name = "Opp Win")]
        OppWin,
        [Display(Name = "Bus Met")]
        BusMet,
        Quota,
        [Display(Name = "Bus Actual/Quota %")]
        BusActualQuotaPercent,
        [Display(Name = "Actual Prior Period")]
        ActualPriorPeriod,
        [Display(Name = "Actual % Prior Period")]
        ActualPercentPriorPeriod,
        [Display(Name = "Avg Margin $ per Transaction")]
        AvgMarginDollarsTransaction
    }
}
