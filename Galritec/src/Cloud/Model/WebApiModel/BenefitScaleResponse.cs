/*
 * Returns a page of scale benefits, each with a discount value, discount percent, final value,
 * minimum value and activation quantity.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Galritec.Model;

namespace Galritec.Cloud.Model.WebApiModel
{
    public class CampaignBenefitScaleResponse : ApiPageResult
    {
        public List<BenefitScaleResponse> ScaleBenefits { get; set; }
    }
    public class BenefitScaleResponse
    {
        public int Id { get; set; }
        /// <summary>
        /// These amounts are non-nullable decimals, so the null setting never applies and each is
        /// written, as 0 when unset.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal DiscountValue { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal DiscountPercent { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal FinalValue { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal MinimumValue { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal ActivationQuantity { get; set; }


    }
}
