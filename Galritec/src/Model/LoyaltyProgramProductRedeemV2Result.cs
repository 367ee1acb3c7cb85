/*
 * Nests redemption data three levels deep: each redeem entry holds items that carry a Points
 * value, and each item holds pairs of product code and SKU.
 */
namespace Galritec.Model
{
    using System.Collections.Generic;

    public class LoyaltyProgramProductRedeemV2Result : GalritecApiResult
    {
        public LoyaltyProgramProductRedeemV2Result()
        {
            LoyaltyProductRedeems = new List<ProductRedeemV2Result>();
        }
        public List<ProductRedeemV2Result> LoyaltyProductRedeems { get; set; }
    }

    public class ProductRedeemV2Result
    {
        public ProductRedeemV2Result()
        {
            // Strings and Items start empty, so reading a newly built entry never meets null.
            Name = string.Empty;
            Img = string.Empty;
            Type = string.Empty;
            Items = new List<ProductRedeemV2ItemResult>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string Img { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// TotalPoints is set independently; nothing here sums it from the items' Points.
        /// </summary>
        public decimal TotalPoints { get; set; }
        public List<ProductRedeemV2ItemResult> Items { get; set; }
    }

    public class ProductRedeemV2ItemResult
    {
        public ProductRedeemV2ItemResult()
        {
            // Points is set to 0 explicitly, which matches the decimal default.
            Points = 0;
            Products = new List<ProductRedeemV2ProductsResult>();
        }

        public int Id { get; set; }
        public decimal Points { get; set; }

        public List<ProductRedeemV2ProductsResult> Products { get; set; }

    }

    public class ProductRedeemV2ProductsResult
    {
        public ProductRedeemV2ProductsResult()
        {
            // Both codes start as empty strings rather than null.
            ProductCode = string.Empty;
            Sku = string.Empty;
        }
        public string ProductCode { get; set; }
        public string Sku { get; set; }
    }
}
