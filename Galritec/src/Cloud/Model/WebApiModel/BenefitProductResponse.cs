/*
 * Returns a page of product benefits and defines a five-level category holder. Each benefit hides
 * its two enums from JSON and exposes their names through read-only string properties instead, and
 * optional product identifiers are left out when null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Galritec.Model;

namespace Galritec.Cloud.Model.WebApiModel
{
    public class CampaignBenefitProductResponse : ApiPageResult
    {
        public List<BenefitProductResponse> ProductBenefits { get; set; }
    }
    public class BenefitProductResponse
    {
        public int Id { get; set; }

        [JsonIgnore]
        public InformationTypeEnum BenefitProductRule { get; set; }
        /// <summary>
        /// Enum ToString gives the member name, or the number as text when the value matches no
        /// defined member.
        /// </summary>
        public string BenefitProductRuleName { get { return BenefitProductRule.ToString(); } }

        [JsonIgnore]
        public CampaignBenefitTypeEnum BenefitProductType { get; set; }
        public string BenefitProductTypeName { get { return BenefitProductType.ToString(); } }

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
        /// Quantity is a decimal, so fractional quantities are carried as they are.
        /// </summary>
        public decimal Quantity { get; set; }
        public bool PromotionalItem { get; set; }
        public string PromotionalDescription { get; set; }
        public bool Cumulative { get; set; }
        /// <summary>
        /// No null handling is set here, so a null CumulativeCount is written as null.
        /// </summary>
        public int? CumulativeCount { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public CampaignRuleProductCategory Category { get; set; }


    }

    /// <summary>
    /// Holds up to five category ids, from Category1Id to Category5Id; any level left null is
    /// omitted from the JSON.
    /// </summary>
    public class CampaignBenefitProductCategory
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
}
