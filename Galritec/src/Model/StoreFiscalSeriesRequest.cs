/*
 * Request-side model of one fiscal series for a store terminal: ids, series numbers and the
 * LastSequence counter travel in JSON, while the Tenant, Store and StoreTerminal objects are kept
 * out of serialization.
 */
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class StoreFiscalSeriesRequest : GalritecApiResult
    {
        private int _Id;

        public int Id { get => _Id; set => SetProperty(ref _Id, value); }

        private int _StoreId;

        public int StoreId { get => _StoreId; set => SetProperty(ref _StoreId, value); }

        private int _TenantId;

        public int TenantId { get => _TenantId; set => SetProperty(ref _TenantId, value); }

        /// <summary>
        /// TerminalId and StoreTerminalId are separate ints, and nothing here keeps them equal or
        /// ties either one to StoreTerminal.Id.
        /// </summary>
        private int _TerminalId;

        public int TerminalId { get => _TerminalId; set => SetProperty(ref _TerminalId, value); }

        private string _OfficialSeriesNumber;

        public string OfficialSeriesNumber { get => _OfficialSeriesNumber; set => SetProperty(ref _OfficialSeriesNumber, value); }

        private string _Description;

        public string Description { get => _Description; set => SetProperty(ref _Description, value); }

        private string _SeriesNumber;

        public string SeriesNumber { get => _SeriesNumber; set => SetProperty(ref _SeriesNumber, value); }

        /// <summary>
        /// LastSequence is a long, so it can pass int's upper bound of 2,147,483,647 without
        /// overflowing.
        /// </summary>
        private long _LastSequence;

        public long LastSequence { get => _LastSequence; set => SetProperty(ref _LastSequence, value); }

        private string _EquipmentModel;

        public string EquipmentModel { get => _EquipmentModel; set => SetProperty(ref _EquipmentModel, value); }

        private bool _Active;

        public bool Active { get => _Active; set => SetProperty(ref _Active, value); }

        private int _StoreTerminalId;

        public int StoreTerminalId { get => _StoreTerminalId; set => SetProperty(ref _StoreTerminalId, value); }


        private TenantRequest _Tenant;

        /// <summary>
        /// JsonIgnore makes Newtonsoft skip these related objects both when writing and reading, so
        /// only the id fields link a series to its tenant, store and terminal; the objects must be
        /// filled in code.
        /// </summary>
        [JsonIgnore]
        public TenantRequest Tenant { get => _Tenant; set => SetProperty(ref _Tenant, value); }

        private StoreRequest _Store;

        [JsonIgnore]
        public StoreRequest Store { get => _Store; set => SetProperty(ref _Store, value); }

        private StoreTerminalRequest _StoreTerminal;

        [JsonIgnore]
        public StoreTerminalRequest StoreTerminal { get => _StoreTerminal; set => SetProperty(ref _StoreTerminal, value); }

    }
}
