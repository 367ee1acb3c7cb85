/*
 * Outcome of a loyalty redemption: redeemed value, remaining balance in value and points, plus
 * customer name and document.
 */
namespace Galritec.Model
{
    public class LoyaltyRedeemPointsResult : Framework.Model.GalritecApiResult
    {
        public decimal RedeemValue { get; set; }

        public decimal BalanceValue { get; set; }

        public decimal BalancePoints { get; set; }

        public string CustomerName { get; set; }

        public string CustomerDocument { get; set; }

    }
}
