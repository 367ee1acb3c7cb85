/*
 * Customer address sent to the service, with every property stored through the inherited
 * SetProperty. It mirrors CustomerAddressResult but adds IsMain and has no ValidationAtributte
 * marks. The linked CustomerInfo object stays out of JSON, so only CustomerInfoId ties the address
 * to its customer in serialized form.
 */
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class CustomerAddressRequest : GalritecApiResult
    {
        /// <summary>
        /// Id of the address itself, which defaults to zero until it is assigned.
        /// </summary>
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set
            {
                // The literal property name passed to SetProperty must be changed along with the
                // property if it is renamed.
                this.SetProperty<int>(ref _Id, value, "Id");
            }
        }

        private int _CustomerInfoId;
        public int CustomerInfoId
        {
            get { return _CustomerInfoId; }
            set
            {
                this.SetProperty<int>(ref _CustomerInfoId, value, "CustomerInfoId");
            }
        }

        /// <summary>
        /// OptIn is a plain bool and defaults to false.
        /// </summary>
        private bool _OptIn;
        public bool OptIn
        {
            get { return _OptIn; }
            set
            {
                this.SetProperty<bool>(ref _OptIn, value, "OptIn");
            }
        }

        /// <summary>
        /// ZipCode is kept as a string, so leading zeros survive.
        /// </summary>
        private string _ZipCode;
        public string ZipCode
        {
            get { return _ZipCode; }
            set
            {
                this.SetProperty<string>(ref _ZipCode, value, "ZipCode");
            }
        }

        private string _Address;
        public string Address
        {
            get { return _Address; }
            set
            {
                this.SetProperty<string>(ref _Address, value, "Address");
            }
        }

        /// <summary>
        /// Number is a string, so values with letters or spaces are kept as typed.
        /// </summary>
        private string _Number;
        public string Number
        {
            get { return _Number; }
            set
            {
                this.SetProperty<string>(ref _Number, value, "Number");
            }
        }

        private string _AdditionalInfo;
        public string AdditionalInfo
        {
            get { return _AdditionalInfo; }
            set
            {
                this.SetProperty<string>(ref _AdditionalInfo, value, "AdditionalInfo");
            }
        }

        /// <summary>
        /// Nothing in this class constrains either Address2 or AdditionalInfo.
        /// </summary>
        private string _Address2;
        public string Address2
        {
            get { return _Address2; }
            set
            {
                this.SetProperty<string>(ref _Address2, value, "Address2");
            }
        }

        private string _City;
        public string City
        {
            get { return _City; }
            set
            {
                this.SetProperty<string>(ref _City, value, "City");
            }
        }

        private string _State;
        public string State
        {
            get { return _State; }
            set
            {
                this.SetProperty<string>(ref _State, value, "State");
            }
        }

        private string _Country;
        public string Country
        {
            get { return _Country; }
            set
            {
                this.SetProperty<string>(ref _Country, value, "Country");
            }
        }

        /// <summary>
        /// Latitude and Longitude are nullable, so an address without coordinates keeps null rather
        /// than zero, which would be a real position.
        /// </summary>
        private double? _Latitude;
        public double? Latitude
        {
            get { return _Latitude; }
            set
            {
                this.SetProperty<double?>(ref _Latitude, value, "Latitude");
            }
        }

        private double? _Longitude;
        public double? Longitude
        {
            get { return _Longitude; }
            set
            {
                this.SetProperty<double?>(ref _Longitude, value, "Longitude");
            }
        }

        private string _AddressName;
        public string AddressName
        {
            get { return _AddressName; }
            set
            {
                this.SetProperty<string>(ref _AddressName, value, "AddressName");
            }
        }

        private CustomerInfoResult _CustomerInfo;
        /// <summary>
        /// JsonIgnore makes Json.NET skip this property in both directions, so the customer object
        /// is neither written nor read and only CustomerInfoId travels.
        /// </summary>
        [JsonIgnore]
        public CustomerInfoResult CustomerInfo
        {
            get { return _CustomerInfo; }
            set
            {
                this.SetProperty<CustomerInfoResult>(ref _CustomerInfo, value, "CustomerInfo");
            }
        }

        /// <summary>
        /// IsMain exists only in this request model; CustomerAddressResult has no such property, so
        /// the flag is not carried back through it.
        /// </summary>
        private bool _IsMain;
        public bool IsMain
        {
            get { return _IsMain; }
            set
            {
                this.SetProperty<bool>(ref _IsMain, value, "IsMain");
            }
        }
    }

}
