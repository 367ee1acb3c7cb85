/*
 * Holds one stack-trace text tied to a log entry by LogEntryId. The whole trace sits in a single
 * string, and both ids default to 0 until set.
 */
namespace Galritec.Model
{
    public class LogEntryStackTraceRequest
    {
        #region Members
        private long _Id;
        private long _LogEntryId;
        private string _StackTrace;

        #endregion

        #region Properties
        public long Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        public long LogEntryId
        {
            get { return _LogEntryId; }
            set { _LogEntryId = value; }
        }
        public string StackTrace
        {
            get { return _StackTrace; }
            set { _StackTrace = value; }
        }

        #endregion
    }
}
