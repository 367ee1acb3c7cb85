/*
 * Reports a coupon reservation; the ids and the Pending flag are kept out of the JSON, and a null
 * Coupon or ReservedAt is left out.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using Galritec.Model;

namespace Galritec.Cloud.Model
{
    public class CuponReservationResult : GalritecApiResult
    {
        [JsonIgnore]
        public int CampaignGroupingItemId { get; set; }

        [JsonIgnore]
        public int CouponUsageControlId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public String Coupon { get; set; }

        [JsonIgnore]
        public bool Pending { get; set; }

        /// <summary>
        /// DisplayFormat only shapes data-annotation display; Newtonsoft writes the date in its own
        /// format.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime? ReservedAt { get; set; }

    }

}
