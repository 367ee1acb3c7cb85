/*
 * Bindable record of one tenant user login: ids, login time and IP address, plus links to the
 * tenant and the user. Each setter passes its backing field by reference to the inherited
 * SetProperty instead of assigning it directly, so whatever that base method does on assignment
 * applies to every property here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class TenantUserHistoryResult : GalritecApiResult
    {
        #region Attributes
        private int _Id;
        private int _TenantId;
        private int _UserId;
        private DateTime _LoginDateTime;
        private string _IpAddress;
        private TenantResult _Tenant;
        private TenantUserResult _TenantUser;
        #endregion

        #region Constructor
        public TenantUserHistoryResult() { }
        #endregion
        #region Properties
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

        public int UserId
        {
            get { return _UserId; }
            set { SetProperty(ref _UserId, value); }
        }

        /// <summary>
        /// LoginDateTime is not nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime LoginDateTime
        {
            get { return _LoginDateTime; }
            set { SetProperty(ref _LoginDateTime, value); }
        }

        public string IpAddress
        {
            get { return _IpAddress; }
            set { SetProperty(ref _IpAddress, value); }
        }

        #endregion
        #region "Relationships"
        /// <summary>
        /// Newtonsoft skips Tenant when serializing and deserializing, while TenantUser below is
        /// still written and read.
        /// </summary>
        [JsonIgnore]
        public TenantResult Tenant
        {
            get { return _Tenant; }
            set { SetProperty(ref _Tenant, value); }
        }

        /// <summary>
        /// TenantUser points to a TenantUserResult, whose TenantUserHistory collection can in turn
        /// hold records of this type.
        /// </summary>
        public TenantUserResult TenantUser
        {
            get { return _TenantUser; }
            set { SetProperty(ref _TenantUser, value); }
        }
        #endregion
    }
}
