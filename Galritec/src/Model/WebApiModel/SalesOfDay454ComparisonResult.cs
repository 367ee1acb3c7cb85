/*
 * Period comparison reply: dates for the current and last-year ranges, then for sales total,
 * tickets, average and quantity a current figure, a LastYear figure and a Percentage, plus a
 * GoalValue. The percentages are plain properties, set by whatever fills the object rather than
 * computed here.
 */
using Galritec.Model.WebApiModel;
using System;

namespace Galritec.Model.WebApiModel
{
    public class SalesOfDay454ComparisonResult : GalritecApiResult
    {
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public DateTime? StartDateLastYear { get; set; }
        public DateTime? EndDateLastYear { get; set; }
        public decimal SalesTotal { get; set; }
        public decimal SalesTotalLastYear { get; set; }
        public decimal PercentageSalesTotalLastYear { get; set; }
        /// <summary>
        /// Ticket counts are int while the other figures are decimal.
        /// </summary>
        public int Tickets { get; set; }
        public int TicketsLastYear { get; set; }
        public decimal PercentageTicketsLastYear { get; set; }
        public decimal SalesAverage { get; set; }
        public decimal SalesAverageLastYear { get; set; }
        public decimal PercentageSalesAverageLastYear { get; set; }
        public decimal SalesQuantity { get; set; }
        public decimal SalesQuantityLastYear { get; set; }
        public decimal PercentageSalesQuantityLastYear { get; set; }
        public decimal GoalValue { get; set; }
    }
}
