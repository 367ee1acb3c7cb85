/*
 * One web job log row: source, timestamp, level, message, exception and a Properties string.
 */
using System;

namespace Galritec.Model
{
    public class WebJobsLog
    {
        public long Id { get; set; }

        public string Source { get; set; }

        public DateTime Timestamp { get; set; }

        public string Level { get; set; }

        public string Message { get; set; }

        public string Exception { get; set; }

        public string Properties { get; set; }

    }
}
