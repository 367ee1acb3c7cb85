/*
 * One application log row with id, timestamp, thread, level, logger name, message and exception
 * text.
 */
using System;

namespace Galritec.Model
{
    public class LogApp
    {
        public int Id { get; set; }

        public DateTime Date { get; set; }

        public string Thread { get; set; }

        public string Level { get; set; }

        public string Logger { get; set; }

        public string Message { get; set; }

        public string Exception { get; set; }
    }
}
