/*
 * Shapes a sale upload: SubmitSaleRequest wraps a ClientId and one SubmitSale, which carries
 * header totals, status flags and lists of SubmitSaleItem and SubmitSalePayment. SubmitSaleResult
 * returns an Id with an optional ServerSaleId. The lists have no initializers, so they are null
 * until assigned.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class SubmitSale
    {
        public int Id { get; set; }
        public int TenantId { get; set; }
        public SaleTypeEnum SaleType { get; set; }
        public string StoreCode { get; set; }
        /// <summary>
        /// SaleDate is optional while DateTime below always has a value; a property named DateTime
        /// beside the type is legal in C#, which tells the two apart by context.
        /// </summary>
        public DateTime? SaleDate { get; set; }
        public string CustomerDocument { get; set; }
        public string SaleNumber { get; set; }
        public decimal TotalQuantity { get; set; }
        public decimal Subtotal { get; set; }
        public bool Cancel { get; set; }
        public bool Pending { get; set; }
        public bool Confirmed { get; set; }
        public DateTime DateTime { get; set; }
        public decimal Discount { get; set; }
        public decimal Increase { get; set; }
        public decimal Total { get; set; }
        public decimal LoyaltyTotal { get; set; }
        public decimal? CampaignDiscount { get; set; }
        public string TransactionNumber { get; set; }
        public string CategoryCode { get; set; }
        public string TerminalCode { get; set; }
        /// <summary>
        /// Nullable here and in SubmitSaleResult, so either may lack a server id.
        /// </summary>
        public int? ServerSaleId { get; set; }
        public List<SubmitSalePayment> SalePayment { get; set; }
        public List<SubmitSaleItem> SaleItem { get; set; }
    }

    public class SubmitSaleItem
    {
        public int Id { get; set; }
        public int SaleId { get; set; }
        /// <summary>
        /// Int16, so item numbers range from -32768 to 32767.
        /// </summary>
        public Int16 ItemNumber { get; set; }
        public string ProductCode { get; set; }
        public string SalesmanCode { get; set; }
        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// Nullable, unlike the sale-level Discount, so an item can have no discount value at all
        /// rather than zero.
        /// </summary>
        public decimal? Discount { get; set; }
        public bool Cancel { get; set; }
        public decimal ItemRepresentation { get; set; }
        public decimal ItemValue { get; set; }
        public decimal EffectiveValue { get; set; }
        public string ProductClassification { get; set; }
        public bool? ServiceItem { get; set; }
        public bool? EcommerceItem { get; set; }
        public decimal? ServiceQty { get; set; }
        public decimal? EcommerceQty { get; set; }
        public decimal? CampaignDiscount { get; set; }
    }

    public class SubmitSalePayment
    {
        public int Id { get; set; }
        public int SaleId { get; set; }
        /// <summary>
        /// Int16 like ItemNumber, capping payment numbers at 32767.
        /// </summary>
        public Int16 PaymentNumber { get; set; }
        public PaymentTypeEnum PaymentType { get; set; }
        public DateTime Date { get; set; }
        public decimal Value { get; set; }
    }

    public class SubmitSaleRequest
    {
        public string ClientId { get; set; }
        public SubmitSale Sale { get; set; }
    }

    public class SubmitSaleResult
    {
        public int Id { get; set; }
        public int? ServerSaleId { get; set; }
    }
}
