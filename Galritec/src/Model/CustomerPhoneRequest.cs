/*
 * One phone entry of a customer in request form. The number is split into country code, area code,
 * number and extension, with a type and an opt-in flag. All parts are strings, so leading zeros
 * and formatting stay as given, and no length or digit check is made here. The back reference to
 * the owning CustomerInfoResult is excluded from JSON.
 */
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class CustomerPhoneRequest : GalritecApiResult
    {
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value, nameof(Id)); }
        }

        private int _CustomerInfoId;
        public int CustomerInfoId
        {
            get { return _CustomerInfoId; }
            set { SetProperty(ref _CustomerInfoId, value, nameof(CustomerInfoId)); }
        }

        private bool _OptIn;
        public bool OptIn
        {
            get { return _OptIn; }
            set { SetProperty(ref _OptIn, value, nameof(OptIn)); }
        }

        /// <summary>
        /// Each part is stored separately, and nothing here joins them into one dial string. A null
        /// or empty Extension is accepted like any other value.
        /// </summary>
        private string _CountryCode;
        public string CountryCode
        {
            get { return _CountryCode; }
            set { SetProperty(ref _CountryCode, value, nameof(CountryCode)); }
        }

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

        private string _Extension;
        public string Extension
        {
            get { return _Extension; }
            set { SetProperty(ref _Extension, value, nameof(Extension)); }
        }

        /// <summary>
        /// Holds the enum's zero value when not set.
        /// </summary>
        private PhoneTypeEnum _PhoneType;
        public PhoneTypeEnum PhoneType
        {
            get { return _PhoneType; }
            set { SetProperty(ref _PhoneType, value, nameof(PhoneType)); }
        }

        private CustomerInfoResult _CustomerInfo;
        /// <summary>
        /// Left out of serialized output, so the phone does not bring its parent profile into the
        /// JSON.
        /// </summary>
        [JsonIgnore]
        public CustomerInfoResult CustomerInfo
        {
            get { return _CustomerInfo; }
            set { SetProperty(ref _CustomerInfo, value, nameof(CustomerInfo)); }
        }

    }
}
