/*
 * Plain settable record of a discount granted by a campaign: value, percent, quantity and final
 * value as decimals, a product flag, the customer and store, and an optional end date.
 */
using System;

namespace Galritec.Model
{
    public class SubmitCampaignBenefitDiscount
    {
        public int Id { get; set; }
        public int CampaignId { get; set; }
        public decimal DiscountValue { get; set; }
        public decimal DiscountPercent { get; set; }
        public decimal DiscountQuantity { get; set; }        
        public bool DiscountOnProduct { get; set; }
        public decimal FinalValue { get; set; }        
        public string CustomerDocument { get; set; }
        public string StoreCode { get; set; }
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// The Source pair and the Used pair each hold a transaction number with a nullable pending
        /// flag, so null stays distinct from false.
        /// </summary>
        public string SourceTransactionNumber { get; set; }
        public bool? SourcePending { get; set; }

        public string UsedTransactionNumber { get; set; }
        public bool? UsedPending { get; set; }

        public SubmitCampaignBenefitDiscount() { }
    }
}
