/*
 * Carries the inputs of a customer balance query: a document string, a store code, an optional
 * customer id and a tenant id. Each is stored through the inherited SetProperty with its own
 * property name.
 */
namespace Galritec.Model
{
    public class CustomerBalanceRequest : GalritecApiResult
    {
        private string _Document;

        private string _StoreCode;

        /// <summary>
        /// CustomerId is nullable, so null can mark an id that was not given. TenantId below is a
        /// plain int and reads 0 when unset.
        /// </summary>
        private System.Nullable<int> _CustomerId;

        private int _TenantId;
        
        public string Document
        {
            get
            {
                return this._Document;
            }
            set
            {
                this.SetProperty(ref this._Document, value, "Document");
            }
        }
        
        public string StoreCode
        {
            get
            {
                return this._StoreCode;
            }
            set
            {
                this.SetProperty(ref this._StoreCode, value, "StoreCode");
            }
        }
        
        public System.Nullable<int> CustomerId
        {
            get
            {
                return this._CustomerId;
            }
            set
            {
                this.SetProperty(ref this._CustomerId, value, "CustomerId");
            }
        }
        
        public int TenantId
        {
            get
            {
                return this._TenantId;
            }
            set
            {
                this.SetProperty(ref this._TenantId, value, "TenantId");
            }
        }
    }
}
