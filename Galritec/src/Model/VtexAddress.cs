/*
 * JSON model for an address, read and written with Newtonsoft.Json. Several properties map to
 * differently named fields: street to Address, complement to AdditionalInfo, neighborhood to
 * Address2 and postalCode to ZipCode.
 */
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class VtexAddress
    {
        [JsonProperty("userId")]
        public string UserId { get; set; }
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("street")]
        public string Address { get; set; }
        [JsonProperty("number")]
        public string Number { get; set; }

        [JsonProperty("complement")]
        public string AdditionalInfo { get; set; }
        [JsonProperty("neighborhood")]
        public string Address2 { get; set; }
        [JsonProperty("city")]
        public string City { get; set; }
        [JsonProperty("state")]
        public string State { get; set; }
        [JsonProperty("postalCode")]
        public string ZipCode { get; set; }
        [JsonProperty("addressName")]
        public string AddressName { get; set; }

        /// <summary>
        /// Having no JsonProperty attribute, this is serialized under its own name IsMain.
        /// </summary>
        public bool IsMain { get; set; }
    }
}
