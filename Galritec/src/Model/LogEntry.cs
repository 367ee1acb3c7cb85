/*
 * Header of a logged event: its code location (assembly, class, method, line), version, type,
 * severity and upload flag, with links to its info records, error record and program.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class LogEntry
    {
        public LogEntry()
        {
            // The info collection starts as an empty HashSet so callers can add to it without a
            // null check.
            this.LogEntryInfo = new HashSet<LogEntryInfo>();
        }

        public long Id { get; set; }
        /// <summary>
        /// Byte key matching LogEntryProgram.Id, which is also a byte.
        /// </summary>
        public byte LogEntryProgramId { get; set; }
        public string Version { get; set; }
        public Nullable<System.DateTime> LastUpdate { get; set; }
        public LogTypeEnum LogType { get; set; }
        public LogSeverityEnum Severity { get; set; }
        public string Assembly { get; set; }
        public string Class { get; set; }
        public string Method { get; set; }
        public short Line { get; set; }
        public bool Uploaded { get; set; }
        
        public virtual ICollection<LogEntryInfo> LogEntryInfo { get; set; }
        public virtual LogEntryError LogEntryError { get; set; }
        public virtual LogEntryProgram LogEntryProgram { get; set; }
    }
}
