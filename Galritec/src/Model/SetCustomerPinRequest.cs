/*
 * Carries a customer document, current and new email and mobile contact details, and a PIN, all as
 * plain strings with no validation.
 */
namespace Galritec.Model
{
    public class SetCustomerPinRequest
    {
        public string Document { get; set; }
        public string CurrentEmail { get; set; }
        public string CurrentAreaCode { get; set; }
        public string CurrentMobilePhoneNumber { get; set; }
        public string NewEmail { get; set; }
        public string NewAreaCode { get; set; }
        public string NewMobilePhoneNumber { get; set; }
        public string Pin { get; set; }
        
    }
}
