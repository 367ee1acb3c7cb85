/*
 * Response that carries a tenant's id, user, client id, connection string and database type,
 * together with its LoadTenantItemResult entries.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class GetProcessListResult : GalritecApiResult
    {
        public GetProcessListResult() : base()
        {
            // Starts empty so callers can add entries without a null check.
            LoadTenantItem = new List<LoadTenantItemResult>();
        }

        public int TenantId { get; set; }
        public int UserId { get; set; }
        public string ClientId { get; set; }
        public string ConnectionString { get; set; }
        public DbTypeEnum DbType { get; set; }

        public List<LoadTenantItemResult> LoadTenantItem { get; set; }
    }
}
