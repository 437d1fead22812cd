using System;
using System.Collections.Generic;
using Now.Entities.Measure;

namespace Now.Repositories
{
    /// <summary>
    /// The sales measures by period and grouping, with their budget and last-year figures.
    /// </summary>
    public interface IMeasureRepository
    {
        MeasureDataSource GetDataSource(MeasureSummaryPeriods period, DateTime currentDate, MeasureObjectFilter objFilter);

        /// <summary>
        /// One row per label of the grouping (for Country one row, named as templateNode), each with
        /// the 12 values of the data source's periods and Budget and Last Year child rows.
        /// </summary>
        IEnumerable<MeasureTreeNode> GetSummary(MeasureDataSource dataSource, MeasureSummaryGrouppingTypes grouping,
            MeasureSummaryPeriods period, MeasureDataFilters measure, DateTime currentDate,
            MeasureObjectFilter objFilter, MeasureTreeNode templateNode = null);

        MeasureFlashData GetFlash(MeasureSummaryGrouppingTypes grouping, IEnumerable<MeasureDataFilters> measures,
            string title, int week, int year, MeasureObjectFilter objFilter);

        IEnumerable<string> GetLabelsByDimention(MeasureSummaryGrouppingTypes grouping);
    }
}
