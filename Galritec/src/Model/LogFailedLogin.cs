/*
 * One failed login attempt: optional time, IP address, port, user name, Pass value and message.
 */
using System;

namespace Galritec.Model
{
    public class LogFailedLogin
    {
        public long Id { get; set; }

        public DateTime? Datetime { get; set; }

        public string IpAddress { get; set; }

        public string PortNumber { get; set; }

        public string UserName { get; set; }

        public string Pass { get; set; }

        public string Message { get; set; }


    }
}
