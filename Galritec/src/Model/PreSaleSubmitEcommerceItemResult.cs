/*
 * Result data for one e-commerce order from a pre-sale: gift list, order ids and group, receipt
 * text, invoicing store code, discount, and a structured receipt. EcommerceReceipt holds order
 * date, customer, address, items, totals and shipping. EcommerceReceiptItens holds one line's
 * description, barcode, price, quantity, discount and increase. These classes only carry values;
 * nothing here computes a total from the items.
 */
namespace Galritec.Model
{
    public class PreSaleSubmitEcommerceItemResult : Framework.Model.GalritecApiResult
    {
        public int GiftListId { get; set; }

        public string GiftListName { get; set; }

        public string OrderId { get; set; }

        public string EcommerceOrderId { get; set; }

        public string EcommerceOrderGroup { get; set; }

        public string Receipt { get; set; }

        public string InvoiceStoreCode { get; set; }

        public decimal EcommerceDiscount { get; set; }

        /// <summary>
        /// The structured receipt sits beside the plain Receipt string; either may be null when
        /// unset.
        /// </summary>
        public EcommerceReceipt EcommerceReceipt { get; set; }
    }

    public class EcommerceReceipt
    {

        public System.DateTime OrderDate { get;  set; }

        public string OrderId { get;  set; }

        public string CustomerName { get;  set; }

        public string CustomerDocument { get;  set; }

        public string CustomerMail { get;  set; }

        public string Address { get;  set; }

        public string Number { get;  set; }

        public string AdditionalInfo { get;  set; }

        public string Address2 { get;  set; }

        public string City { get;  set; }

        public string State { get;  set; }

        public string ZipCode { get;  set; }

        /// <summary>
        /// Not initialized, so it is null until set, and code reading it must allow for that.
        /// </summary>
        public System.Collections.Generic.List<EcommerceReceiptItens> Itens { get;  set; }

        public decimal SubTotal { get;  set; }

        public decimal Total { get;  set; }

        public decimal Discount { get;  set; }

        public decimal ShippingValue { get;  set; }

        public string ShippingName { get;  set; }

    }

    public class EcommerceReceiptItens
    {

        public string Description { get;  set; }

        public string ProductBarcode { get;  set; }

        public decimal SalePrice { get;  set; }

        public decimal Quantity { get;  set; }

        public decimal Discount { get;  set; }

        /// <summary>
        /// A per-line addition kept separate from Discount rather than netted against it.
        /// </summary>
        public decimal Increase { get;  set; }
    }
}
