/*
 * Describes one network contact of a customer in request form: a type, the address value, an
 * opt-in flag and the owning profile's id. Its back reference points to a CustomerInfoResult, not
 * to a request, and that reference is left out of JSON.
 */
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class CustomerNetworkRequest : GalritecApiResult
    {
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value, nameof(Id)); }
        }

        /// <summary>
        /// Id of the owning profile. It is independent of the CustomerInfo reference, and nothing
        /// here keeps the two in step.
        /// </summary>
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

        private string _Address;
        public string Address
        {
            get { return _Address; }
            set { SetProperty(ref _Address, value, nameof(Address)); }
        }

        private CustomerInfoResult _CustomerInfo;
        /// <summary>
        /// JsonIgnore stops Newtonsoft.Json from following this back reference. Otherwise
        /// serialization would go from the child to a profile whose lists hold children again.
        /// </summary>
        [JsonIgnore]
        public CustomerInfoResult CustomerInfo
        {
            get { return _CustomerInfo; }
            set { SetProperty(ref _CustomerInfo, value, nameof(CustomerInfo)); }
        }
    }
}
