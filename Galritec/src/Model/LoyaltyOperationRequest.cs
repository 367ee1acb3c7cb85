/*
 * Requests a loyalty operation of a given TransactionType and decimal value for a customer
 * document at a store.
 */
namespace Galritec.Model
{
    public class LoyaltyOperationRequest
    {
        public string StoreCode { get; set; }
        public string CustomerDocument { get; set; }
        public decimal Value { get; set; }
        public TransactionType Type { get; set; }
    }
}
