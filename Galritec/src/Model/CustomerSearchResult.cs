/*
 * Flattened search result for one customer. A single object carries the customer and profile ids,
 * name, document and e-mail. It also has one phone and one mobile phone, each split into area code
 * and number, and one postal address split into street, number, extra info, second line, city,
 * state and zip code. Unlike CustomerInfoResult it holds no child lists, so only one phone, one
 * mobile and one address fit in an object. Every value goes through the base class's SetProperty.
 */
namespace Galritec.Model
{
    public class CustomerSearchResult : GalritecApiResult
    {
        /// <summary>
        /// Carries two separate ids, CustomerId and CustomerInfoId. Child entries such as
        /// CustomerPhoneResult link to a profile through a field named CustomerInfoId.
        /// </summary>
        private int _CustomerId;
        public int CustomerId
        {
            get { return _CustomerId; }
            set { SetProperty(ref _CustomerId, value, nameof(CustomerId)); }
        }

        private string _Document;
        public string Document
        {
            get { return _Document; }
            set { SetProperty(ref _Document, value, nameof(Document)); }
        }

        private int _CustomerInfoId;
        public int CustomerInfoId
        {
            get { return _CustomerInfoId; }
            set { SetProperty(ref _CustomerInfoId, value, nameof(CustomerInfoId)); }
        }

        private string _CustomerName;
        public string CustomerName
        {
            get { return _CustomerName; }
            set { SetProperty(ref _CustomerName, value, nameof(CustomerName)); }
        }

        private string _Email;
        public string Email
        {
            get { return _Email; }
            set { SetProperty(ref _Email, value, nameof(Email)); }
        }

        /// <summary>
        /// Area code and number are separate strings, as in CustomerPhoneResult. Nothing here adds
        /// a separator or combines them.
        /// </summary>
        private string _AreaCode;
        public string AreaCode
        {
            get { return _AreaCode; }
            set { SetProperty(ref _AreaCode, value, nameof(AreaCode)); }
        }

        private string _PhoneNumber;
        public string PhoneNumber
        {
            get { return _PhoneNumber; }
            set { SetProperty(ref _PhoneNumber, value, nameof(PhoneNumber)); }
        }

        /// <summary>
        /// The mobile number is split the same way as the phone, into its own area code and number
        /// pair.
        /// </summary>
        private string _MobileAreaCode;
        public string MobileAreaCode
        {
            get { return _MobileAreaCode; }
            set { SetProperty(ref _MobileAreaCode, value, nameof(MobileAreaCode)); }
        }

        private string _MobilePhoneNumber;
        public string MobilePhoneNumber
        {
            get { return _MobilePhoneNumber; }
            set { SetProperty(ref _MobilePhoneNumber, value, nameof(MobilePhoneNumber)); }
        }

        /// <summary>
        /// Address, Number, AdditionalInfo and Address2 together make up the street part of the
        /// address. None of them carries a validation attribute in this class.
        /// </summary>
        private string _Address;
        public string Address
        {
            get { return _Address; }
            set { SetProperty(ref _Address, value, nameof(Address)); }
        }

        private string _ZipCode;
        public string ZipCode
        {
            get { return _ZipCode; }
            set { SetProperty(ref _ZipCode, value, nameof(ZipCode)); }
        }

        private string _Number;
        public string Number
        {
            get { return _Number; }
            set { SetProperty(ref _Number, value, nameof(Number)); }
        }

        private string _AdditionalInfo;
        public string AdditionalInfo
        {
            get { return _AdditionalInfo; }
            set { SetProperty(ref _AdditionalInfo, value, nameof(AdditionalInfo)); }
        }

        private string _Address2;
        public string Address2
        {
            get { return _Address2; }
            set { SetProperty(ref _Address2, value, nameof(Address2)); }
        }

        private string _City;
        public string City
        {
            get { return _City; }
            set { SetProperty(ref _City, value, nameof(City)); }
        }

        private string _State;

        public string State
        {
            get { return _State; }
            set { SetProperty(ref _State, value, nameof(State)); }
        }        
    }
}
