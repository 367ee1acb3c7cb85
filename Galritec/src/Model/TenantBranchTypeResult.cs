/*
 * Branch type defined for a tenant, with a name, a creation date and an optional change date. It
 * holds the settings records that link it to load tenants.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class TenantBranchTypeResult : GalritecApiResult
    {
        public TenantBranchTypeResult() : base()
        {
            // Starts the list empty rather than null.
            TenantSettingsBranchType = new List<TenantSettingsBranchTypeResult>();
        }
        public int Id { get; set; }
        public int TenantId { get; set; }
        public string Name { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime? ChangedDate { get; set; }

        public List<TenantSettingsBranchTypeResult> TenantSettingsBranchType { get; set; }
    }
}
