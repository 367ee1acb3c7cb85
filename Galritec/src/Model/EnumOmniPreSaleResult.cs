using System.Collections.Generic;

namespace Galritec.Model
{

    /// <summary>
    /// Estrutura de Retorno do PreSale
    /// </summary>
    public class EnumOmniPreSaleResult : GalritecApiResult
    {
        /// <summary>
        /// Itens do Carrinho
        /// </summary>
        public List<OmniPreSale> PreSales { get; set; }
    }
}
