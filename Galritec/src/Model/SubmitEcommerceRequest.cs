/*
 * Input for submitting one order. It carries ids and totals, the item lines, store and customer
 * data, and the delivery address and shipping choice. It also holds manager and operator codes,
 * ReceiptColumns, and status flags. Every member is a settable value except ItemsPrice, which sums
 * the items on each read. The class does not extend GalritecApiResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Galritec.Model
{
    public class SubmitEcommerceRequest
    {
        public string OrderId { get; set; }
        public decimal PaymentValue { get; set; }
        public decimal DiscountValue { get; set; }
        public List<SubmitEcommerceItem> Items { get; set; }
        public string StoreCode { get; set; }
        public string StoreEmail { get; set; }
        public string SaleNumber { get; set; }
        public string TransactionNumber { get; set; }
        public string CustomerDocument { get; set; }
        public bool InStorePickup { get; set; }
        public string AddressId { get; set; }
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
        public string Email { get; set; }
        public string SelectedSla { get; set; }
        public decimal DeliveryPrice { get; set; }
        public int EstimatedDays { get; set; }
        public bool BusinessDays { get; set; }
        public string ManagerCode { get; set; }
        public string OperatorCode { get; set; }
        public int ReceiptColumns { get; set; }
        public int? PickupInStoreId { get; set; }
        public bool DiscountOnItems { get; set; }
        public bool LogOnly { get; set; }
        /// <summary>
        /// Nullable, so a request without a date holds null. The property shares its type's name,
        /// and inside this class C# resolves DateTime to the type or this property depending on
        /// context.
        /// </summary>
        public DateTime? DateTime { get; set; }
        public string PaymentMerchantName { get; set; }
        public string CustomerEmail { get; set; }
        public string CustomerName { get; set; }
        public string CustomerPhone { get; set; }
        public string CustomerMobilePhone { get; set; }
        public string ShippingName { get; set; }
        public decimal ShippingValue { get; set; }
        public byte CurrentStatus { get; set; }
        public bool Pending { get; set; }
        public bool Imported { get; set; }
        public bool Confirmed { get; set; }
        public bool Cancel { get; set; }
        public bool FromMarketplace { get; set; }
        public string EcommerceStatus { get; set; }
        public int Sequence { get; set; }
        public string TrackingNumber { get; set; }
        public string SiteName { get; set; }

        //Valor total dos itens são os itens multiplicados por suas quantidades
        public decimal ItemsPrice
        {
            // Nothing is stored; the value is recomputed from Items on every read. For items of 2
            // × 10.00 and 1 × 5.50 it returns 25.50.
            get
            {
                try
                {
                    // A null Items list gives 0 through the ?. and ?? operators, and an empty list
                    // also sums to 0.
                    return Items?.Sum(x => x.Quantity * x.Price) ?? 0;
                }
                catch(Exception)
                {
                    // Any exception thrown while summing, such as from a null entry or a decimal
                    // overflow, is caught and returns 0, the same value as an empty order.
                    return 0;
                }
            }
        }
    }
}
