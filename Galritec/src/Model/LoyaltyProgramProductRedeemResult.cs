/*
 * Returns redeemed products as a list of ProductRedeemResult, which the constructor starts as an
 * empty list.
 */
namespace Galritec.Model
{
    using System.Collections.Generic;

    public class LoyaltyProgramProductRedeemResult : GalritecApiResult
    {
        public LoyaltyProgramProductRedeemResult()
        {
            Products = new List<ProductRedeemResult>();
        }

        public List<ProductRedeemResult> Products { get; set; }

    }
}
