/*
 * Queue monitor reply pairing a queue name and count with a blob name and count.
 */
using Galritec.Model.WebApiModel;

namespace Galritec.Model.WebApiModel
{
    public class QueueMonitorResult : GalritecApiResult
    {
        public string QueueName { get; set; }

        public int QueueCount { get; set; }

        public string BlobName { get; set; }

        public int BlobCount { get; set; }
    }
}
