/*
 * Extends GalritecApiResult with the transaction's Id and nullable ServerTransactionId, whose
 * names match ClientProgramTransaction. An Id of 0 or a null ServerTransactionId is not
 * serialized.
 */
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class ClientProgramTransactionResult: GalritecApiResult
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int Id { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int? ServerTransactionId { get; set; }
    }
}
