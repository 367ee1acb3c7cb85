/*
 * Models the omni campaigns offered to a client: a result wraps a list of campaigns, and each
 * campaign carries its flags, dates, discounts and nested rule lists for segmentation, shopping
 * cart, progressive quantity and coupons. In each rule class, the rule's own id and its CampaignId
 * carry JsonIgnore, so they are neither written to nor read from JSON.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Galritec.Model;

namespace Galritec.Cloud.Model
{
    public class AvaliableOmniCampaignResult : GalritecApiResult
    {        
        public AvaliableOmniCampaignResult()
        {
            // Starts as an empty list so an unset result enumerates as empty.
            AvaliableOmniCampaigns = new List<AvaliableOmniCampaign>();
        }  

        public IEnumerable<AvaliableOmniCampaign> AvaliableOmniCampaigns { get; set; }
    }

    public class OmniCampaignSegmentation
    {
        /// <summary>
        /// Because deserialization skips JsonIgnore members too, these keys stay 0 on an object
        /// read from JSON.
        /// </summary>
        [JsonIgnore]
        public int RuleCustomerId { get; set; }
        [JsonIgnore]
        public int CampaignId { get; set; }
        public int SegmentationId { get; set; }
        public string SegmentationName { get; set; }
    }

    public class OmniCampaignCouponRule
    {        
        [JsonIgnore]
        public int CouponRuleId { get; set; }
        [JsonIgnore]
        public int CampaignId { get; set; }
        public int CouponGroupId { get; set; }
        public string CouponCode { get; set; }
        public string UtmSource { get; set; }
        public string UtmCampaign { get; set; }
        public int TotalQuantity { get; set; }        
    }

    public class OmniCampaignQtyProgressive
    {
        [JsonIgnore]
        public int RuleQtyProgressiveId { get; set; }
        [JsonIgnore]
        public int CampaignId { get; set; }
        public int ActivationQuantity { get; set; }
        public decimal DiscountPercent { get; set; }
    }
    public class OmniCampaignShoppingCartRule
    {
        [JsonIgnore]
        public int RuleShoppingCartId { get; set; }
        [JsonIgnore]
        public int CampaignId { get; set; }
        /// <summary>
        /// Nullable, so a cart rule may have no grouping; when null it is still written as null,
        /// since no null handling is set.
        /// </summary>
        public int? GroupingId { get; set; }
        public int Quantity { get; set; }
        public int EcommerceProductId { get; set; }
        public int EcommerceSkuId { get; set; }
        public string Ean { get; set; }
        public string ProductCode { get; set; }
        public string Description { get; set; }
    }
    

    public class AvaliableOmniCampaign
    {
        public int Id { get; set; }
        public Guid? PromotionId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string CampaignPhoto { get; set; }

        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime? StartDate { get; set; }

        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime? EndDate { get; set; }
        public decimal DiscountPercent { get; set; }
        public decimal DiscountValue { get; set; }

        public bool OnlyEcommerce { get; set; }
        public bool IsQtyProgressive { get; set; }
        public bool IsCumulative { get; set; }
        public bool IsForLoyalCustomerOnly { get; set; }
        public bool AllowSingleUseCouponReservation { get; set; }
        /// <summary>
        /// The Has* and Is* flags are independent properties; nothing here keeps them consistent
        /// with whether the matching collections are filled.
        /// </summary>
        public bool HasShoppingCartRule { get; set; }
        public bool HasCouponRule { get; set; }
        public bool HasPaymentRule { get; set; }
        public bool HasCustomerSegmentationRule { get; set; }

        /// <summary>
        /// These collections have no initializer, so they are null until assigned, unlike the list
        /// in AvaliableOmniCampaignResult.
        /// </summary>
        public IEnumerable<OmniCampaignSegmentation> Segmentations { get; set; }
        public IEnumerable<OmniCampaignShoppingCartRule> ShoppingCartRules { get; set; }
        public IEnumerable<OmniCampaignQtyProgressive> QtyProgressiveBenefits { get; set; }
        public IEnumerable<OmniCampaignCouponRule> OmniCampaignCouponRules { get; set; }

    }
}
