/*
 * Response form of a logged program parameter. It has the same fields as LogEntryProgramRequest,
 * but each setter calls SetProperty from GalritecApiResult with the backing field by ref and the
 * property's own name.
 */
namespace Galritec.Model
{
    public class LogEntryProgramResult : GalritecApiResult
    {
        private int _Id;
        public int Id
        {
            get { return _Id; }
            // The quoted name passed to SetProperty must be updated along with the property if it
            // is renamed.
            set { SetProperty(ref _Id, value, "Id"); }
        }

        private long _LogEntryInfoId;
        public long LogEntryInfoId
        {
            get { return _LogEntryInfoId; }
            set { SetProperty(ref _LogEntryInfoId, value, "LogEntryInfoId"); }
        }

        private long _TenantId;
        public long TenantId
        {
            get { return _TenantId; }
            set { SetProperty(ref _TenantId, value, "TenantId"); }
        }

        private string _ParameterName;
        public string ParameterName
        {
            get { return _ParameterName; }
            set { SetProperty(ref _ParameterName, value, "ParameterName"); }
        }

        private string _ParameterType;
        public string ParameterType
        {
            get { return _ParameterType; }
            set { SetProperty(ref _ParameterType, value, "ParameterType"); }
        }

        private string _ParameterValue;
        public string ParameterValue
        {
            get { return _ParameterValue; }
            set { SetProperty(ref _ParameterValue, value, "ParameterValue"); }
        }
    }
}
