/*
 * Bindable account record for a tenant user: email and phone with confirmation flags, password
 * hash and security stamp, lockout and failed-login counters, profile details, and optional links
 * to customer, partner, provider, profile, store, employee and job type records. Every property
 * stores into a private field through the inherited SetProperty. The constructor creates an empty
 * TenantUserHistory collection, so login history rows can be added at once. Tenant is left out of
 * JSON, while the history list is kept.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class TenantUserResult : GalritecApiResult
    {
        #region Attributes
        private int _Id;
        private int _TenantId;
        private string _Email;
        private bool _EmailConfirmed;
        /// <summary>
        /// Holds whatever hash string the API supplies; this class does no hashing or checking of
        /// it.
        /// </summary>
        private string _PasswordHash;
        /// <summary>
        /// Kept as an opaque string; nothing in this class reads or changes it.
        /// </summary>
        private string _SecurityStamp;
        private string _PhoneNumber;
        private bool _PhoneNumberConfirmed;
        private bool _TwoFactorEnabled;
        /// <summary>
        /// Nullable; the Utc in the name is not enforced, since nothing here converts or checks the
        /// DateTime kind.
        /// </summary>
        private DateTime? _LockoutEndDateUtc;
        private bool _LockoutEnabled;
        /// <summary>
        /// AccessFailedCount is a plain int starting at zero, while ErrorLoginQty further down is a
        /// separate nullable counter; this class does not link the two.
        /// </summary>
        private int _AccessFailedCount;
        private string _UserName;
        /// <summary>
        /// bool? gives three states: true, false, and null when no value was supplied.
        /// </summary>
        private bool? _Active;
        private DateTime? _LastLogin;
        private string _Discriminator;
        /// <summary>
        /// Stored as a byte, so only values 0 through 255 fit; no meaning for the values is defined
        /// in this class.
        /// </summary>
        private byte _UserType;
        private string _UserPhoto;
        private string _FullName;
        /// <summary>
        /// The nullable ids below hold null when the user has no such link, rather than zero.
        /// </summary>
        private int? _CustomerId;
        private int? _PartnerId;
        private DateTime? _LastTokenIssued;
        private int? _ProviderId;
        private int? _ProfileId;
        private int? _StoreId;
        private int? _EmployeeId;
        private int? _ErrorLoginQty;
        private int? _TenantUserJobTypeId;
        private DateTime? _ResetPasswordEmailDateLimit;
        private TenantResult _Tenant;
        /// <summary>
        /// ObservableCollection raises CollectionChanged when items are added or removed; the
        /// SetProperty call in the setter runs only when the whole collection is replaced.
        /// </summary>
        private ObservableCollection<TenantUserHistoryResult> _TenantUserHistory;
        #endregion

        #region Constructor
        public TenantUserResult()
        {
            // Assigned through the property rather than the field, so the new collection also
            // passes through SetProperty. The list is non-null from construction unless a caller
            // later assigns null.
            this.TenantUserHistory = new ObservableCollection<TenantUserHistoryResult>();
        }
        #endregion
        #region Properties
        /// <summary>
        /// Every property below follows one pattern: the getter returns the private field and the
        /// setter hands that field by reference to the inherited SetProperty.
        /// </summary>
        public int Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }

        public int TenantId
        {
            get { return _TenantId; }
            set { SetProperty(ref _TenantId, value); }
        }

        public string Email
        {
            get { return _Email; }
            set { SetProperty(ref _Email, value); }
        }

        public bool EmailConfirmed
        {
            get { return _EmailConfirmed; }
            set { SetProperty(ref _EmailConfirmed, value); }
        }

        public string PasswordHash
        {
            get { return _PasswordHash; }
            set { SetProperty(ref _PasswordHash, value); }
        }

        public string SecurityStamp
        {
            get { return _SecurityStamp; }
            set { SetProperty(ref _SecurityStamp, value); }
        }

        public string PhoneNumber
        {
            get { return _PhoneNumber; }
            set { SetProperty(ref _PhoneNumber, value); }
        }

        public bool PhoneNumberConfirmed
        {
            get { return _PhoneNumberConfirmed; }
            set { SetProperty(ref _PhoneNumberConfirmed, value); }
        }

        public bool TwoFactorEnabled
        {
            get { return _TwoFactorEnabled; }
            set { SetProperty(ref _TwoFactorEnabled, value); }
        }

        public DateTime? LockoutEndDateUtc
        {
            get { return _LockoutEndDateUtc; }
            set { SetProperty(ref _LockoutEndDateUtc, value); }
        }

        public bool LockoutEnabled
        {
            get { return _LockoutEnabled; }
            set { SetProperty(ref _LockoutEnabled, value); }
        }

        public int AccessFailedCount
        {
            get { return _AccessFailedCount; }
            set { SetProperty(ref _AccessFailedCount, value); }
        }

        public string UserName
        {
            get { return _UserName; }
            set { SetProperty(ref _UserName, value); }
        }

        public bool? Active
        {
            get { return _Active; }
            set { SetProperty(ref _Active, value); }
        }

        public DateTime? LastLogin
        {
            get { return _LastLogin; }
            set { SetProperty(ref _LastLogin, value); }
        }

        public string Discriminator
        {
            get { return _Discriminator; }
            set { SetProperty(ref _Discriminator, value); }
        }

        public byte UserType
        {
            get { return _UserType; }
            set { SetProperty(ref _UserType, value); }
        }

        public string UserPhoto
        {
            get { return _UserPhoto; }
            set { SetProperty(ref _UserPhoto, value); }
        }

        public string FullName
        {
            get { return _FullName; }
            set { SetProperty(ref _FullName, value); }
        }

        public int? CustomerId
        {
            get { return _CustomerId; }
            set { SetProperty(ref _CustomerId, value); }
        }

        public int? PartnerId
        {
            get { return _PartnerId; }
            set { SetProperty(ref _PartnerId, value); }
        }

        public DateTime? LastTokenIssued
        {
            get { return _LastTokenIssued; }
            set { SetProperty(ref _LastTokenIssued, value); }
        }

        public int? ProviderId
        {
            get { return _ProviderId; }
            set { SetProperty(ref _ProviderId, value); }
        }

        public int? ProfileId
        {
            get { return _ProfileId; }
            set { SetProperty(ref _ProfileId, value); }
        }

        public int? StoreId
        {
            get { return _StoreId; }
            set { SetProperty(ref _StoreId, value); }
        }

        public int? EmployeeId
        {
            get { return _EmployeeId; }
            set { SetProperty(ref _EmployeeId, value); }
        }

        /// <summary>
        /// Nullable, unlike AccessFailedCount, so null means no count was supplied.
        /// </summary>
        public int? ErrorLoginQty
        {
            get { return _ErrorLoginQty; }
            set { SetProperty(ref _ErrorLoginQty, value); }
        }

        public int? TenantUserJobTypeId
        {
            get { return _TenantUserJobTypeId; }
            set { SetProperty(ref _TenantUserJobTypeId, value); }
        }

        /// <summary>
        /// Nullable date; null means no limit is set.
        /// </summary>
        public DateTime? ResetPasswordEmailDateLimit
        {
            get { return _ResetPasswordEmailDateLimit; }
            set { SetProperty(ref _ResetPasswordEmailDateLimit, value); }
        }

        #endregion
        #region "Relationships"
        /// <summary>
        /// Newtonsoft skips Tenant in both directions, so a deserialized user always has Tenant
        /// null until code assigns it; TenantId still travels.
        /// </summary>
        [JsonIgnore]
        public TenantResult Tenant
        {
            get { return _Tenant; }
            set { SetProperty(ref _Tenant, value); }
        }

        /// <summary>
        /// Not marked JsonIgnore, so history rows are serialized with the user, and a payload can
        /// replace the collection created in the constructor.
        /// </summary>
        public ObservableCollection<TenantUserHistoryResult> TenantUserHistory
        {
            get { return _TenantUserHistory; }
            set { SetProperty(ref _TenantUserHistory, value); }
        }
        #endregion
    }
}
