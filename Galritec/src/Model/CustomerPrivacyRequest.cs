/*
 * Builds a privacy request from a customer document plus a list of purpose codes, each with a
 * permitted flag; the result type carries back only an Id.
 */
namespace Galritec.Model
{
    using System.Collections.Generic;

    public class CustomerPrivacyRequest
    {
        public CustomerPrivacyRequest()
        {
            // Starts empty, so Finalidades is non-null by default.
            Finalidades = new List<CustomerFinality>();
        }

        public string Documento { get; set; }
        
        public List<CustomerFinality> Finalidades { get; set; }
    }

    public class CustomerPrivacyResult : GalritecApiResult
    {
        public int Id { get; set; }
    }

    public class CustomerFinality
    {
        public string Codigo { get; set; }
        public bool Permitido { get; set; }
    }
}
