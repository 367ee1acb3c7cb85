/*
 * Holds plain settable values for one activity entry. It has no logic, defaults or validation, so
 * each field keeps its type default until it is set.
 */
using System;

namespace Galritec.Model
{
    public class ActivityInfo
    {
        public int Spid { get; set; }
        public int BlkBy { get; set; }
        public int ElapsedMs { get; set; }
        public int Cpu { get; set; }
        public string ObjectName { get; set; }
        public string SqlStatement { get; set; }
        public string Host { get; set; }
        public DateTime StartTime { get; set; }
    }
}
