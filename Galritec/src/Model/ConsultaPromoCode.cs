namespace Galritec.Model
{
    using System;

    /// <summary>
    /// Request to check a promo code for a customer at a given store and terminal.
    /// </summary>
    public class ConsultaPromoCode
    {
        /// <summary>
        /// Documento do cliente
        /// </summary>
        public string DocumentoFidelidade { get; set; }

        /// <summary>
        /// Código da promoção
        /// </summary>
        public string Promocode { get; set; }

        /// <summary>
        /// Código da Loja
        /// </summary>
        public string CodigoLoja { get; set; }

        /// <summary>
        /// Código do Terminal
        /// </summary>
        public string CodigoTerminal { get; set; }

        /// <summary>
        /// Data e hora da consulta
        /// </summary>
        public DateTime DataHora { get; set; }

    }
}
