/*
 * Holds one customer custom-field entry (Id, Campo, Produto, Valor) as a result object derived
 * from GalritecApiResult, so it carries that base's members alongside its own.
 */
namespace Galritec.Model
{
    public class ClienteCamposCustomizados : GalritecApiResult
    {

        /// <summary>
        /// Backing fields are written only by the plain setters below, with no validation or change
        /// handling, so null strings pass through as they are.
        /// </summary>
        private int _Id;
        private string _Campo;
        private string _Produto;
        private string _Valor;
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
            }
        }
        public string Campo
        {
            get
            {
                return this._Campo;
            }
            set
            {
                this._Campo = value;
            }
        }
        public string Produto
        {
            get
            {
                return this._Produto;
            }
            set
            {
                this._Produto = value;
            }
        }
        public string Valor
        {
            get
            {
                return this._Valor;
            }
            set
            {
                this._Valor = value;
            }
        }
    }
}
