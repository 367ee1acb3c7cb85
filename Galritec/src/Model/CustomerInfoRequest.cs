/*
 * Holds a customer profile in request form. It has scalar fields for identity, document, device
 * and store data, child collections of addresses, phones and network contacts, and a nested
 * CustomerRequest. Every property keeps its value in a private backing field and assigns it only
 * through the base class's SetProperty, passing the field by ref with the property name. The
 * constructor fills the three collections and the nested customer, so a newly built instance has
 * no null children. Newtonsoft.Json leaves out the nested customer, but it serializes the
 * collections and IsSaveDatabaseLocal with the rest of the profile.
 */
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;

namespace Galritec.Model
{
    /// <summary>
    /// Derives from GalritecApiResult, which supplies the SetProperty and OnPropertyChanged calls
    /// used by every setter below.
    /// </summary>
    public class CustomerInfoRequest : GalritecApiResult
    {
        /// <summary>
        /// The constructor assigns through the public setters, so SetProperty runs once for each of
        /// the four children while the object is built.
        /// </summary>
        public CustomerInfoRequest()
        {
            Address = new ObservableCollection<CustomerAddressRequest>();
            Phone = new ObservableCollection<CustomerPhoneRequest>();
            Network = new ObservableCollection<CustomerNetworkRequest>();
            Customer = new CustomerRequest();
        }

        /// <summary>
        /// Id and CustomerId are separate ints. Nothing here ties one to the other or to
        /// Customer.Id, which is a long.
        /// </summary>
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value, nameof(Id)); }
        }
                
        private int _CustomerId;
        public int CustomerId
        {
            get { return _CustomerId; }
            set { SetProperty(ref _CustomerId, value, nameof(CustomerId)); }
        }
                
        private int _TenantId;
        public int TenantId
        {
            get { return _TenantId; }
            set { SetProperty(ref _TenantId, value, nameof(TenantId)); }
        }

        private string _CustomerName;
        public string CustomerName
        {
            get { return _CustomerName; }
            set { SetProperty(ref _CustomerName, value, nameof(CustomerName)); }
        }

        private string _CustomerDocument2;
        public string CustomerDocument2
        {
            get { return _CustomerDocument2; }
            set { SetProperty(ref _CustomerDocument2, value, nameof(CustomerDocument2)); }
        }

        private string _Document;
        public string Document
        {
            get { return _Document; }
            set { SetProperty(ref _Document, value, nameof(Document)); }
        }
                
        /// <summary>
        /// Nullable, so an unknown birth date stays null rather than becoming DateTime.MinValue,
        /// unlike CreationDate.
        /// </summary>
        private DateTime? _BirthDate;
        public DateTime? BirthDate
        {
            get { return _BirthDate; }
            set { SetProperty(ref _BirthDate, value, nameof(BirthDate)); }
        }
                
        /// <summary>
        /// A value-type field starts at default, so an unset Gender holds the enum's zero value.
        /// </summary>
        private GenderEnum _Gender;
        public GenderEnum Gender
        {
            get { return _Gender; }
            set { SetProperty(ref _Gender, value, nameof(Gender)); }
        }
                
        private int _AuthMode;
        public int AuthMode
        {
            get { return _AuthMode; }
            set { SetProperty(ref _AuthMode, value, nameof(AuthMode)); }
        }

        private string _DocumentCountryCode;
        public string DocumentCountryCode
        {
            get { return _DocumentCountryCode; }
            set { SetProperty(ref _DocumentCountryCode, value, nameof(DocumentCountryCode)); }
        }
                
        private MaritalStateEnum _MaritalState;
        public MaritalStateEnum MaritalState
        {
            get { return _MaritalState; }
            set 
            {
                SetProperty(ref _MaritalState, value, nameof(MaritalState));
                // On every assignment this setter calls OnPropertyChanged for MaritalState after
                // SetProperty, whatever SetProperty did. It is the only property in this class
                // with that extra call.
                OnPropertyChanged(nameof(MaritalState));
            }
        }
                
        private string _Job;
        public string Job
        {
            get { return _Job; }
            set { SetProperty(ref _Job, value, nameof(Job)); }
        }

        /// <summary>
        /// Not nullable. If it is never set it keeps default(DateTime), which equals
        /// DateTime.MinValue, rather than null.
        /// </summary>
        private DateTime _CreationDate;
        public DateTime CreationDate
        {
            get { return _CreationDate; }
            set { SetProperty(ref _CreationDate, value, nameof(CreationDate)); }
        }

        private DateTime? _ChangedDate;
        public DateTime? ChangedDate
        {
            get { return _ChangedDate; }
            set { SetProperty(ref _ChangedDate, value, nameof(ChangedDate)); }
        }

        private string _LoyaltyNumber;
        public string LoyaltyNumber
        {
            get { return _LoyaltyNumber; }
            set { SetProperty(ref _LoyaltyNumber, value, nameof(LoyaltyNumber)); }
        }

        private string _Photo;
        public string Photo
        {
            get { return _Photo; }
            set { SetProperty(ref _Photo, value, nameof(Photo)); }
        }

        private string _Pin;
        public string Pin
        {
            get { return _Pin; }
            set { SetProperty(ref _Pin, value, nameof(Pin)); }
        }
                
        /// <summary>
        /// This is an int here but a long in CustomerInfoResult.SourceStoreId. Copying a result
        /// value into this request needs an explicit narrowing cast, which cannot hold values above
        /// int.MaxValue.
        /// </summary>
        private int _SourceStoreId;
        public int SourceStoreId
        {
            get { return _SourceStoreId; }
            set { SetProperty(ref _SourceStoreId, value, nameof(SourceStoreId)); }
        }

        private bool _IsChanged;
        public bool IsChanged
        {
            get { return _IsChanged; }
            set { SetProperty(ref _IsChanged, value, nameof(IsChanged)); }
        }

        private string _EcommerceId;
        public string EcommerceId
        {
            get { return _EcommerceId; }
            set { SetProperty(ref _EcommerceId, value, nameof(EcommerceId)); }
        }

        private string _MobileAppVersion;
        public string MobileAppVersion
        {
            get { return _MobileAppVersion; }
            set { SetProperty(ref _MobileAppVersion, value, nameof(MobileAppVersion)); }
        }

        private string _DeviceUuid;
        public string DeviceUuid
        {
            get { return _DeviceUuid; }
            set { SetProperty(ref _DeviceUuid, value, nameof(DeviceUuid)); }
        }

        /// <summary>
        /// Plain int with no range check, so zero or negative values are stored as given.
        /// </summary>
        private int _DeviceSyncSeconds;
        public int DeviceSyncSeconds
        {
            get { return _DeviceSyncSeconds; }
            set { SetProperty(ref _DeviceSyncSeconds, value, nameof(DeviceSyncSeconds)); }
        }

        private DateTime? _RequestInfoDateTime;
        public DateTime? RequestInfoDateTime
        {
            get { return _RequestInfoDateTime; }
            set { SetProperty(ref _RequestInfoDateTime, value, nameof(RequestInfoDateTime)); }
        }

        /// <summary>
        /// Nullable like RequestInfoDateTime, so null means no value for either timestamp.
        /// </summary>
        private DateTime? _PinExpiration;
        public DateTime? PinExpiration
        {
            get { return _PinExpiration; }
            set { SetProperty(ref _PinExpiration, value, nameof(PinExpiration)); }
        }

        private bool _BirthDateBlocked;
        public bool BirthDateBlocked
        {
            get { return _BirthDateBlocked; }
            set { SetProperty(ref _BirthDateBlocked, value, nameof(BirthDateBlocked)); }
        }

        private bool _Inactive;
        public bool Inactive
        {
            get { return _Inactive; }
            set { SetProperty(ref _Inactive, value, nameof(Inactive)); }
        }

        private int _CustomerCategoryId;
        public int CustomerCategoryId
        {
            get { return _CustomerCategoryId; }
            set { SetProperty(ref _CustomerCategoryId, value, nameof(CustomerCategoryId)); }
        }

        private int _LastStoreId;
        public int LastStoreId
        {
            get { return _LastStoreId; }
            set { SetProperty(ref _LastStoreId, value, nameof(LastStoreId)); }
        }

        private ObservableCollection<CustomerPhoneRequest> _Phone;
        public ObservableCollection<CustomerPhoneRequest> Phone
        {
            // When the backing field is null, the getter returns a new empty collection created on
            // that call instead of null. That instance is not stored in the field, so each such
            // read returns a different object.
            get { return _Phone ?? new ObservableCollection<CustomerPhoneRequest>(); }
            set
            {
                SetProperty(ref _Phone, value, nameof(Phone));
            }
        }
                
        private ObservableCollection<CustomerAddressRequest> _Address;
        public ObservableCollection<CustomerAddressRequest> Address
        {
            // Same null fallback as Phone: a new empty collection, not kept in the field.
            get { return _Address ?? new ObservableCollection<CustomerAddressRequest>(); }
            set
            {
                SetProperty(ref _Address, value, nameof(Address));
            }
        }
                
        private ObservableCollection<CustomerNetworkRequest> _Network;
        public ObservableCollection<CustomerNetworkRequest> Network
        {
            // Same null fallback as Phone and Address.
            get { return _Network ?? new ObservableCollection<CustomerNetworkRequest>(); }
            set
            {
                SetProperty(ref _Network, value, nameof(Network));
            }
        }

        private CustomerRequest _Customer;
        /// <summary>
        /// Newtonsoft.Json neither writes nor reads this property. The nested customer never
        /// appears in the JSON body, and a deserialized instance keeps the one the constructor
        /// created.
        /// </summary>
        [JsonIgnore]
        public CustomerRequest Customer
        {
            // Unlike the collections there is no null fallback here, so assigning null leaves
            // Customer null for later readers.
            get { return _Customer; }
            set { SetProperty(ref _Customer, value, nameof(Customer)); }
        }

        /// <summary>
        /// Not marked JsonIgnore, so this flag is serialized along with the profile data.
        /// </summary>
        public bool IsSaveDatabaseLocal
        {
            get { return _IsSaveDatabaseLocal; }
            set { SetProperty(ref _IsSaveDatabaseLocal, value, nameof(IsSaveDatabaseLocal)); }
        }
        private bool _IsSaveDatabaseLocal;
    }
}
