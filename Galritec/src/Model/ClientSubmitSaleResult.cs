/*
 * Extends GalritecApiResult with the sale's Id and nullable ServerSaleId, matching ClientSale's
 * names. A zero Id is not serialized.
 */
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class ClientSubmitSaleResult: GalritecApiResult
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int Id { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int? ServerSaleId { get; set; }
    }
}
