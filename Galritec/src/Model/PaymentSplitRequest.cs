/*
 * Request for a store's payment split, built from payment value, delivery price and transaction
 * number.
 */
namespace Galritec.Model
{
    public class PaymentSplitRequest
    {
        public string StoreCode { get; set; }
        public decimal PaymentValue { get; set; }
        public decimal DeliveryPrice { get; set; }
        public string TransactionNumber { get; set; }
    }
}
