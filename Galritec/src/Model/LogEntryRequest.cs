/*
 * Describes one log entry: source system, severity, code location, IP, tenant and time, plus an
 * exception and two child lists. All properties are plain get/set pairs over private fields, with
 * no checks. LogEntryStackTraceRequest and LogEntryParameterRequest rows hang off it through the
 * two IList properties.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class LogEntryRequest
    {
        #region Members

        private long _Id;
        /// <summary>
        /// Type and Severity are bytes with no enum here, so any value from 0 to 255 is stored as
        /// given.
        /// </summary>
        private byte _Type;
        private int _SystemId;
        private string _SystemName;
        private string _SystemVersion;
        /// <summary>
        /// LastUpdate is nullable, while LogDateTime below is not, so LogDateTime reads as
        /// DateTime.MinValue until it is set.
        /// </summary>
        private DateTime? _LastUpdate;
        private SystemInformation _SystemInformation;
        private byte _Severity;
        private string _Description;
        private string _Namespace;
        private string _ClassName;
        private string _MethodName;
        private string _IP;
        /// <summary>
        /// Nullable, so an entry can be stored with no tenant at all, which stays distinct from
        /// tenant 0.
        /// </summary>
        private int? _TenantId;
        /// <summary>
        /// Defaults to false for a new instance.
        /// </summary>
        private bool _Uploaded;
        private DateTime _LogDateTime;
        /// <summary>
        /// Holds the System.Exception object itself; the separate stack-trace rows carry text.
        /// </summary>
        private Exception _TraceException;

        /// <summary>
        /// Both lists are declared as IList and never created here, so they are null until assigned
        /// and may be any IList implementation.
        /// </summary>
        private IList<LogEntryStackTraceRequest> _LogEntryStackTrace;
        private IList<LogEntryParameterRequest> _LogEntryParameter;
        #endregion

        #region Properties

        public long Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public byte Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public int SystemId
        {
            get { return _SystemId; }
            set { _SystemId = value; }
        }

        public string SystemName
        {
            get { return _SystemName; }
            set { _SystemName = value; }
        }

        public string SystemVersion
        {
            get { return _SystemVersion; }
            set { _SystemVersion = value; }
        }

        public DateTime? LastUpdate
        {
            get { return _LastUpdate; }
            set { _LastUpdate = value; }
        }

        public SystemInformation SystemInformation
        {
            get { return _SystemInformation; }
            set { _SystemInformation = value; }
        }

        public byte Severity
        {
            get { return _Severity; }
            set { _Severity = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public string Namespace
        {
            get { return _Namespace; }
            set { _Namespace = value; }
        }

        public string ClassName
        {
            get { return _ClassName; }
            set { _ClassName = value; }
        }

        public string MethodName
        {
            get { return _MethodName; }
            set { _MethodName = value; }
        }

        public string IP
        {
            get { return _IP; }
            set { _IP = value; }
        }

        public int? TenantId
        {
            get { return _TenantId; }
            set { _TenantId = value; }
        }

        public bool Uploaded
        {
            get { return _Uploaded; }
            set { _Uploaded = value; }
        }

        public DateTime LogDateTime
        {
            get { return _LogDateTime; }
            // The inner braces are only a block; the setter stores the value like the others.
            set { { _LogDateTime = value; } }
        }

        public Exception TraceException
        {
            get { return _TraceException; }
            set { _TraceException = value; }
        }

        public IList<LogEntryStackTraceRequest> LogEntryStackTrace
        {
            get { return _LogEntryStackTrace; }
            set { _LogEntryStackTrace = value; }
        }

        public IList<LogEntryParameterRequest> LogEntryParameter
        {
            get { return _LogEntryParameter; }
            set { _LogEntryParameter = value; }
        }

        #endregion
    }
}
