/*
 * Defines the JSON shapes for campaign rules, plus a loyalty balance range request and an email
 * sending request. Rules come in three forms: a flat DTO, a catch-all response, and four paged
 * responses for customer, payment, product and promo code rules. Each paged response extends
 * ApiPageResult with one list. Rule responses that have a type enum hide it from JSON and expose
 * its name through a read-only property that calls ToString. Fields marked
 * NullValueHandling.Ignore drop out of the output when null, so a serialized rule shows only the
 * fields that were set.
 */
using System.Collections.Generic;
using System;
using Galritec.Model;
using Galritec.Model.WebApiModel;
using Newtonsoft.Json;

namespace Galritec.Cloud.Model.WebApiModel
{
    /// <summary>
    /// A catch-all rule shape that combines the customer, payment, product and promo code fields.
    /// With Ignore on every optional field, a payment rule serializes as Id, CampaignRuleTypeName
    /// and only the payment fields that were set.
    /// </summary>
    public class RuleBaseResponse
    {
        public int Id { get; set; }

        /// <summary>
        /// The enum itself is not written; CampaignRuleTypeName carries its name instead. A value
        /// with no defined member would come out as its number in text, because Enum.ToString
        /// returns digits in that case.
        /// </summary>
        [JsonIgnore]
        public CampaignTypeEnum CampaignRuleType { get; set; }
        public string CampaignRuleTypeName
        {
            get { return CampaignRuleType.ToString(); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string InformationTypeName { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string InformationValue { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? Tolerance { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ComparisonRuleOperatorName { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? GroupingId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? SegmentationId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? CustomerCategoryId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Quantity { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? UnitPrice { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? DiscountPercent { get; set; }

        /// <summary>
        /// DiscountPercents is typed CampaignRoundTypeEnum?. Unlike CampaignRuleType, it has no
        /// matching name property, so when set the enum itself goes into the JSON.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public CampaignRoundTypeEnum? DiscountPercents { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PaymentTypeName { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? MinimumValue { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? MinimumPercent { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? CurrentPaymentDiscountOnly { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? Exclude { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? MinimumInstallments { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? MaxInstallments { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CardBin { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string RuleProductTypeName { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ProductCode { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? ProductId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string NcmCode { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ReferenceCode { get; set; }

        /// <summary>
        /// Category is a nested object. When set, it appears even if all five of its levels are
        /// null, and in that case serializes as an empty object.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public CampaignRuleProductCategory Category { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PromoCode { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? CampaignGroupingId { get; set; }
    }

    /// <summary>
    /// A flat rule record with no JSON attributes, so nulls follow the serializer settings rather
    /// than being dropped per field. Product categories are five flat ids here, instead of the
    /// nested CampaignRuleProductCategory the responses use.
    /// </summary>
    public class CampaignRuleDto
    {
        public int Id { get; set; }
        public CampaignTypeEnum RuleType { get; set; }
        public string ProductCode { get; set; }
        public int? ProductId { get; set; }
        public string NcmCode { get; set; }
        public string ReferenceCode { get; set; }
        public int? GroupingId { get; set; }
        public decimal? Quantity { get; set; }
        public int? Category1Id { get; set; }
        public int? Category2Id { get; set; }
        public int? Category3Id { get; set; }
        public int? Category4Id { get; set; }
        public int? Category5Id { get; set; }
        public string InformationTypeName { get; set; }
        public string InformationValue { get; set; }
        public int? Tolerance { get; set; }
        public string ComparisonRuleOperatorName { get; set; }
        public int? SegmentationId { get; set; }
        public int? CustomerCategoryId { get; set; }
        public string PaymentTypeName { get; set; }
        public decimal? MinimumValue { get; set; }
        public decimal? MinimumPercent { get; set; }
        /// <summary>
        /// CurrentPaymentDiscountOnly is a plain bool here, so an unset value reads false where
        /// RuleBaseResponse would hold null.
        /// </summary>
        public bool CurrentPaymentDiscountOnly { get; set; }

        public bool? Exclude { get; set; }
        public int? MinimumInstallments { get; set; }
        public int? MaxInstallments { get; set; }
        public string CardBin { get; set; }
        public string PromoCode { get; set; }
        public int? CampaignGroupingId { get; set; }
    }

    /// <summary>
    /// A page of customer rules. The list is dropped from the JSON when null, alongside whatever
    /// fields ApiPageResult supplies.
    /// </summary>
    public class CampaignRuleCustomerResponse : ApiPageResult
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<RuleCustomerResponse> CustomerRules { get; set; }

    }

    public class RuleCustomerResponse
    {
        public int Id { get; set; }

        /// <summary>
        /// The enum is hidden, and InformationTypeName writes its name through ToString.
        /// </summary>
        [JsonIgnore]
        public CustomerInformationTypeEnum InformationType { get; set; }
        public string InformationTypeName
        {
            get { return InformationType.ToString(); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string InformationValue { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? Tolerance { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ComparisonRuleOperatorName { get; set; }


        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? GroupingId { get; set; }


        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? SegmentationId { get; set; }


        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? CustomerCategoryId { get; set; }
    }

    public class CampaignRulePaymentResponse : ApiPageResult
    {
        /// <summary>
        /// Unlike CustomerRules, this list has no NullValueHandling attribute. A null list
        /// therefore follows the serializer settings, which in Newtonsoft's default write it as
        /// null.
        /// </summary>
        public List<RulePaymentResponse> PaymentRules { get; set; }

    }

    public class RulePaymentResponse
    {
        public int Id { get; set; }

        [JsonIgnore]
        public PaymentTypeEnum PaymentType { get; set; }
        public string PaymentTypeName
        {
            get { return PaymentType.ToString(); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? MinimumValue { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? MinimumPercent { get; set; }
        /// <summary>
        /// CurrentPaymentDiscountOnly and Exclude are plain bools without the Ignore attribute, so
        /// they are never null and read false when not set.
        /// </summary>
        public bool CurrentPaymentDiscountOnly { get; set; }
        public bool Exclude { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? MinimumInstallments { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? MaxInstallments { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CardBin { get; set; }
    }

    public class CampaignRuleProductResponse : ApiPageResult
    {
        public List<RuleProductResponse> ProductRules { get; set; }
    }

    public class RuleProductResponse
    {
        public int Id { get; set; }

        /// <summary>
        /// The product rule type is an InformationTypeEnum, a different enum from the
        /// CustomerInformationTypeEnum on customer rules. It is likewise exposed only through
        /// RuleProductTypeName.
        /// </summary>
        [JsonIgnore]
        public InformationTypeEnum RuleProductType { get; set; }
        public string RuleProductTypeName
        {
            get { return RuleProductType.ToString(); }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ProductCode { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? ProductId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string NcmCode { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ReferenceCode { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? GroupingId { get; set; }

        /// <summary>
        /// Quantity is non-nullable here and reads 0 when unset, whereas RuleBaseResponse and
        /// CampaignRuleDto hold it as decimal?.
        /// </summary>
        public decimal Quantity { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public CampaignRuleProductCategory Category { get; set; }
    }

    /// <summary>
    /// Holds up to five category levels for a product rule, and each level is omitted when null.
    /// For example, a category with only Category1Id set to 7 serializes as {"Category1Id":7}.
    /// </summary>
    public class CampaignRuleProductCategory
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? Category1Id { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? Category2Id { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? Category3Id { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? Category4Id { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? Category5Id { get; set; }
    }

    public class CampaignRulePromoCodeResponse : ApiPageResult
    {
        public List<RulePromoCodeResponse> PromoCodeRules { get; set; }
    }
    public class RulePromoCodeResponse
    {
        public int Id { get; set; }

        /// <summary>
        /// PromoCode has no Ignore attribute, unlike CampaignGroupingId, so a null code follows the
        /// serializer's null setting.
        /// </summary>
        public string PromoCode { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? CampaignGroupingId { get; set; }
    }
    /// <summary>
    /// A loyalty balance query by tenant and program over an expiration window. ExpirationStartDate
    /// and ExpirationEndDate are plain DateTime and hold DateTime.MinValue when unset, while ToDate
    /// is optional. It inherits from BaseResponse.
    /// </summary>
    public class LoyaltyBalanceRangeModel : BaseResponse
    {
        public int TenantId { get; set; }
        public int LoyaltyProgramId { get; set; }
        public DateTime ExpirationStartDate { get; set; }
        public DateTime ExpirationEndDate { get; set; }
        public int AddDays { get; set; }
        public DateTime? ToDate { get; set; }
        public bool OnlyNonExpired { get; set; }
        public string Email { get; set; }
    }

    /// <summary>
    /// One template, subject, sender and reply address are shared by every entry in Adresses. Each
    /// AdressesRequest supplies its own recipient and its own replacement values.
    /// </summary>
    public class SendEmailRequest
    {
        public List<AdressesRequest> Adresses { get; set; }
        public string TemplateName { get; set; }
        public int TenantId { get; set; }
        public string Name { get; set; }
        public string Subject { get; set; }
        public string FromName { get; set; }
        public string FromEmail { get; set; }
        public string ReplyTo { get; set; }
    }

    public class AdressesRequest
    {
        /// <summary>
        /// A per-recipient map from replacement key to value. The default string comparer is
        /// case-sensitive, so keys that differ only in case are distinct entries.
        /// </summary>
        public Dictionary<string, string> ReplacementValues { get; set; }
        public string To { get; set; }
    }
}
