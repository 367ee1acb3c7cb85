namespace Galritec.Model
{
    /// <summary>
    /// Confirmação de Pedido
    /// </summary>
    public class ConfirmOmniClusterRequest
    {
        /// <summary>
        /// CPF do Cliente
        /// </summary>
        public string CustomerDocument { set; get; }

        /// <summary>
        /// Código da Loja
        /// </summary>
        public string StoreCode { set; get; }

        /// <summary>
        /// Número do Pedido
        /// </summary>
        public string OrderNumber { set; get; }
    }
}
