/*
 * Holds one loyalty record for Json.NET, with members omitted when null or at their default.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class ClientCampaignBenefitLoyalty
    {

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 Id { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 CampaignId { get;set; }

        /// <summary>
        /// A zero AdditionalPoints or AdditionalMultiplier is omitted, so both read back as 0.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Decimal AdditionalPoints { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Decimal AdditionalMultiplier { get;set; }


    }

}
