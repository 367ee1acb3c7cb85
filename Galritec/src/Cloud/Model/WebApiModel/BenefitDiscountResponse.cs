/*
 * Returns a page of discount benefits, each of which may carry a value, percent, quantity or final
 * value; null amounts are left out of the JSON.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Galritec.Model;

namespace Galritec.Cloud.Model.WebApiModel
{
    public class CampaignBenefitDiscountResponse : ApiPageResult
    {
        public List<BenefitDiscountResponse> DiscountBenefits { get; set; }
    }
    public class BenefitDiscountResponse
    {
        public int Id { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? DiscountValue { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? DiscountPercent { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? DiscountQuantity { get; set; }

        public bool DiscountOnProduct { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? FinalValue { get; set; }

        /// <summary>
        /// Cumulative is a non-nullable bool, so the null setting never applies and it is always
        /// written.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool Cumulative { get; set; }


    }
}
