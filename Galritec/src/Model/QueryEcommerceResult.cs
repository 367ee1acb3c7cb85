/*
 * Full view of one stored order as a query returns it. It holds the order identifiers, totals for
 * payment, discount and shipping, and the customer's contact details. It also has the delivery
 * address, the selected shipping option with its prices and days, state flags and timestamps.
 * Suggested status, type, category, price table, salesman, payment condition, customer type and
 * gift payment values follow. The order lines reuse SubmitEcommerceItem and
 * SubmitEcommercePayment, so a queried line has the same shape as a submitted one.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class QueryEcommerceResult : GalritecApiResult
    {
        public string OrderId { get; set; }

        public string EcommerceOrderId { get; set; }

        public string EcommerceOrderGroup { get; set; }

        public int Sequence { get; set; }

        public decimal PaymentValue { get; set; }

        public decimal DiscountValue { get; set; }

        public string DiscountCoupon { get; set; }

        public decimal ShippingValue { get; set; }

        public string TransactionNumber { get; set; }

        public string CustomerDocument { get; set; }

        public string CustomerName { get; set; }

        public string CustomerEmail { get; set; }

        public string CustomerPhone { get; set; }

        public string EcommerceStatus { get; set; }

        public string ShippingName { get; set; }

        public string FreightName { get; set; }

        public string CarrierName { get; set; }

        public string InvoiceNumber { get; set; }

        public string TrackingNumber { get; set; }

        public string StoreCode { get; set; }

        public string StoreName { get; set; }

        public string SaleStoreCode { get; set; }

        public string SaleNumber { get; set; }

        public string AddressType { get; set; }

        public string AddressName { get; set; }

        public string ReceiverName { get; set; }

        public string ZipCode { get; set; }

        public string Address { get; set; }

        public string Number { get; set; }

        public string AdditionalInfo { get; set; }

        public string Address2 { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string Country { get; set; }

        public string AddressReference { get; set; }

        public string SelectedSla { get; set; }

        /// <summary>
        /// The selected option's figures are stored as given: OriginalPrice and DeliveryPrice are
        /// independent decimals, and EstimatedDays is a plain count read together with the
        /// BusinessDays flag.
        /// </summary>
        public decimal OriginalPrice { get; set; }

        public decimal DeliveryPrice { get; set; }

        public int EstimatedDays { get; set; }

        public bool BusinessDays { get; set; }

        public int CurrentState { get; set; }

        public bool Pending { get; set; }

        public bool Confirmed { get; set; }

        public bool Cancel { get; set; }

        public bool Imported { get; set; }

        public bool FromMarketplace { get; set; }

        /// <summary>
        /// This property shares its name with its type. Inside this class, C# resolves the name
        /// DateTime to either the type or this property depending on context.
        /// </summary>
        public DateTime DateTime { get; set; }

        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Nullable, while DateTime and CreationDate are not. Only ChangedDate can hold no value;
        /// the other two default to DateTime.MinValue.
        /// </summary>
        public DateTime? ChangedDate { get; set; }

        public int SuggestedRequestStatus { get; set; }

        public string SuggestedRequestType { get; set; }

        public string SuggestedSaleCategory { get; set; }

        public string SuggestedPriceTable { get; set; }

        public string SuggestedSalesmanCode { get; set; }

        public string SuggestedPaymentCondition { get; set; }

        public string SuggestedMarketplacePaymentCondition { get; set; }

        public string SuggestedCustomerType { get; set; }

        public string SuggestedGiftPaymentType { get; set; }

        public string BrandCode { get; set; }

        public string Remarks { get; set; }

        /// <summary>
        /// Items and Payments are not initialized here and stay null until set.
        /// </summary>
        public List<SubmitEcommerceItem> Items { get; set; }

        public List<SubmitEcommercePayment> Payments { get; set; }

    }
}
