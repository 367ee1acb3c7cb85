/*
 * Pending sync entry that identifies the client, tenant and batch, with a nullable creation time
 * and a URL.
 */
namespace Galritec.Model
{
    using System;

    public class PendingProcessConectaResult : GalritecApiResult
    {

        public string ClientId { get; set; }

        public int TenantId { get; set; }

        public Nullable<System.DateTime> creatingDate { get; set; }

        public int SyncBatchId { get; set; }

        public string Url { get; set; }

    }
}
