/*
 * One occurrence of a LogEntry, keyed by a Guid. It carries tenant, user, client, IP, time and
 * description.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class LogEntryInfo
    {
        /// <summary>
        /// All three child collections start empty so they can be filled without null checks; each
        /// child row points back through LogEntryInfoId.
        /// </summary>
        public LogEntryInfo()
        {
            this.LogEntryParameter = new HashSet<LogEntryParameter>();
            this.LogEntryMessage = new HashSet<LogEntryMessage>();
            this.LogEntryReturnValue = new HashSet<LogEntryReturnValue>();
        }

        public System.Guid Id { get; set; }
        public long LogEntryId { get; set; }
        public int TenantId { get; set; }
        public int UserId { get; set; }
        public long ClientId { get; set; }
        public string IP { get; set; }
        public System.DateTime DateTime { get; set; }
        public string Description { get; set; }

        public virtual LogEntry LogEntry { get; set; }
        public virtual ICollection<LogEntryParameter> LogEntryParameter { get; set; }
        public virtual ICollection<LogEntryMessage> LogEntryMessage { get; set; }
        public virtual ICollection<LogEntryReturnValue> LogEntryReturnValue { get; set; }
    }
}
