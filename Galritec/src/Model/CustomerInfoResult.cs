/*
 * Carries a customer profile in result form. It has the same core fields as the request type, plus
 * lists of phone, address and network results. Properties store their values in backing fields
 * through the base class's SetProperty. Several of those fields carry ValidationAtributte with a
 * true flag and a message. The constructor fills all three lists, so a new instance starts with
 * empty, non-null children.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class CustomerInfoResult : GalritecApiResult
    {
        public CustomerInfoResult()
        {
            Addresses = new List<CustomerAddressResult>();
            Networks = new List<CustomerNetworkResult>();
            Phones = new List<CustomerPhoneResult>();
        }

        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value, nameof(Id)); }
        }

        /// <summary>
        /// The attribute sits on the private field, not the property. Code that reads it by
        /// reflection must inspect fields, because a scan of properties will not find it. Every
        /// validated field in this file uses the same placement.
        /// </summary>
        [ValidationAtributte(true, "Loja não informada.")]
        private int _TenantId;
        public int TenantId
        {
            get { return _TenantId; }
            set { SetProperty(ref _TenantId, value, nameof(TenantId)); }
        }

        [ValidationAtributte(true, "Cliente não informada.")]
        private int _CustomerId;
        public int CustomerId
        {
            get { return _CustomerId; }
            set { SetProperty(ref _CustomerId, value, nameof(CustomerId)); }
        }

        private string _CustomerDocument;
        public string CustomerDocument
        {
            get { return _CustomerDocument; }
            set { SetProperty(ref _CustomerDocument, value, nameof(CustomerDocument)); }
        }

        [ValidationAtributte(true, "Número fidelidade não informado.")]
        private string _LoyaltyNumber;
        public string LoyaltyNumber
        {
            get { return _LoyaltyNumber; }
            set { SetProperty(ref _LoyaltyNumber, value, nameof(LoyaltyNumber)); }
        }

        [ValidationAtributte(true, "Nome do cliente não informado.")]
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

        private DateTime? _BirthDate;
        public DateTime? BirthDate
        {
            get { return _BirthDate; }
            set { SetProperty(ref _BirthDate, value, nameof(BirthDate)); }
        }

        /// <summary>
        /// Gender and MaritalState are enums, so they always hold a value: the enum's zero value
        /// when never set, never null.
        /// </summary>
        [ValidationAtributte(true, "Gênero não informado.")]
        private GenderEnum _Gender;
        public GenderEnum Gender
        {
            get { return _Gender; }
            set { SetProperty(ref _Gender, value, nameof(Gender)); }
        }

        [ValidationAtributte(true, "Estado civil não informado.")]
        private MaritalStateEnum _MaritalState;
        public MaritalStateEnum MaritalState
        {
            get { return _MaritalState; }
            set { SetProperty(ref _MaritalState, value, nameof(MaritalState)); }
        }

        private string _Job;
        public string Job
        {
            get { return _Job; }
            set { SetProperty(ref _Job, value, nameof(Job)); }
        }

        /// <summary>
        /// This is a long here but an int in CustomerInfoRequest. Values above int.MaxValue cannot
        /// be copied into the request without loss.
        /// </summary>
        private long _SourceStoreId;
        public long SourceStoreId
        {
            get { return _SourceStoreId; }
            set { SetProperty(ref _SourceStoreId, value, nameof(SourceStoreId)); }
        }

        private int _LastStoreId;
        public int LastStoreId
        {
            get { return _LastStoreId; }
            set { SetProperty(ref _LastStoreId, value, nameof(LastStoreId)); }
        }

        private bool _Inactive;
        public bool Inactive
        {
            get { return _Inactive; }
            set { SetProperty(ref _Inactive, value, nameof(Inactive)); }
        }

        private List<CustomerPhoneResult> _Phones;
        public List<CustomerPhoneResult> Phones
        {
            // When the field is null, the getter falls back to a new empty list, so callers can
            // enumerate without a null check. The fallback list is not kept, so items added to it
            // are not stored.
            get { return _Phones ?? new List<CustomerPhoneResult>(); }
            set { SetProperty(ref _Phones, value, nameof(Phones)); }
        }

        private List<CustomerAddressResult> _Addresses;
        public List<CustomerAddressResult> Addresses
        {
            // Same fallback as Phones.
            get { return _Addresses ?? new List<CustomerAddressResult>(); }
            set { SetProperty(ref _Addresses, value, nameof(Addresses)); }
        }

        private List<CustomerNetworkResult> _Networks;
        public List<CustomerNetworkResult> Networks
        {
            // Same fallback as Phones.
            get { return _Networks ?? new List<CustomerNetworkResult>(); }
            set { SetProperty(ref _Networks, value, nameof(Networks)); }
        }
    }
}
