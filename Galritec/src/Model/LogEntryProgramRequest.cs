/*
 * Request data for one program parameter in a log entry. It holds the entry it belongs to
 * (LogEntryInfoId), the tenant, and the parameter's name, type and value as strings.
 */
namespace Galritec.Model
{
    public class LogEntryProgramRequest
    {
        /// <summary>
        /// Id is an int, while the related LogEntryInfoId and TenantId are longs.
        /// </summary>
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private long _LogEntryInfoId;
        public long LogEntryInfoId
        {
            get { return _LogEntryInfoId; }
            set { _LogEntryInfoId = value; }
        }

        private long _TenantId;
        public long TenantId
        {
            get { return _TenantId; }
            set { _TenantId = value; }
        }

        private string _ParameterName;
        public string ParameterName
        {
            get { return _ParameterName; }
            set { _ParameterName = value; }
        }

        private string _ParameterType;
        public string ParameterType
        {
            get { return _ParameterType; }
            set { _ParameterType = value; }
        }

        /// <summary>
        /// The value is kept as text, so ParameterType has to be read to know how to interpret it.
        /// </summary>
        private string _ParameterValue;
        public string ParameterValue
        {
            get { return _ParameterValue; }
            set { _ParameterValue = value; }
        }
    }
}
