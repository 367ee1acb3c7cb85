/*
 * Describes one sale with its totals, status flags, payments and items, for Newtonsoft.Json. It is
 * nested in ClientProgramTransaction as Sale or Return and sent alone inside
 * ClientSubmitSaleRequest. Every property skips null and type-default values. Non-nullable numbers
 * and bools therefore vanish at 0 or false, while nullable ones still write 0 or false and vanish
 * only when null. A SaleType whose enum value is zero is not written.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class ClientSale
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int Id { get; set; }
        
        /// <summary>
        /// As with every non-nullable int here, 0 is omitted. That applies to TenantId, StoreId and
        /// Id alike.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int TenantId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public SaleTypeEnum SaleType { get; set; }
       
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int StoreId { get; set; }
       
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int? SaleCategoryId { get; set; }
       
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int? CustomerId { get; set; }
       
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string SaleNumber { get; set; }
       
        /// <summary>
        /// Quantities and money amounts are decimal, so values like 1.5 units keep their fraction.
        /// A value of 0 drops the key, so a zero Discount or Increase produces no key.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal TotalQuantity { get; set; }
       
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal Subtotal { get; set; }
       
        /// <summary>
        /// false is never serialized, so a sale that is not cancelled carries no Cancel key.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool Cancel { get; set; }
       
        /// <summary>
        /// An unset DateTime equals DateTime.MinValue and is skipped. SaleDate below is nullable,
        /// so it is skipped only when null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public DateTime DateTime { get; set; }
       
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal Discount { get; set; }
       
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal Increase { get; set; }
       
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal Total { get; set; }
       
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal LoyaltyTotal { get; set; }
       
        /// <summary>
        /// Nullable, unlike ClientProgramTransaction.DebitPoints: 0 debit points is written here,
        /// and only null is skipped.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal? DebitPoints { get; set; }
       
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public DateTime? SaleDate { get; set; }
       
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string CategoryCode { get; set; }
       
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string CustomerDocument { get; set; }
       
        /// <summary>
        /// These three flags are bool?, so false is written and only null is omitted. This
        /// contrasts with the non-nullable Cancel above.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool? Imported { get; set; }
       
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool? Pending { get; set; }
       
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool? Confirmed { get; set; }
       
        /// <summary>
        /// Nullable sale-level campaign discount: 0 is written, and null is skipped.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal? CampaignDiscount { get; set; }
       
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string TransactionNumber { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string TerminalCode { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string SerieNumber { get; set; }
        
        /// <summary>
        /// Same name as ClientSubmitSaleResult.ServerSaleId. As an int?, it writes 0 and omits
        /// null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int? ServerSaleId { get; set; }

        /// <summary>
        /// Null lists are skipped, while empty lists serialize as [].
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<ClientSalePayment> SalePayment { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<ClientSaleItem> SaleItem { get; set; }
    }
}
