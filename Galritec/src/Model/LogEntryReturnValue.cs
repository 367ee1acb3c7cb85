using System;

namespace Galritec.Model
{
    /// <summary>
    /// Return value type and value, as strings, for a LogEntryInfo; unlike messages, its timestamp
    /// is nullable.
    /// </summary>
    public class LogEntryReturnValue
    {
        public long Id { get; set; }
        public Guid LogEntryInfoId { get; set; }
        public int TenantId { get; set; }
        public long ClientId { get; set; }
        public string ReturnValueType { get; set; }
        public string ReturnValue { get; set; }
        public Nullable<DateTime> DateTime { get; set; }
        
        public virtual LogEntryInfo LogEntryInfo { get; set; }
    }
}
