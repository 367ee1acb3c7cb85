/*
 * Basic customer record in result form, with a long id and a tenant id. It also has a document and
 * a document country code, and both of those carry the attribute on their fields.
 */
namespace Galritec.Model
{
    public class CustomerResult : GalritecApiResult
    {
        private long _Id;
        public long Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value, nameof(Id)); }
        }

        private int _TenantId;
        public int TenantId
        {
            get { return _TenantId; }
            set { SetProperty(ref _TenantId, value, nameof(TenantId)); }
        }

        /// <summary>
        /// Document and DocumentCountryCode each carry the same attribute with their own message,
        /// so each is marked on its own, not as a pair.
        /// </summary>
        [ValidationAtributte(true, "Documento não informado.")]
        private string _Document;
        public string Document
        {
            get { return _Document; }
            set { SetProperty(ref _Document, value, nameof(Document)); }
        }
                
        [ValidationAtributte(true, "Sigla do País não informada.")]
        private string _DocumentCountryCode;
        public string DocumentCountryCode
        {
            get { return _DocumentCountryCode; }
            set { SetProperty(ref _DocumentCountryCode, value, nameof(DocumentCountryCode)); }
        }
    }
}
