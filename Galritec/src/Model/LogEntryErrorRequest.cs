/*
 * Minimal error-log request: an id, a tenant id and a description, each stored in a plain backing
 * field.
 */
namespace Galritec.Model
{
    public class LogEntryErrorRequest
    {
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
    }
}
