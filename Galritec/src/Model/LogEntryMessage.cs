/*
 * Message text and AditionalInformation for one LogEntryInfo, linked by its Guid key, with tenant,
 * client and time also stored.
 */
using System;

namespace Galritec.Model
{
    public class LogEntryMessage
    {
        public long Id { get; set; }
        public Guid LogEntryInfoId { get; set; }
        public int TenantId { get; set; }
        public long ClientId { get; set; }
        public DateTime DateTime { get; set; }
        public string Message { get; set; }
        public string AditionalInformation { get; set; }
        
        public virtual LogEntryInfo LogEntryInfo { get; set; }
    }
}
