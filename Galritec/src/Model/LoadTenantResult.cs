/*
 * Settings for one load tenant. These are its network credentials, database connection parts
 * (type, data source, user, password, catalog, timeout, Windows-auth flag), proxy, category labels
 * and audit dates, plus its child item, branch-type and client-app lists.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    /// <summary>
    /// Resultado do Cockpit
    /// </summary>
    public class LoadTenantResult : GalritecApiResult
    {

        public int Id { get; set; }
        public int TenantId { get; set; }
        public bool IsCompany { get; set; }
        public int? TenantNetworkId { get; set; }
        public int? TenantCompanyId { get; set; }
        public int? TenantUserId { get; set; }
        public string Category1 { get; set; }
        public string Category2 { get; set; }
        public string Category3 { get; set; }
        public string Category4 { get; set; }
        public string Category5 { get; set; }
        public string UserNetwork { get; set; }
        public string PassNetwork { get; set; }
        public DbTypeEnum DatabaseType { get; set; }
        public string DataSourceDb { get; set; }
        public string UserDb { get; set; }
        public string PassDb { get; set; }
        public string CatalogDb { get; set; }
        public int TimeoutDb { get; set; }
        public bool WinAuthenticateDb { get; set; }
        public string ProxyAddress { get; set; }
        public string ProxyPort { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime? ChangedDate { get; set; }
        public bool Active { get; set; }

        /// <summary>
        /// This class has no constructor, so unlike LoadTenantItemResult and TenantBranchTypeResult
        /// these three lists stay null until they are assigned.
        /// </summary>
        public List<LoadTenantItemResult> LoadTenantItem { get; set; }
        public List<TenantSettingsBranchTypeResult> TenantSettingsBranchType { get; set; }
        public List<LoadTenantClientAppResult> LoadTenantClientApp { get; set; }
    }
}
