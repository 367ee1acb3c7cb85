using System.Collections.Generic;

namespace Galritec.Model
{
    /// <summary>
    /// Estrutura para Criação do Pedido
    /// </summary>
    public class SubmitOmniClusterRequest
    {
        /// <summary>
        /// Identificador do Estoque Galritec
        /// </summary>
        public int OmniClusterId { get; set; }

        /// <summary>
        /// Loja de Faturamento
        /// </summary>
        public string StoreCode { get; set; }

        /// <summary>
        /// Código de Inventário de Estoque
        /// </summary>
        public string InventoryStoreCode { get; set; }

        /// <summary>
        /// CPF do Cliente
        /// </summary>
        public string CustomerDocument { get; set; }

        /// <summary>
        /// Email do Cliente
        /// </summary>
        public string CustomerEmail { get; set; }

        /// <summary>
        /// Número do Pedido
        /// </summary>
        public string TransactionNumber { get; set; }

        /// <summary>
        /// Data da Venda
        /// </summary>
        public System.DateTime SaleDate { get; set; }

        /// <summary>
        /// Número do Cupom Fiscal
        /// </summary>
        public string SaleNumber { get; set; }

        /// <summary>
        /// Valor Total dos Itens
        /// </summary>
        public decimal ItemsValue { get; set; }

        /// <summary>
        /// Valor Total do Desconto
        /// </summary>
        public decimal DiscountValue { get; set; }

        /// <summary>
        /// Valor do Frete
        /// </summary>
        public decimal ShippingValue { get; set; }

        /// <summary>
        /// Valor Total da Venda
        /// </summary>
        public decimal TotalValue { get; set; }

        /// <summary>
        /// Descrição do Frete
        /// </summary>
        public string ShippingName { get; set; }

        /// <summary>
        /// Itens do Pedido
        /// </summary>
        public List<SubmitOmniClusterItem> Items { get; set; }

        /// <summary>
        /// Endereços Relacionados ao Pedido
        /// </summary>
        public List<SubmitOmniClusterAddress> Addresses { get; set; }
    }
}
