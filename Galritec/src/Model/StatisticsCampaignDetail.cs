/*
 * Campaign details with a required CreationDate but a nullable StarDate and EndDate, so either
 * bound may be missing. The start property is spelled StarDate, and renaming it changes its public
 * name.
 */
using System;

namespace Galritec.Model
{
    public class StatisticsCampaignDetail : GalritecApiResult
    {
        public int CampaignId { get; set; }
        public string CampaignName { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime? StarDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string CommercialDescription { get; set; }
        public int CustomerActivationQty { get; set; }
        public decimal DiscountPercent { get; set; }
        public decimal DiscountValue { get; set; }
    }
}
