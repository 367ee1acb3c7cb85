/*
 * A ranking entry: Name, TotalSale and TotalSaleAmount, itself carrying the base result fields.
 */
using Galritec.Model.WebApiModel;

namespace Galritec.Model.WebApiModel
{
    public class StoreRankingResult : GalritecApiResult
    {
        public string Name { get; set; }
        public decimal TotalSale { get; set; }
        public decimal TotalSaleAmount { get; set; }
    }

}
