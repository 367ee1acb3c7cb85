/*
 * Customer record read and written by Json.NET. The first group of properties maps to camelCase
 * JSON keys, and ccGalritec feeds CustomerId. The trailing flags, address list and credit fields
 * have no JsonProperty, so they keep their C# names.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class GetCustomerByDocumentResult : GalritecApiResult
    {

        /// <summary>
        /// When Id is null, Json.NET leaves the id key out on serialize and skips a JSON null on
        /// read.
        /// </summary>
        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }
        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("document")]
        public string Document { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }

        /// <summary>
        /// Read from "ccGalritec". It is nullable, so a missing key leaves null rather than 0.
        /// </summary>
        [JsonProperty("ccGalritec")]
        public int? CustomerId { get; set; }

        /// <summary>
        /// BirthDate is a plain DateTime, so a missing key leaves DateTime.MinValue, and Json.NET
        /// cannot convert a JSON null into it.
        /// </summary>
        [JsonProperty("birthDate")]
        public DateTime BirthDate { get; set; }

        [JsonProperty("gender")]
        public string Gender { get; set; }

        [JsonProperty("userId")]
        public string UserId { get; set; }

        [JsonProperty("linxId")]
        public string LinxId { get; set; }

        /// <summary>
        /// From here on no JsonProperty is set, so Json.NET uses the C# property names as keys.
        /// </summary>
        public bool AddedGalritec { get; set; }

        public bool AddedVTex { get; set; }

        public List<VtexAddress> Address { get; set; }
        public decimal CreditValue { get; set; }

        public DateTime? ExpiringDate { get; set; }

        public DateTime? EmissiongDate { get; set; }
    }
}
