/*
 * Request data for one error-log entry: ids, description, date, class, method name and error line.
 */
using System;

namespace Galritec.Model
{
    public class LogEntryErrorInfoRequest
    {
        /// <summary>
        /// Each property reads and writes its own backing field directly, with no checks or
        /// notifications, so it behaves like an auto-property.
        /// </summary>
        private long _Id;
        public long Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private long _TenantId;
        public long TenantId
        {
            get { return _TenantId; }
            set { _TenantId = value; }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        public DateTime _Data;
        public DateTime Data
        {
            get { return _Data; }
            set { _Data = value; }
        }
        public string _Class;
        public string Class
        {
            get { return _Class; }
            set { _Class = value; }
        }

        private string _MethodName;
        public string MethodName
        {
            get { return _MethodName; }
            set { _MethodName = value; }
        }

        /// <summary>
        /// This field is an int, so any int line number can be held here.
        /// </summary>
        private int _ErrorLine;
        public int ErrorLine
        {
            get { return _ErrorLine; }
            set { _ErrorLine = value; }
        }
    }
}
