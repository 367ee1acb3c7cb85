/*
 * Small customer record nested inside CustomerInfoRequest. It holds a long id, a document, a name,
 * an e-mail and one phone number as a flat string. Values are stored through SetProperty like the
 * other models.
 */
namespace Galritec.Model
{
    public class CustomerRequest : GalritecApiResult
    {
        /// <summary>
        /// This is a long, while CustomerInfoRequest.CustomerId is an int. Copying this Id into it
        /// needs a narrowing cast.
        /// </summary>
        private long _Id;
        public long Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value, nameof(Id)); }
        }

        private string _Document;
        public string Document
        {
            get { return _Document; }
            set { SetProperty(ref _Document, value, nameof(Document)); }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { SetProperty(ref _Name, value, nameof(Name)); }
        }

        private string _Email;
        public string Email
        {
            get { return _Email; }
            set { SetProperty(ref _Email, value, nameof(Email)); }
        }

        private string _PhoneNumber;
        public string PhoneNumber
        {
            get { return _PhoneNumber; }
            set { SetProperty(ref _PhoneNumber, value, nameof(PhoneNumber)); }
        }
    }
}
