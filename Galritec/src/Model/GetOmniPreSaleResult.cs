using System.Collections.Generic;

namespace Galritec.Model
{

    /// <summary>
    /// Estrutura de Resposta
    /// </summary>
    public class GetOmniPreSaleResult : GalritecApiResult
    {

        /// <summary>
        /// Carrinho
        /// </summary>
        public List<OmniPreSale> PreSale { get; set; }
    }
}
