/*
 * Loyalty summary reply with generated, expired and redeemed point amounts.
 */
using Galritec.Model.WebApiModel;

namespace Galritec.Model.WebApiModel
{
    public class LoyaltySummaryResult : GalritecApiResult
    {
        public decimal GeneratedPointsAmount { get; set; }
        public decimal ExpiredPointsAmount { get; set; }
        public decimal RedeemedPointsAmount { get; set; }
    }

}
