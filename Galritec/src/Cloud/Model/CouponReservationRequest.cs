/*
 * Asks to reserve a coupon for a document within a campaign.
 */
namespace Galritec.Cloud.Model
{
    public class CouponReservationRequest
    {
        public int CampaignId { get; set; }
        public string Document { get; set; }
    }
}
