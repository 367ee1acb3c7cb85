/*
 * One payment of a submitted or queried order: type code, value, transaction and authorization
 * ids, installments, network and card holder code.
 */
namespace Galritec.Model
{
    public class SubmitEcommercePayment
    {
        public int PaymentType { get; set; }
        public decimal Value { get; set; }
        public string TransactionId { get; set; }
        public string AuthorizationId { get; set; }
        public int Installments { get; set; }
        public string Network { get; set; }
        public string TransactionNumber { get; set; }
        public string TId { get; set; }
        
        public string CodeCardHolder { get; set; }
    }
}
