/*
 * Links a campaign to a Document, with a Used flag and a decimal DiscountTotal.
 */
namespace Galritec.Model
{
    public class StatisticsCampaignEligibility : GalritecApiResult
    {
        public int CampaignId { get; set; }
        public string CampaignName { get; set; }
        public string Document { get; set; }
        public bool Used { get; set; }
        public decimal DiscountTotal { get; set; }
    }
}
