/*
 * Campaign repricing reply giving quantity, unit price, FoundItemIndex and a discount percent with
 * its DiscountType.
 */
using Galritec.Model;

namespace Galritec.Model.RepriceCampaign
{
    public class RepriceProductCampaignResult : GalritecApiResult
    {
        public int Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public int FoundItemIndex { get; set; }
        public decimal DiscountPercent { get; set; }
        public string DiscountType { get; set; }
    }
}
