/*
 * Collects the data for creating a customer: identity, one phone, one address, a pin and
 * e-commerce flags. It does not derive from GalritecApiResult, so it carries no result fields, and
 * all members are unchecked auto-properties.
 */
namespace Galritec.Model
{
    public class CreateCustomerRequest
    {
        public string CustomerDocument { get; set; }

        public string LoyaltyNumber { get; set; }

        public string Category { get; set; }

        public string CustomerName { get; set; }

        public string LastName { get; set; }

        public string Document2 { get; set; }

        /// <summary>
        /// Nullable, so a request may omit the birth date; Gender and MaritalState below are plain
        /// bytes that default to 0 when not set.
        /// </summary>
        public System.Nullable<System.DateTime> BirthDate { get; set; }

        public byte Gender { get; set; }

        public byte MaritalState { get; set; }

        public string Job { get; set; }

        public string EmailAddress { get; set; }

        public string AreaCode { get; set; }

        public string PhoneNumber { get; set; }
        
        public string AddressName { get; set; }

        public string ZipCode { get; set; }

        public string Address { get; set; }

        public string Number { get; set; }

        public string AdditionalInfo { get; set; }

        public string Address2 { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string Pin { get; set; }

        /// <summary>
        /// Both flags default to false, and EcommerceId is null unless it is given.
        /// </summary>
        public bool SaveToEcommerce { get; set; }

        public string EcommerceId { get; set; }

        public bool GetFromVTex { get; set; }
    }
}
