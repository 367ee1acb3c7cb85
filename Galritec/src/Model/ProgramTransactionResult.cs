/*
 * Carries an Id and a nullable ServerTransactionId, which stays null unless a value is set.
 */
namespace Galritec.Model
{
    public class ProgramTransactionResult
    {        
        public int Id { get; set; }
        public int? ServerTransactionId { get; set; }
        public ProgramTransactionResult() { }
    }
}
