using System;

namespace Galritec.Model
{
    /// <summary>
    /// Invoice details of an online order.
    /// </summary>
    public class GetEcommerceDetailsInvoiceResult : GalritecApiResult
    {
        /// <summary>
        /// Pedido VTex
        /// </summary>
        public string OrderId { get; set; }
        /// <summary>
        /// Data do pedido
        /// </summary>
        public DateTime DateTime { get; set; }
        /// <summary>
        /// Loja de expedição do pedido
        /// </summary>
        public string StoreCode { get; set; }
        /// <summary>
        /// Número da Nota
        /// </summary>
        public string InvoiceNumber { get; set; }
        /// <summary>
        /// Chave da Nota
        /// </summary>
        public string InvoiceKey { get; set; }
        /// <summary>
        /// Série da Nota
        /// </summary>
        public string InvoiceSeries { get; set; }
    }
}
