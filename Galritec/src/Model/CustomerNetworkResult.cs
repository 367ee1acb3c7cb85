/*
 * Result form of a network contact entry, with the same fields as the request form. The only
 * difference is the attribute on the address field, whose message speaks of an e-mail.
 */
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class CustomerNetworkResult : GalritecApiResult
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

        private NetworkTypeEnum _NetworkType;
        public NetworkTypeEnum NetworkType
        {
            get { return _NetworkType; }
            set { SetProperty(ref _NetworkType, value, nameof(NetworkType)); }
        }

        /// <summary>
        /// Address holds the network value itself, such as the e-mail the message names, not a
        /// postal address. The attribute is on the field, not on the property.
        /// </summary>
        [ValidationAtributte(true, "E-mail não informado.")]
        private string _Address;
        public string Address
        {
            get { return _Address; }
            set { SetProperty(ref _Address, value, nameof(Address)); }
        }

        private CustomerInfoResult _CustomerInfo;
        /// <summary>
        /// Ignored by Newtonsoft.Json, so a CustomerInfoResult whose Networks list contains this
        /// entry does not loop back into itself when serialized.
        /// </summary>
        [JsonIgnore]
        public CustomerInfoResult CustomerInfo
        {
            get { return _CustomerInfo; }
            set { SetProperty(ref _CustomerInfo, value, nameof(CustomerInfo)); }
        }
    }
}
