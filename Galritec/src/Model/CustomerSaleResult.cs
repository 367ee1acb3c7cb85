/*
 * Flat customer summary with name, document, phone, e-mail and a loyalty point balance. It has no
 * id field, so the only identifying values it carries are the document and the contact fields.
 */
namespace Galritec.Model
{
    public class CustomerSaleResult : GalritecApiResult
    {
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { SetProperty(ref _Name, value, nameof(Name)); }
        }

        private string _Document;
        public string Document
        {
            get { return _Document; }
            set { SetProperty(ref _Document, value, nameof(Document)); }
        }

        private string _PhoneNumber;
        public string PhoneNumber
        {
            get { return _PhoneNumber; }
            set { SetProperty(ref _PhoneNumber, value, nameof(PhoneNumber)); }
        }

        private string _Email;
        public string Email
        {
            get { return _Email; }
            set { SetProperty(ref _Email, value, nameof(Email)); }
        }

        /// <summary>
        /// Stored as a decimal, so fractional balances are kept exactly: 12.5 stays 12.5 with no
        /// binary rounding.
        /// </summary>
        private decimal _LoyaltyPoint;
        public decimal LoyaltyPoint
        {
            get { return _LoyaltyPoint; }
            set { SetProperty(ref _LoyaltyPoint, value, nameof(LoyaltyPoint)); }
        }        
    }
}
