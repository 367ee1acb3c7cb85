/*
 * Discount comparison reply: a Name with total, Manual and Campaign discount amounts.
 */
using Galritec.Model.WebApiModel;

namespace Galritec.Model.WebApiModel
{
    public class SaleDiscountComparisonResult : GalritecApiResult
    {
        public string Name { get; set; }
        public decimal TotalDiscount { get; set; }
        public decimal Manual { get; set; }
        public decimal Campaign { get; set; }
    }
}
