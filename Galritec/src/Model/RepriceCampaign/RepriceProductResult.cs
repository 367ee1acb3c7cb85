/*
 * Repricing reply that pairs a product code with its final price.
 */
using Galritec.Model;

namespace Galritec.Model.RepriceCampaign
{
    public class RepriceProductResult : GalritecApiResult
    {
        public string ProductCode { get; set; }
        public decimal FinalPrice { get; set; }
    }
}
