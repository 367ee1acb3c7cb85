/*
 * Wraps one ClientProgramTransaction with the tenant and client ids that go with it. Under the
 * Ignore settings, a TenantId of 0 or a null ClientId or Transaction leaves that key out of the
 * JSON.
 */
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class ClientProgramTransactionRequest
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int TenantId { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string ClientId { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public ClientProgramTransaction Transaction { get; set; }
    }
}
