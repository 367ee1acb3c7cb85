/*
 * Describes one named parameter attached to a log entry, stored as text.
 */
namespace Galritec.Model
{
    public class LogEntryParameterRequest
    {
        #region Members               
        private long _Id;
        /// <summary>
        /// LogEntryId is a long like LogEntryRequest.Id and defaults to 0; nothing in this class
        /// links the two.
        /// </summary>
        private long _LogEntryId;
        private string _ParameterName;
        /// <summary>
        /// Type and value are both strings, so a typed argument must be turned into text by whoever
        /// fills this in, and reading it back needs the matching parse.
        /// </summary>
        private string _ParameterType;
        private string _ParameterValue;        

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
        public string ParameterName
        {
            get { return _ParameterName; }
            set { _ParameterName = value; }
        }
        public string ParameterType
        {
            get { return _ParameterType; }
            set { _ParameterType = value; }
        }
        public string ParameterValue
        {
            get { return _ParameterValue; }
            set { _ParameterValue = value; }
        }

        #endregion
    }
}
