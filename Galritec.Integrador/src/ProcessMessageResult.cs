/*
 * Wraps one message string, which the constructor sets and which stays writable afterwards.
 */
namespace Galritec.Integrador
{
    public class ProcessMessageResult
    {
        public ProcessMessageResult(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
    }
}
