using System;

namespace Galritec.Model
{
    /// <summary>
    /// Name, type and value, all as strings, of one parameter recorded for a LogEntryInfo, linked
    /// by its Guid key.
    /// </summary>
    public class LogEntryParameter
    {
        public long Id { get; set; }
        public Guid LogEntryInfoId { get; set; }
        public int TenantId { get; set; }
        public long ClientId { get; set; }
        public string ParameterName { get; set; }
        public string ParameterType { get; set; }
        public string ParameterValue { get; set; }

        public virtual LogEntryInfo LogEntryInfo { get; set; }

    }
}
