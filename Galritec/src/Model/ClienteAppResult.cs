/*
 * Record of a client terminal's sync status: its identity, tenant, store and terminal codes, sync
 * and upload timing, client version and update flags.
 */
namespace Galritec.Model
{
    using System;

    public class ClienteAppResult : GalritecApiResult
    {

        public int Id { get; set; }

        public int TenantId { get; set; }

        public Nullable<int> PublishedAppId { get; set; }

        public string ClientId { get; set; }

        /// <summary>
        /// LastSyncTime is the only non-nullable timestamp here, so it reads as DateTime.MinValue
        /// when unset, while the others stay null.
        /// </summary>
        public Nullable<System.DateTime> LastPingTime { get; set; }

        public System.DateTime LastSyncTime { get; set; }

        public Nullable<System.DateTime> LastUploadTime { get; set; }

        public Nullable<System.DateTime> DownloadStartTime { get; set; }

        public Nullable<System.DateTime> CurrentSyncingStart { get; set; }

        public string ClientVersion { get; set; }

        /// <summary>
        /// SyncInterval and UploadInterval are plain ints, and this class states no unit for them.
        /// </summary>
        public int SyncInterval { get; set; }

        public int UploadInterval { get; set; }

        public string StoreCode { get; set; }

        public string TerminalCode { get; set; }

        public string IpAddress { get; set; }

        public string OsVersion { get; set; }

        public string SourcePos { get; set; }

        public bool UpdateRequired { get; set; }

        public string AppUrlLastVersion { get; set; }

    }
}
