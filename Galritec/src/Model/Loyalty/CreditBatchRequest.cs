/*
 * A batch credit request names one store and lists customers, each with a document and the points
 * to credit.
 */
using System.Collections.Generic;

namespace Galritec.Model.Loyalty
{
    public class CreditBatchRequest
    {
        public string StoreCode { get; set; }
        public IList<CustomerCreditRequest> CustomersCredits { get; set; }
    }
    public class CustomerCreditRequest
    {
        public string CustomerDocument { get; set; }
        public decimal CreditPoints { get; set; }
    }
}
