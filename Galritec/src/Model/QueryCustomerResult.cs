/*
 * Holds a customer record with typed Gender and MaritalState enums instead of raw bytes. The three
 * collections are IEnumerable, so they may be any sequence, including a lazy one, and they are
 * null until set. CreationDate is non-nullable, while ChangedDate and BirthDate may be null.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class QueryCustomerResult : GalritecApiResult
    {
        public int CustomerId { get; set; }

        public string CustomerName { get; set; }
        
        public string Document { get; set; }

        public string CustomerDocument2 { get; set; }

        public string LoyaltyNumber { get; set; }
        
        public System.Nullable<System.DateTime> BirthDate { get; set; }

        public GenderEnum Gender { get; set; }

        public MaritalStateEnum MaritalState { get; set; }

        public string Job { get; set; }

        public System.DateTime CreationDate { get; set; }

        public System.Nullable<System.DateTime> ChangedDate { get; set; }

        public IEnumerable<CustomerEventAddress> Addresses { get; set; }

        public IEnumerable<CustomerEventPhone> Phones { get; set; }

        public IEnumerable<CustomerEventNetwork> Networks { get; set; }
    }
}
