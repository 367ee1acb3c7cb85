/*
 * Category list reply; each LoyaltyCategory links to a program through LoyaltyProgramId.
 */
using System.Collections.Generic;

namespace Galritec.Model.Loyalty
{
    public class LoyaltyCategoriesResult : GalritecApiResult
    {
        public IList<LoyaltyCategory> LoyaltyCategories { get; set; }
    }
    public class LoyaltyCategory
    {
        public int Id { get; set; }
        public int LoyaltyProgramId { get; set; }
        public string CategoryName { get; set; }
        public decimal MinimumPoints { get; set; }
        /// <summary>
        /// Unlike MinimumPoints these two are nullable, so a category may leave them unset.
        /// </summary>
        public decimal? MinimumValue { get; set; }
        public decimal? RedeemParity { get; set; }
    }

}
