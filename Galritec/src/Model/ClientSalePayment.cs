/*
 * Describes one payment line of a sale, kept in ClientSale.SalePayment and linked by SaleId. Every
 * property skips null and default values when serialized with Newtonsoft.Json.
 */
using Newtonsoft.Json;
using System;

namespace Galritec.Model
{
    public class ClientSalePayment
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int Id { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int SaleId { get; set; }
        
        /// <summary>
        /// short, range -32768 to 32767. 0 is omitted.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public short PaymentNumber { get; set; }
        
        /// <summary>
        /// An enum member whose underlying value is zero is the default and is not written.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public PaymentTypeEnum PaymentType { get; set; }
        
        /// <summary>
        /// An unset Date equals DateTime.MinValue and is left out. A Value of 0 is left out too.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public DateTime Date { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal Value { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string SourcePaymentCode { get; set; }
    }
}
