/*
 * Holds one system record as settable properties: numeric Id, names, version text, optional
 * LastUpdate time and TenantId.
 */
using System;

namespace Galritec
{
    public class SystemInformation
    {
        public int Id { get; set; }
        public string SystemName { get; set; }
        public string AliasName { get; set; }
        public string SystemVersion { get; set; }
        public DateTime? LastUpdate { get; set; }
        public int TenantId { get; set; }
    }
}
