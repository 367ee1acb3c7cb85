namespace Galritec.Model
{

    /// <summary>
    /// Estrutura de Retorno para Criação de Pedidos
    /// </summary>
    public class SubmitOmniClusterResult : GalritecApiResult
    {
        /// <summary>
        /// Número do Pedido Gerado
        /// </summary>
        public string OrderNumber { get; set; }

        /// <summary>
        /// Número do Cupom de Venda
        /// </summary>
        public string Receipt { get; set; }
    }
}
