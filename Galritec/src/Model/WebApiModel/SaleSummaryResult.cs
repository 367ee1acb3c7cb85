/*
 * Sale summary reply: item quantity, ticket count, average ticket and total sale amount.
 */
using Galritec.Model.WebApiModel;

namespace Galritec.Model.WebApiModel
{
    public class SaleSummaryResult : GalritecApiResult
    {
        public decimal ItemsQty { get; set; }
        public int Tickets { get; set; }
        public decimal AverageTickets { get; set; }
        public decimal TotalSaleAmount { get; set; }
    }
}
