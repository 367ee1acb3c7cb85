/*
 * Uploads salesmen for one store, identified by tenant, store id and store code; each
 * UploadSalesman carries a code, a name and a document.
 */
namespace Galritec.Model
{
    using System.Collections.Generic;

    public class UploadSalesmanRequest
    {
        public int TenantId { get; set; }
        public int StoreId { get; set; }
        public string StoreCode { get; set; }
        /// <summary>
        /// Salesmen is not initialised, so it is null until it is set.
        /// </summary>
        public IEnumerable<UploadSalesman> Salesmen { get; set; }
    }

    public class UploadSalesman
    {
        public string SalesmanCode { get; set; }
        public string SalesmanName { get; set; }
        public string Document { get; set; }
    }
}
