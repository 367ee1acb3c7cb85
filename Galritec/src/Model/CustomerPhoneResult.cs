/*
 * Result form of a customer phone entry, matching the request form field for field. Country code,
 * area code and number carry the attribute on their backing fields. Extension, type and opt-in
 * carry none. The parent reference is excluded from JSON, so a profile's phone list can be
 * serialized without cycling back through it.
 */
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class CustomerPhoneResult : GalritecApiResult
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
        /// These attributes are on fields, so the three marked parts are only found by reading
        /// fields. Extension has no attribute and may stay empty.
        /// </summary>
        [ValidationAtributte(true, "País não informado.")]
        private string _CountryCode;
        public string CountryCode
        {
            get { return _CountryCode; }
            set { SetProperty(ref _CountryCode, value, nameof(CountryCode)); }
        }

        [ValidationAtributte(true, "DDD não informado.")]
        private string _AreaCode;
        public string AreaCode
        {
            get { return _AreaCode; }
            set { SetProperty(ref _AreaCode, value, nameof(AreaCode)); }
        }

        [ValidationAtributte(true, "Número não informado.")]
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

        private PhoneTypeEnum _PhoneType;
        public PhoneTypeEnum PhoneType
        {
            get { return _PhoneType; }
            set { SetProperty(ref _PhoneType, value, nameof(PhoneType)); }
        }

        private CustomerInfoResult _CustomerInfo;
        /// <summary>
        /// Because of JsonIgnore, a deserialized phone arrives with CustomerInfo null until code
        /// sets it.
        /// </summary>
        [JsonIgnore]
        public CustomerInfoResult CustomerInfo
        {
            get { return _CustomerInfo; }
            set { SetProperty(ref _CustomerInfo, value, nameof(CustomerInfo)); }
        }

    }
}
