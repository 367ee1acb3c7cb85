/*
 * Carries one set of client settings as plain properties with no logic of their own. These cover
 * connection details, client version and revision values, sync and upload intervals, and separate
 * request flags for each data area.
 */
using System;

namespace Galritec
{
    public class GetSettingsResult
    {
        public int Id { get; set; }
        public string ClientId { get; set; }
        public string Url { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        public string ClientVersion { get; set; }
        public int SyncInterval { get; set; }
        public int UploadInterval { get; set; }

        /// <summary>
        /// Nullable, so a null value means no ping time was given rather than a default date.
        /// </summary>
        public DateTime? LastPingTime { get; set; }

        public bool UpdateRequired { get; set; }

        public string StoreCode { get; set; }
        public bool UpdateRevision { get; set; }
        public bool UpdateShared { get; set; }
        public int TenantRevision { get; set; }

        public bool CustomerUploadRequest { get; set; }
        public bool ProductUploadRequest { get; set; }
        public bool SaleUploadRequest { get; set; }
        public bool InventoryUploadRequest { get; set; }
        public bool EcommerceDownloadRequest { get; set; }
        public bool SendLog { get; set; }
        public byte EcommerceType { get; set; }
        public string RequestLogUserName { get; set; }

        public bool OfflineClient { get; set; }
    }
}
