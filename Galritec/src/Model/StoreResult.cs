/*
 * Store model made of document, address, contact and coordinate fields plus the store's terminals.
 * Each field is stored through the base class's SetProperty, and the constructor creates an empty
 * terminal list so StoreTerminal is not null right after construction.
 */
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;

namespace Galritec.Model
{
    public class StoreResult : GalritecApiResult
    {
        public StoreResult()
        {
            // Assigning the StoreTerminal property rather than its field routes the empty list
            // through SetProperty while the object is being constructed.
            StoreTerminal = new ObservableCollection<StoreTerminalResult>();
        }

        /// <summary>
        /// These fields have no access modifier, which makes them private in C#, the same as the
        /// explicitly private fields in the other models.
        /// </summary>
        int _Id;
        public int Id { get => _Id; set => SetProperty(ref _Id, value); }
        int _TenantId;
        public int TenantId { get => _TenantId; set => SetProperty(ref _TenantId, value); }
        string _Document;
        public string Document { get => _Document; set => SetProperty(ref _Document, value); }
        string _StoreCode;
        public string StoreCode { get => _StoreCode; set => SetProperty(ref _StoreCode, value); }
        string _StoreName;
        public string StoreName { get => _StoreName; set => SetProperty(ref _StoreName, value); }
        string _ZipCode;
        public string ZipCode { get => _ZipCode; set => SetProperty(ref _ZipCode, value); }
        string _Address;
        public string Address { get => _Address; set => SetProperty(ref _Address, value); }
        string _Number;
        public string Number { get => _Number; set => SetProperty(ref _Number, value); }
        string _AdditionalInfo;
        public string AdditionalInfo { get => _AdditionalInfo; set => SetProperty(ref _AdditionalInfo, value); }
        string _Address2;
        public string Address2 { get => _Address2; set => SetProperty(ref _Address2, value); }
        string _City;
        public string City { get => _City; set => SetProperty(ref _City, value); }
        string _State;
        public string State { get => _State; set => SetProperty(ref _State, value); }
        string _Country;
        public string Country { get => _Country; set => SetProperty(ref _Country, value); }
        /// <summary>
        /// Latitude and Longitude are nullable decimals, so a store without coordinates reads null
        /// rather than 0, which is itself a valid coordinate.
        /// </summary>
        Decimal? _Latitude;
        public Decimal? Latitude { get => _Latitude; set => SetProperty(ref _Latitude, value); }
        Decimal? _Longitude;
        public Decimal? Longitude { get => _Longitude; set => SetProperty(ref _Longitude, value); }
        /// <summary>
        /// AlternateTenantId is nullable while TenantId is not, so only the alternate id can be
        /// absent.
        /// </summary>
        int? _AlternateTenantId;
        public int? AlternateTenantId { get => _AlternateTenantId; set => SetProperty(ref _AlternateTenantId, value); }
        string _StateDocument;
        public string StateDocument { get => _StateDocument; set => SetProperty(ref _StateDocument, value); }
        int _SourceCompanyId;
        public int SourceCompanyId { get => _SourceCompanyId; set => SetProperty(ref _SourceCompanyId, value); }
        string _AreaCode;
        public string AreaCode { get => _AreaCode; set => SetProperty(ref _AreaCode, value); }
        string _PhoneNumber;
        public string PhoneNumber { get => _PhoneNumber; set => SetProperty(ref _PhoneNumber, value); }
        string _LocalDocument;
        public string LocalDocument { get => _LocalDocument; set => SetProperty(ref _LocalDocument, value); }
        /// <summary>
        /// StoreTerminal is not marked JsonIgnore, while each StoreTerminalResult ignores its
        /// Store, so terminals are written with the store but serialization does not turn back from
        /// a terminal to its store.
        /// </summary>
        private ObservableCollection<StoreTerminalResult> _StoreTerminal;
        public ObservableCollection<StoreTerminalResult> StoreTerminal { get => _StoreTerminal; set => SetProperty(ref _StoreTerminal, value); }

    }
}
