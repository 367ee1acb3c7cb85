/*
 * Models for store terminals and for lists of stores and terminals. The list types start with
 * empty collections. StoreTerminalRequest and StoreTerminalResult both carry a terminal's host,
 * type, client id and code; the request adds manager, sale category and printer settings, and the
 * result adds a computed code-and-name label and PPL numbers. On both, Store and Tenant are
 * excluded from JSON while the fiscal series collection is serialized.
 */
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using Galritec.Framework;
using static Galritec.Framework.GalritecEnum;

namespace Galritec.Model
{
    public class StoreListResult : GalritecApiResult
    {
        public StoreListResult()
        {
            // A new instance exposes an empty list, so reading Store needs no null check unless
            // something assigns null through the setter.
            Store = new ObservableCollection<StoreResult>();
        }

        private ObservableCollection<StoreResult> _Store;

        public ObservableCollection<StoreResult> Store { get => _Store; set => SetProperty(ref _Store, value); }
    }

    public class StoreTerminalListResult : GalritecApiResult
    {
        public StoreTerminalListResult()
        {
            StoreTerminal = new ObservableCollection<StoreTerminalResult>();
        }

        private ObservableCollection<StoreTerminalResult> _StoreTerminal;

        public ObservableCollection<StoreTerminalResult> StoreTerminal { get => _StoreTerminal; set => SetProperty(ref _StoreTerminal, value); }
    }

    public class StoreTerminalRequest : GalritecApiResult
    {
        private int _Id;

        public int Id { get => _Id; set => SetProperty(ref _Id, value); }

        private int _StoreId;

        public int StoreId { get => _StoreId; set => SetProperty(ref _StoreId, value); }

        private int _TenantId;

        public int TenantId { get => _TenantId; set => SetProperty(ref _TenantId, value); }

        private bool _Inactive;

        public bool Inactive { get => _Inactive; set => SetProperty(ref _Inactive, value); }

        private string _HostAddress;

        public string HostAddress { get => _HostAddress; set => SetProperty(ref _HostAddress, value); }

        private string _HostName;

        public string HostName { get => _HostName; set => SetProperty(ref _HostName, value); }

        /// <summary>
        /// StoreTerminalType defaults to the enum value 0, which may or may not be a named member.
        /// </summary>
        private StoreTerminalTypeEnum _StoreTerminalType;

        public StoreTerminalTypeEnum StoreTerminalType { get => _StoreTerminalType; set => SetProperty(ref _StoreTerminalType, value); }

        private string _ClientId;

        public string ClientId { get => _ClientId; set => SetProperty(ref _ClientId, value); }

        private StoreRequest _Store;

        /// <summary>
        /// Newtonsoft skips Store and Tenant in both directions, so a terminal is linked to them
        /// only through StoreId and TenantId.
        /// </summary>
        [JsonIgnore]
        public StoreRequest Store { get => _Store; set => SetProperty(ref _Store, value); }

        private TenantRequest _Tenant;

        [JsonIgnore]
        public TenantRequest Tenant { get => _Tenant; set => SetProperty(ref _Tenant, value); }

        /// <summary>
        /// Unlike StoreTerminalResult, this type does not create StoreFiscalSeries in a
        /// constructor, so it stays null until assigned; it is not ignored and is included when the
        /// terminal is serialized.
        /// </summary>
        private ObservableCollection<StoreFiscalSeriesRequest> _StoreFiscalSeries;

        public ObservableCollection<StoreFiscalSeriesRequest> StoreFiscalSeries { get => _StoreFiscalSeries; set => SetProperty(ref _StoreFiscalSeries, value); }

        private String _TerminalCode;

        public String TerminalCode { get => _TerminalCode; set => SetProperty(ref _TerminalCode, value); }

        private int _ManagerId;

        public int ManagerId { get => _ManagerId; set => SetProperty(ref _ManagerId, value); }

        private int _SaleCategoryId;

        public int SaleCategoryId { get => _SaleCategoryId; set => SetProperty(ref _SaleCategoryId, value); }

        private String _PrinterName;

        public String PrinterName { get => _PrinterName; set => SetProperty(ref _PrinterName, value); }

        private String _PrinterComPort;

        public String PrinterComPort { get => _PrinterComPort; set => SetProperty(ref _PrinterComPort, value); }

        private int _PrinterTimeout;

        public int PrinterTimeout { get => _PrinterTimeout; set => SetProperty(ref _PrinterTimeout, value); }

    }

    public class StoreTerminalResult : GalritecApiResult
    {
        /// <summary>
        /// Creating StoreFiscalSeries here lets callers add series to a new terminal without a null
        /// check.
        /// </summary>
        public StoreTerminalResult()
        {
            StoreFiscalSeries = new ObservableCollection<StoreFiscalSeriesResult>();
        }

        private int _Id;

        public int Id { get => _Id; set => SetProperty(ref _Id, value); }

        private int _StoreId;

        public int StoreId { get => _StoreId; set => SetProperty(ref _StoreId, value); }

        private int _TenantId;

        public int TenantId { get => _TenantId; set => SetProperty(ref _TenantId, value); }

        private bool _Inactive;

        public bool Inactive { get => _Inactive; set => SetProperty(ref _Inactive, value); }

        private string _HostAddress;

        public string HostAddress { get => _HostAddress; set => SetProperty(ref _HostAddress, value); }

        private string _HostName;

        public string HostName { get => _HostName; set => SetProperty(ref _HostName, value); }

        private StoreTerminalTypeEnum _StoreTerminalType;

        public StoreTerminalTypeEnum StoreTerminalType { get => _StoreTerminalType; set => SetProperty(ref _StoreTerminalType, value); }

        private string _ClientId;

        public string ClientId { get => _ClientId; set => SetProperty(ref _ClientId, value); }

        private StoreResult _Store;

        /// <summary>
        /// Leaving Store out of JSON keeps a serialized terminal from carrying a whole store, whose
        /// own StoreTerminal list would be written again.
        /// </summary>
        [JsonIgnore()]
        public StoreResult Store { get => _Store; set => SetProperty(ref _Store, value); }

        private TenantResult _Tenant;

        [JsonIgnore()]
        public TenantResult Tenant { get => _Tenant; set => SetProperty(ref _Tenant, value); }

        private String _TerminalCode;

        public String TerminalCode { get => _TerminalCode; set => SetProperty(ref _TerminalCode, value); }

        private String _TerminalCodeAndName;

        /// <summary>
        /// The getter builds the label on every read from TerminalCode, " - " and HostName, so "01"
        /// and "CAIXA1" give "01 - CAIXA1"; a null part concatenates as empty, giving " - CAIXA1".
        /// A value passed to the setter does not change what the getter returns.
        /// </summary>
        public String TerminalCodeAndName { get => TerminalCode + " - " + HostName; set => SetProperty(ref _TerminalCodeAndName, value); }

        private int _PPLLoja;

        public int PPLLoja { get => _PPLLoja; set => SetProperty(ref _PPLLoja, value); }

        private int _PPLPdv;

        public int PPLPdv { get => _PPLPdv; set => SetProperty(ref _PPLPdv, value); }

        private int _PPLSerie;

        public int PPLSerie { get => _PPLSerie; set => SetProperty(ref _PPLSerie, value); }


        private ObservableCollection<StoreFiscalSeriesResult> _StoreFiscalSeries;

        public ObservableCollection<StoreFiscalSeriesResult> StoreFiscalSeries { get => _StoreFiscalSeries; set => SetProperty(ref _StoreFiscalSeries, value); }
    }
}
