/*
 * Describes one line of a sale, kept in ClientSale.SaleItem and serialized with Newtonsoft.Json.
 * Every property skips null values and values equal to the type's default. A non-nullable int,
 * short, decimal or bool disappears at 0 or false, while its nullable counterpart still writes 0
 * or false. Items are linked to their sale by SaleId.
 */
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class ClientSaleItem
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int Id { get; set; }

        /// <summary>
        /// A SaleId of 0 is not written, so an item with no sale id set carries no SaleId key.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int SaleId { get; set; }
        
        /// <summary>
        /// short holds -32768 to 32767. An ItemNumber of 0 is omitted like any other default.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public short ItemNumber { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int? ProductId { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int? SalesmanId { get; set; }
        
        /// <summary>
        /// decimal keeps fractional quantities such as 0.5. A Quantity or Price of 0 is left out of
        /// the JSON.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal Quantity { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal Price { get; set; }
        
        /// <summary>
        /// Nullable, so a zero Discount is written. Only null is skipped.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal? Discount { get; set; }
        
        /// <summary>
        /// A non-cancelled item, where Cancel is false, has no Cancel key in the JSON.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool Cancel { get; set; }
        
        /// <summary>
        /// These three decimals are each skipped at 0. Any item whose value is zero sends none of
        /// them.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal ItemRepresentation { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal ItemValue { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal EffectiveValue { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string SalesmanCode { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string ProductCode { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string ProductClassification { get; set; }
        
        /// <summary>
        /// bool? flags: false is serialized, and null is skipped.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool? ServiceItem { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool? EcommerceItem { get; set; }
        
        /// <summary>
        /// Nullable quantities: 0 is written and null is omitted, unlike the non-nullable Quantity
        /// above.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal? ServiceQty { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal? EcommerceQty { get; set; }
        
        /// <summary>
        /// Nullable per-item campaign discount: 0 is sent and null is not.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public decimal? CampaignDiscount { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string ProductBarcode { get; set; }
    }
}
