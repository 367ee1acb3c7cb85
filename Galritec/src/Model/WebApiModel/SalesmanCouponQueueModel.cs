/*
 * Queue message naming a tenant and a file.
 */
using Newtonsoft.Json;

namespace Galritec.Model.WebApiModel
{
    public class SalesmanCouponQueueModel
    {
        /// <summary>
        /// No parameterless constructor exists, so Json.NET builds instances through this one,
        /// matching parameters to JSON names.
        /// </summary>
        public SalesmanCouponQueueModel(int TenantId, string FileName)
        {
            this.TenantId = TenantId;
            this.FileName = FileName;
        }

        public int TenantId { get; set; }
        public string FileName { get; set; }
    }
}
