/*
 * Reports a customer check as three flags and a string id next to the inherited result fields;
 * each flag is false until set.
 */
namespace Galritec.Model
{
    public class CheckCustomerResult : GalritecApiResult
    {
        public bool CustomerFound { get; set; }

        public bool OptIn { get; set; }

        public bool ValidEmail { get; set; }

        public string EcommerceId { get; set; }
    }
}
