/*
 * Response form of the minimal error-log entry. Each setter calls SetProperty from
 * GalritecApiResult with its field by ref and its own name.
 */
namespace Galritec.Model
{
    public class LogEntryErrorResult : GalritecApiResult
    {
        private long _Id;
        public long Id
        {
            get { return _Id; }
            // The string given as the name must be kept equal to the property name when renaming.
            set { SetProperty(ref _Id, value, "Id"); }
        }

        private long _TenantId;
        public long TenantId
        {
            get { return _TenantId; }
            set { SetProperty(ref _TenantId, value, "TenantId"); }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { SetProperty(ref _Description, value, "Description"); }
        }
    }
}
