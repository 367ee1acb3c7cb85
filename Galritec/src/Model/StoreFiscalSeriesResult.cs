/*
 * Result-side model of a fiscal series, mirroring StoreFiscalSeriesRequest but with a single
 * StoreTerminalId and an extra byte OfficialModel. The related Tenant and Store objects are
 * excluded from JSON, so they are neither sent nor read with the series.
 */
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class StoreFiscalSeriesResult : GalritecApiResult
    {
        private int _Id;

        public int Id { get => _Id; set => SetProperty(ref _Id, value); }

        private int _StoreId;

        public int StoreId { get => _StoreId; set => SetProperty(ref _StoreId, value); }

        private int _TenantId;

        public int TenantId { get => _TenantId; set => SetProperty(ref _TenantId, value); }

        private int _StoreTerminalId;

        public int StoreTerminalId { get => _StoreTerminalId; set => SetProperty(ref _StoreTerminalId, value); }

        private string _OfficialSeriesNumber;

        public string OfficialSeriesNumber { get => _OfficialSeriesNumber; set => SetProperty(ref _OfficialSeriesNumber, value); }

        private string _Description;

        public string Description { get => _Description; set => SetProperty(ref _Description, value); }

        private string _SeriesNumber;

        public string SeriesNumber { get => _SeriesNumber; set => SetProperty(ref _SeriesNumber, value); }

        private long _LastSequence;

        public long LastSequence { get => _LastSequence; set => SetProperty(ref _LastSequence, value); }

        private string _EquipmentModel;

        public string EquipmentModel { get => _EquipmentModel; set => SetProperty(ref _EquipmentModel, value); }

        /// <summary>
        /// OfficialModel is a byte limited to 0 to 255 and has no counterpart in the request type,
        /// so copying a result into a request drops it.
        /// </summary>
        private byte _OfficialModel;

        public byte OfficialModel { get => _OfficialModel; set => SetProperty(ref _OfficialModel, value); }

        private bool _Active;

        public bool Active { get => _Active; set => SetProperty(ref _Active, value); }

        private TenantResult _Tenant;

        /// <summary>
        /// The empty parentheses on JsonIgnore() change nothing; Tenant and Store stay null after
        /// deserialization unless set in code.
        /// </summary>
        [JsonIgnore()]
        public TenantResult Tenant { get => _Tenant; set => SetProperty(ref _Tenant, value); }

        private StoreResult _Store;

        [JsonIgnore()]
        public StoreResult Store { get => _Store; set => SetProperty(ref _Store, value); }

    }
}
