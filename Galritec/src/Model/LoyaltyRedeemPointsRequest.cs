/*
 * Loyalty redemption request for a pre-sale; value and points are both optional, alongside a
 * customer PIN.
 */
namespace Galritec.Model
{
    public class LoyaltyRedeemPointsRequest : Framework.Model.GalritecApiResult
    {
        public int PreSaleId { get; set; }

        public decimal? RedeemValue { get; set; }

        public decimal? RedeemPoints { get; set; }

        public string CustomerPIN { get; set; }
    }
}
