/*
 * Returns one campaign with its settings, store restrictions and sale categories, and defines the
 * scopes that request a campaign by id, with or without paging. Enum-backed values reach the JSON
 * either as EnumTypeResponse Id and Description pairs or as name strings, and many optional
 * members are omitted when null.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Galritec.Model;

namespace Galritec.Cloud.Model.WebApiModel
{
    public class CampaignDataResponse : GalritecApiResult
    {
        public CampaignData Campaign { get; set; }
    }

    public class CampaignDataScope 
    {
        public int CampaignId { get; set; }
    }

    /// <summary>
    /// Same campaign id as CampaignDataScope, plus the paging fields inherited from ApiPageRequest.
    /// </summary>
    public class CampaignDataPagedScope : ApiPageRequest
    {
        public int CampaignId { get; set; }
    }

    public class CampaignData
    {
        public int Id { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public bool Optional { get; set; }
        public bool Exclusive { get; set; }
        /// <summary>
        /// Only Description, CommercialDescription and Name default to empty strings; the other
        /// strings stay null until set.
        /// </summary>
        public string Description { get; set; } = string.Empty;
        public string CommercialDescription { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string CampaignPhoto { get; set; }
        public int PriorityOrder { get; set; }
        public bool NoReturnSaleOnly { get; set; }
        public string ReceiptText { get; set; }
        public bool BenefitOnShoppingCartOnly { get; set; }
        public bool MarkedUpProductOnly { get; set; }
        public bool HasProductRule { get; set; }
        public bool HasCustomerRule { get; set; }
        public bool HasPromoCodeRule { get; set; }
        public bool HasPaymentRule { get; set; }
        public bool IsProductReprice { get; set; }
        public bool IsProductScaleReprice { get; set; }
        public bool IsCustomerBenefit { get; set; }
        public bool IsProductBenefit { get; set; }
        public bool IsScaleBenefit { get; set; }
        public bool IsDiscountBenefit { get; set; }

        /// <summary>
        /// Nullable bools are omitted when null, so the JSON can tell an unset flag from false; the
        /// plain bools are always written.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsValueDiscount { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsPercentDiscount { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsFinalValueDiscount { get; set; }

        public int CustomerActivationQty { get; set; }
        public int TotalActivationQty { get; set; }
        public decimal MinimumQty { get; set; }
        public bool NoSaleDiscountOnly { get; set; }
        public decimal MinimumValue { get; set; }
        public bool NotBenefitOnItemsWithManualDiscounts { get; set; }
        public string CustomerActivationType { get; set; }
        public string CustomerRuleIntegrationType { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ShoppingCartRuleOperator { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CustomerRuleOperator { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PaymentRuleOperator { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string BenefitComboRestriction { get; set; }

        public EnumTypeResponse CampaignType { get; set; }
        public string BenefitBehavior { get; set; }
        /// <summary>
        /// Hidden from JSON; CampaignRoundTypeName carries it instead, and ToString on a null
        /// nullable enum gives an empty string, so a missing round type is written as "".
        /// </summary>
        [JsonIgnore]
        public CampaignRoundTypeEnum? CampaignRoundType { get; set; }
        public string CampaignRoundTypeName    { get { return CampaignRoundType.ToString(); } }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public EnumTypeResponse CampaignCategory { get; set; }

        /// <summary>
        /// No null handling is set here, so a null list is written as null, while a null
        /// CampaignSaleCategories is omitted.
        /// </summary>
        public List<StoreRestrictionResponse> StoreRestriction { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<CampaignSaleCategoryResponse> CampaignSaleCategories { get; set; }


    }

    public class StoreRestrictionResponse
    {
        public int Id { get; set; }

        [JsonIgnore]
        public StoreRestrictionTypeEnum StoreRestrictionTypeValue { get; set; }

        /// <summary>
        /// Rebuilt on each read from StoreRestrictionTypeValue: Id is the enum cast to int, and
        /// Description is its name.
        /// </summary>
        public EnumTypeResponse StoreRestrictionType { get { return new EnumTypeResponse { Id = (int)StoreRestrictionTypeValue, Description = StoreRestrictionTypeValue.ToString() }; } }

        /// <summary>
        /// StoreId and GroupingId are each omitted when null, so a restriction may name a store, a
        /// grouping, or neither.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? StoreId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? GroupingId { get; set; }

    }
    public class CampaignSaleCategoryResponse
    {
        public int Id { get; set; }
        public string SaleCategoryCode { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// Generic Id and Description pair used to send enum-like values; CampaignType and
    /// CampaignCategory are set directly rather than computed.
    /// </summary>
    public class EnumTypeResponse { 
    public  int Id { get; set; }
    public string Description { get; set; }
    }
}
