/*
 * Describes one coupon code with optional usage and pending counts for JSON exchange; Id stays out
 * of the JSON and null counts are omitted.
 */
using Newtonsoft.Json;

namespace Galritec.Cloud.Model
{
    public class CouponData
    {
        [JsonIgnore]
        public int Id { get; set; }
        public string Code { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)] 
        public int? UsageCount { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)] 
        public int? PendingCount { get; set; }

    }
}
