/*
 * Maps marketplace order JSON to Newtonsoft.Json models. VtexMarketplaceOrderItem and
 * VtexMarketplaceShippingData bind camelCase keys through JsonProperty, and
 * VtexMarketplaceOrderResult groups transaction data, an order list, an order form and an error
 * item. VtexMarketplaceOrderErrorResult holds an error object with code, message and exception,
 * plus a fields object. The nested Vtex types these classes refer to come from elsewhere in the
 * namespace.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class VtexMarketplaceOrderItem
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("quantity")]
        public long Quantity { get; set; }

        [JsonProperty("seller")]
        public string Seller { get; set; }

        [JsonProperty("commission")]
        public int Commission { get; set; }

        [JsonProperty("freightCommission")]
        public int FreightCommission { get; set; }

        [JsonProperty("price")]
        public int Price { get; set; }

        [JsonProperty("bundleItems")]
        public List<VtexSubmitBundleItem> BundleItems { get; set; }

        [JsonProperty("itemAttachment")]
        public VtexItemAttachment ItemAttachment { get; set; }

        [JsonProperty("attachments")]
        public List<string> Attachments { get; set; }

        [JsonProperty("priceTags")]
        public List<VtexPriceTag> PriceTags { get; set; }

        [JsonProperty("measurementUnit")]
        public object MeasurementUnit { get; set; }

        [JsonProperty("unitMultiplier")]
        public long UnitMultiplier { get; set; }

        [JsonProperty("isGift")]
        public bool IsGift { get; set; }

        /// <summary>
        /// With both handlings set to Ignore, LockId is left out of serialized JSON when it is
        /// null; for a string the default value is also null, so both settings cover the same case.
        /// </summary>
        [JsonProperty("lockId", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public string LockId { get; set; }
    }

    public class VtexMarketplaceShippingData
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("address")]
        public VtexOrderAddress Address { get; set; }

        [JsonProperty("logisticsInfo")]
        public List<VtexOrderLogistics> LogisticsInfo { get; set; }

        /// <summary>
        /// When SelectedAddresses is null, serialization writes no selectedAddresses key at all
        /// instead of a null value.
        /// </summary>
        [JsonProperty("selectedAddresses", DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public List<VtexPickupAddress> SelectedAddresses { get; set; }
    }

    /// <summary>
    /// These properties have no JsonProperty attribute, so their lowercase C# names are the JSON
    /// keys written on output, and renaming them changes those keys.
    /// </summary>
    public class VtexMarketplaceOrderResult : GalritecApiResult
    {
        public VtexTransactionData transactionData { get; set; }
        public List<VtexMarketplaceOrder> orders { get; set; }
        public VtexOrderForm orderForm { get; set; }
        public VtexErrorItem error { get; set; }

    }

    public class VtexMarketplaceOrderErrorResult : GalritecApiResult
    {
        [JsonProperty("fields")]
        public VtexMarketplaceOrderFields Fields { get; set; }

        [JsonProperty("error")]
        public VtexMarketplaceOrderError Error { get; set; }
    }

    public class VtexMarketplaceOrderError
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// Typed as object, so whatever the exception field holds is kept without a fixed shape.
        /// </summary>
        [JsonProperty("exception")]
        public object Exception { get; set; }
    }

    public class VtexMarketplaceOrderFields
    {
        [JsonProperty("sellerDesiredValue")]
        public string SellerDesiredValue { get; set; }
    }
}
