/*
 * Holds a tenant's Id and Name. With the Ignore settings, an Id of 0 or a null Name is not
 * serialized.
 */
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class ClientTenant
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int Id { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Name { get; set; }
    }
}
