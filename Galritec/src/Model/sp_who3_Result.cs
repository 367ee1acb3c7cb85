/*
 * One row returned by sp_who3: SPID, BlkBy, elapsed and CPU time, I/O and execution counts,
 * command, object and SQL text, status, login, host, database, last wait type, start time,
 * protocol, isolation level, connection reads and writes, client address and authentication.
 */
using System;

namespace Galritec.Model
{
    public class sp_who3_Result
    {
        public short SPID { get; set; }

        public Nullable<short> BlkBy { get; set; }

        public int ElapsedMS { get; set; }

        public int CPU { get; set; }

        /// <summary>
        /// IOReads, Executions, BlkBy and both connection counters are nullable, but IOWrites is
        /// not, so mapping must accept nulls only in those columns.
        /// </summary>
        public Nullable<long> IOReads { get; set; }

        public long IOWrites { get; set; }

        public Nullable<int> Executions { get; set; }

        public string CommandType { get; set; }

        public string ObjectName { get; set; }

        public string SQLStatement { get; set; }

        public string STATUS { get; set; }

        public string Login { get; set; }

        public string Host { get; set; }

        public string DBName { get; set; }

        public string LastWaitType { get; set; }

        public DateTime StartTime { get; set; }

        public string Protocol { get; set; }

        public string transaction_isolation { get; set; }

        public Nullable<int> ConnectionWrites { get; set; }

        public Nullable<int> ConnectionReads { get; set; }

        public string ClientAddress { get; set; }

        public string Authentication { get; set; }
    }
}
