/*
 * Holds one activation record as settable properties for Json.NET, with no behavior of its own. As
 * in the other model classes, each member is omitted on serialization when null or at its type
 * default, so Pending, Confirmed and Cancel appear only when true, while the Decimal? totals
 * appear even when 0.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class ClientCampaignActivation
    {

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 Id { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 CampaignId { get;set; }

        /// <summary>
        /// TransactionId is a non-nullable Int32, so 0 is omitted and a missing member reads back
        /// as 0, while CustomerId and StoreId below stay null when absent.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 TransactionId { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32? CustomerId { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32? StoreId { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Decimal? LoyaltyTotal { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Decimal? DiscountTotal { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Decimal? ProductQty { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public String TransactionNumber { get;set; }

        /// <summary>
        /// Pending, Confirmed and Cancel are independent Boolean members; nothing here prevents
        /// more than one of them from being true at once.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean Pending { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean Confirmed { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Boolean Cancel { get;set; }

        /// <summary>
        /// When unset this holds DateTime.MinValue, which is treated as the default and left out of
        /// the output.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public DateTime DateTime { get;set; }

        /// <summary>
        /// ActivationQty is omitted when 0, and Promocode below is omitted only when null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Int32 ActivationQty { get;set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public String Promocode { get;set; }


    }

}
