using System;

namespace Galritec.Model
{
    /// <summary>
    /// Dados da Nota Fiscal
    /// </summary>
    public class QueryOmniClusterInvoice
    {
        /// <summary>
        /// Código da loja que emitiu as Nota Fiscais
        /// </summary>
        public string StoreCode { get; set; }

        /// <summary>
        /// Número do Pedido da Nota Fiscal
        /// </summary>
        public string OrderNumber { get; set; }

        /// <summary>
        /// Tipo da Nota Fiscal
        /// </summary>
        public OmniClusterInvoiceTypeEnum InvoiceType { get; set; }

        /// <summary>
        /// Data de Emissão da Nota Fiscal
        /// </summary>
        public DateTime InvoiceDate { get; set; }

        /// <summary>
        /// Código da Loja de Emissão da Nota
        /// </summary>
        public string InvoiceStoreCode { get; set; }

        /// <summary>
        /// Nome da Loja de emissão da Nota
        /// </summary>
        public string InvoiceStoreName { get; set; }

        /// <summary>
        /// Número da Nota Fiscal
        /// </summary>
        public string InvoiceNumber { get; set; }

        /// <summary>
        /// Série da Nota Fiscal
        /// </summary>
        public string InvoiceSeries { get; set; }

        /// <summary>
        /// Chave da Nota Fiscal
        /// </summary>
        public string InvoiceTransaction { get; set; }
    }
}
