/*
 * Wraps one ClientSale with tenant and client ids for submission. A zero TenantId or a null
 * ClientId or Sale is dropped from the JSON.
 */
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class ClientSubmitSaleRequest
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int TenantId { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string ClientId { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public ClientSale Sale { get; set; }
    }
}
