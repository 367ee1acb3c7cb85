using System;
using System.Collections.Generic;

namespace Galritec.Model
{

    /// <summary>
    /// Estrutura de Resposta do Carrinho do OmniCluster
    /// </summary>
    public class QueryOmniClusterResult : GalritecApiResult
    {
        /// <summary>
        /// Identificador do Estoque OmniCluster
        /// </summary>
        public int OmniClusterId { get; set; }

        /// <summary>
        /// Data de Criação do Carrinho
        /// </summary>
        public DateTime DateTime { get; set; }

        /// <summary>
        /// Número Pedido Gerado
        /// </summary>
        public string OrderNumber { get; set; }

        /// <summary>
        /// Código da Loja
        /// </summary>
        public string StoreCode { get; set; }

        /// <summary>
        /// Documento do Cliente
        /// </summary>
        public string CustomerDocument { get; set; }

        /// <summary>
        /// Nome do Cliente
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// E-Mail do Cliente
        /// </summary>
        public string CustomerEmail { get; set; }

        /// <summary>
        /// Data de Nascimento do Cliente
        /// </summary>
        public DateTime? CustomerBirthDate { get; set; }

        /// <summary>
        /// Código de Area do Celular do Cliente
        /// </summary>
        public string MobileAreaCode { get; set; }

        /// <summary>
        /// Número de Celular do Cliente
        /// </summary>
        public string MobilePhoneNumber { get; set; }

        /// <summary>
        /// Número da Transação Microvix
        /// </summary>
        public string TransactionNumber { get; set; }

        /// <summary>
        /// Data da Importação ERP Galritec
        /// </summary>
        public DateTime SaleDate { get; set; }

        /// <summary>
        /// Número do Cupom Microvix
        /// </summary>
        public string SaleNumber { get; set; }

        /// <summary>
        /// Quantidade de Itens do Pedido
        /// </summary>
        public int ItemsQty { get; set; }

        /// <summary>
        /// Valor dos Itens do Pedido
        /// </summary>
        public decimal ItemsValue { get; set; }

        /// <summary>
        /// Valor de Desconto
        /// </summary>
        public decimal DiscountValue { get; set; }

        /// <summary>
        /// Valor do Frete
        /// </summary>
        public decimal ShippingValue { get; set; }

        /// <summary>
        /// Valor Final do Pedido
        /// </summary>
        public decimal TotalValue { get; set; }

        /// <summary>
        /// Tipo do Frete
        /// </summary>
        public string ShippingName { get; set; }

        /// <summary>
        /// Status Atua do Pedido
        /// </summary>
        public byte CurrentStatus { get; set; }

        /// <summary>
        /// Loja de Estoque Atual
        /// </summary>
        public string InventoryStoreCode { get; set; }

        /// <summary>
        /// Tipo de Solicitação
        /// </summary>
        public StoreRequestTypeEnum StoreRequestType { get; set; }

        /// <summary>
        /// Itens do Pedido
        /// </summary>
        public List<SubmitOmniClusterItem> Items { get; set; }

        /// <summary>
        /// Endereços de Entrega e Cobrança
        /// </summary>
        public List<SubmitOmniClusterAddress> Addresses { get; set; }

        /// <summary>
        /// Lista de Notas Fiscais
        /// </summary>
        public List<QueryOmniClusterInvoice> Invoices { get; set; }

        /// <summary>
        /// Dados de Pagamento
        /// </summary>
        public List<SubmitOmniClusterPayment> Payment { get; set; }
    }
}
