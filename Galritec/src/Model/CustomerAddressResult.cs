/*
 * Customer address as returned by the service, with each property stored through the inherited
 * SetProperty. Six backing fields carry a ValidationAtributte with true and a Portuguese message:
 * zip code, address, number, city, state and country. The linked CustomerInfo object is excluded
 * from JSON, which leaves CustomerInfoId as the only link to the customer.
 */
using Newtonsoft.Json;

namespace Galritec.Model
{
    /// <summary>
    /// Unlike CustomerAddressRequest, this class has no IsMain, so whether an address is the main
    /// one is not carried here.
    /// </summary>
    public class CustomerAddressResult : GalritecApiResult
    {
        /// <summary>
        /// Id defaults to zero until it is set.
        /// </summary>
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set
            {
                // If a property is renamed, the literal name passed to SetProperty must be updated
                // as well.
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
        /// OptIn defaults to false.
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
        /// The attribute sits on the private field, not on the property, so code that reads these
        /// marks has to inspect non-public fields.
        /// </summary>
        [ValidationAtributte(true, "CEP não informado.")]
        private string _ZipCode;
        public string ZipCode
        {
            get { return _ZipCode; }
            set
            {
                this.SetProperty<string>(ref _ZipCode, value, "ZipCode");
            }
        }

        [ValidationAtributte(true, "Endereço não informado.")]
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
        /// Number is text, so it can hold values that are not digits.
        /// </summary>
        [ValidationAtributte(true, "Número não informado.")]
        private string _Number;
        public string Number
        {
            get { return _Number; }
            set
            {
                this.SetProperty<string>(ref _Number, value, "Number");
            }
        }

        /// <summary>
        /// AdditionalInfo, Address2, the coordinates and AddressName carry no ValidationAtributte.
        /// </summary>
        private string _AdditionalInfo;
        public string AdditionalInfo
        {
            get { return _AdditionalInfo; }
            set
            {
                this.SetProperty<string>(ref _AdditionalInfo, value, "AdditionalInfo");
            }
        }

        private string _Address2;
        public string Address2
        {
            get { return _Address2; }
            set
            {
                this.SetProperty<string>(ref _Address2, value, "Address2");
            }
        }

        /// <summary>
        /// City, state and country each get their own mark and message.
        /// </summary>
        [ValidationAtributte(true, "Cidade não informada.")]
        private string _City;
        public string City
        {
            get { return _City; }
            set
            {
                this.SetProperty<string>(ref _City, value, "City");
            }
        }

        [ValidationAtributte(true, "Estado não informado.")]
        private string _State;
        public string State
        {
            get { return _State; }
            set
            {
                this.SetProperty<string>(ref _State, value, "State");
            }
        }

        [ValidationAtributte(true, "País não informado.")]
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
        /// The coordinates are nullable, so a missing position stays null instead of becoming 0,0.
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
        /// Json.NET skips this property in both directions, so a deserialized result has
        /// CustomerInfo null until code sets it.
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
    }

}
