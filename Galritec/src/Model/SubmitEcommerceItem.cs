/*
 * One order line, sent when an order is submitted and read back in QueryEcommerceResult. It holds
 * product, SKU and barcode ids, position, quantity, seller, price and discount, and gift options.
 * It also carries the shipping price and delivery choice, store and variation codes, and any
 * offerings.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class SubmitEcommerceItem
    {
        public string Id { get; set; }
        public string ProductCode { get; set; }
        public string SkuId { get; set; }
        public string Barcode { get; set; }
        public int Index { get; set; }
        /// <summary>
        /// An int, which SubmitEcommerceRequest.ItemsPrice multiplies by Price; 2 units at 15.50
        /// add 31.00 to that total.
        /// </summary>
        public int Quantity { get; set; }
        public string Seller { get; set; }
        public decimal Price { get; set; }
        public decimal Discount { get; set; }
        public bool IsGift { get; set; }
        public string GiftMessage { get; set; }
        public decimal ShippingPrice { get; set; }
        public string SalesmanCode { get; set; }
        public string InventoryStoreCode { get; set; }
        public string Variation1 { get; set; }
        public string Variation2 { get; set; }
        public string PriceListId { get; set; }
        public string SelectedSla { get; set; }
        public string FreightName { get; set; }
        public string CarrierName { get; set; }
        public int DeliveryDays { get; set; }
        public DateTime DeliveryDate { get; set; }
        public bool WarehouseDelivery { get; set; }
        public List<SubmitEcommerceOffering> Offerings { get; set; }
    }
}
