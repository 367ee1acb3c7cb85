/*
 * Carries a list of product redemption rows, each a flat record of store, customer, sale and
 * category data with redemption dates and counters.
 */
namespace Galritec.Model
{
    using System.Collections.Generic;

    public class LoyaltyProgramProductRedeemMenu : GalritecApiResult
    {
        public LoyaltyProgramProductRedeemMenu()
        {
            // Products starts empty, so it is non-null by default.
            Products = new List<LoyaltyProgramProductRedeemList>();
        }

        public List<LoyaltyProgramProductRedeemList> Products { get; set; }

    }

    public class LoyaltyProgramProductRedeemList
    {

        public int Id { get; set; }

        public string ProductCode { get; set; }

        public string SourceStoreName { get; set; }

        public string StoreCode { get; set; }

        public int StoreId { get; set; }

        public string CustomerDocument { get; set; }

        public string CustomerName { get; set; }

        public int TenantId { get; set; }

        public decimal PointsRedeemed { get; set; }

        public string Sku { get; set; }

        public int CustomerId { get; set; }

        public string SaleNumber { get; set; }

        public string TicketNumber { get; set; }

        public int LoyaltyCategoryId { get; set; }

        public int SaleCategoryId { get; set; }

        public string CategoryName { get; set; }

        /// <summary>
        /// StartDate through FirstRedeemDate are strings, not DateTime, so they keep whatever
        /// format the producer writes and nothing here parses them.
        /// </summary>
        public string StartDate { get; set; }

        public string EndDate { get; set; }

        public string LastSale { get; set; }

        public string SaleDate { get; set; }

        public string FirstRedeemDate { get; set; }

        /// <summary>
        /// IsFirstRedeem is an int rather than a bool, and the class puts no limit on its values.
        /// </summary>
        public int IsFirstRedeem { get; set; }

        /// <summary>
        /// QuantitySaleItems is decimal while QuantityRedeemedItems is int, so sale quantities can
        /// be fractional but redeemed counts are whole numbers.
        /// </summary>
        public decimal QuantitySaleItems { get; set; }

        public int QuantityRedeemedItems { get; set; }
    }
}
