/*
 * Link record that ties a tenant's branch type to a load tenant by their ids.
 */
namespace Galritec.Model
{
    public class TenantSettingsBranchTypeResult : GalritecApiResult
    {
        public int Id { get; set; }
        public int TenantId { get; set; }
        public int TenantBranchTypeId { get; set; }
        public int LoadTenantId { get; set; }
    }
}
