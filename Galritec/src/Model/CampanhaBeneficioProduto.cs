using Galritec;

namespace Galritec.Model
{
    /// <summary>
    /// Product benefit of a campaign. CodigoProduto and Ncm may be null when the benefit is the
    /// gift product.
    /// </summary>
    public class CampanhaBeneficioProduto : GalritecApiResult
    {
        string _CodigoProduto;
        string _Ncm;
        decimal _Quantidade;

        /// <summary>
        /// Pode retornar nulo se o benefício é o produto brinde
        /// </summary>
        public string CodigoProduto
        {
            get
            {
                return this._CodigoProduto;
            }

            set
            {
                this._CodigoProduto = value;
            }
        }

        /// <summary>
        /// Pode retornar nulo se o benefício é o produto brinde
        /// </summary>
        public string Ncm
        {
            get
            {
                return this._Ncm;
            }

            set
            {
                this._Ncm = value;
            }
        }

        /// <summary>
        /// Decimal, so fractional quantities are allowed.
        /// </summary>
        public decimal Quantidade
        {
            get
            {
                return this._Quantidade;
            }

            set
            {
                this._Quantidade = value;
            }
        }

        public bool ItemPromocional { get; set; }
        public string DescricaoPromocional { get; set; }
        /// <summary>
        /// Carries a reference code for the item, as ConsultaCampanhaItem and CampanhaDescontoItem
        /// do.
        /// </summary>
        public string CodigoReferencia { get; set; }
    }
}
