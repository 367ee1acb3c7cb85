/*
 * Collects error messages in a private list. IsValid is true exactly when that list is empty, so
 * setting it does nothing, and Clear makes it true again.
 */
using System.Collections.Generic;

namespace Galritec.Integrador
{
    public class ProcessErrorResult
    {
        public string Mensagem { get; set; }
        public bool IsValid { get => _error.Count == 0; set => _ = value; }

        public ICollection<ProcessMessageResult> Error { get => _error; }

        public void Clear() { if (Error != null) Error.Clear(); }

        private readonly List<ProcessMessageResult> _error = new List<ProcessMessageResult>();
    }

}
