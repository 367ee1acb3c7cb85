/*
 * Returns the program id and name, the transaction number, and decimal value and points for a
 * loyalty operation.
 */
namespace Galritec.Model
{
    public class LoyaltyOperationResult : GalritecApiResult
    {
        public int LoyaltyProgramId { get; set; }
        public string LoyaltyProgramName { get; set; }
        public string TransactionNumber { get; set; }
        public decimal Value { get; set; }
        public decimal Points { get; set; }
    }
}
