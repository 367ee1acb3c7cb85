/*
 * Error record tied to one LogEntry: tenant, description, solved flag and status, who solved it,
 * solution text, TFSNumber, and solve and deploy times.
 */
using System;

namespace Galritec.Model
{
    public class LogEntryError
    {
        public long Id { get; set; }
        public int TenantId { get; set; }
        public string Description { get; set; }
        public bool Solved { get; set; }
        public string UserSolved { get; set; }
        public LogEntryStatusErrorEnum Status { get; set; }
        /// <summary>
        /// TFSNumber and both times are nullable, so an unsolved error can leave them empty.
        /// </summary>
        public Nullable<int> TFSNumber { get; set; }
        public string Solution { get; set; }
        public Nullable<DateTime> DateTimeSolved { get; set; }
        public Nullable<DateTime> DateTimeDeployed { get; set; }
        
        public virtual LogEntry LogEntry { get; set; }
    }
}
