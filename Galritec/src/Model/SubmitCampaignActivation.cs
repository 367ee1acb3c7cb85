/*
 * Plain settable record tying a campaign and a transaction to a customer document and store code,
 * with nullable loyalty, discount and quantity totals and an integer activation count.
 */
namespace Galritec.Model
{
    public class SubmitCampaignActivation
    {
        public int Id { get; set; }
        public int CampaignId { get; set; }
        public int TransactionId { get; set; }        
        public string CustomerDocument { get; set; }
        public string StoreCode { get; set; }
        /// <summary>
        /// These three totals are decimal?, so an amount that was never supplied stays null instead
        /// of reading as zero.
        /// </summary>
        public decimal? LoyaltyTotal { get; set; }
        public decimal? DiscountTotal { get; set; }
        public decimal? ProductQty { get; set; }
        public string TransactionNumber { get; set; }
        public int ActivationQty { get; set; }
        public SubmitCampaignActivation() { }
    }
}
