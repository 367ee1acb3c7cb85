/*
 * Holds one discount record as settable properties for Json.NET, with no logic of its own. Each
 * member is omitted on serialization when null or at its type default, so zero decimals and a
 * false DiscountOnProduct are not written.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class ClientCampaignBenefitDiscount
    {

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 Id { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 CampaignId { get;set; }

        /// <summary>
        /// DiscountValue, DiscountPercent, DiscountQuantity and FinalValue are independent settable
        /// decimals; this class does not derive FinalValue from the others.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Decimal DiscountValue { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Decimal DiscountPercent { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Decimal DiscountQuantity { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean DiscountOnProduct { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Decimal FinalValue { get;set; }

        /// <summary>
        /// CustomerId and EndDate are dropped only when null, so a CustomerId of 0 is still
        /// written.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32? CustomerId { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public String CustomerDocument { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public DateTime? EndDate { get;set; }

        /// <summary>
        /// Cumulative and DiscountAverage are nullable, so false is written and only null is
        /// omitted.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? Cumulative { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean? DiscountAverage { get;set; }


    }

}
