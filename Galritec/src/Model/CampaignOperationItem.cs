/*
 * Holds one cart item for campaign processing, with its codes, quantity and price figures, the ids
 * of campaigns applied to it, and the discount and priced values that result.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class CampaignOperationItem : GalritecApiResult
    {
        /// <summary>
        /// CampaignIds starts as an empty list, so a new item can take campaign ids without a null
        /// check.
        /// </summary>
        public CampaignOperationItem()
        {
            CampaignIds = new List<int>();
        }

        public int Id { get; set; }

        public string Item { get; set; }

        public string ProductCode { get; set; }

        public string ProductSku { get; set; }

        public string ReferenceCode { get; set; }

        public string EanSku { get; set; }

        public decimal Quantity { get; set; }

        public decimal Price { get; set; }

        public decimal EffectivePrice { get; set; }

        public IList<int> CampaignIds { get; set; }

        public decimal CampaignDiscount { get; set; }

        public decimal EffectiveValue { get; set; }

        public decimal OriginalPrice { get; set; }

        public decimal OriginalDiscount { get; set; }

        public string Promocode { get; set; }

        public decimal RuleQuantity { get; set; }

        public bool IsCampaignEnforcePrincingItem { get; set; }

        public decimal ValuePricedOnCampaign { get; set; }
    }
}
