/*
 * Pairs a client identifier with one SubmitProgramTransaction; Transaction stays null until a
 * caller assigns it.
 */
namespace Galritec.Model
{
    public class ProgramTransactionRequest
    {
        public string ClientId { get; set; }
        public SubmitProgramTransaction Transaction { get; set; }
        public ProgramTransactionRequest()
        {
        }

    }
}
