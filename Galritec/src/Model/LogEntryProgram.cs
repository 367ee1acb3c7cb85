/*
 * Program that produces log entries, keyed by a byte id; the constructor starts its entry
 * collection empty.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class LogEntryProgram
    {
        public LogEntryProgram()
        {
            this.LogEntry = new HashSet<LogEntry>();
        }

        public byte Id { get; set; }
        public string ProgramName { get; set; }

        public virtual ICollection<LogEntry> LogEntry { get; set; }
    }
}
