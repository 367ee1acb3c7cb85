namespace Galritec.Integrador.Config.Model.Sale
{
    using System;

    /// <summary>
    /// Classe que representa o resultado do comparativo.
    /// </summary>
    public class SaleSyntheticCompareResult
    {
        /// <summary>
        /// Recupera ou modifica o campo código da loja.
        /// </summary>
        public string StoresCode { get; set; }

        /// <summary>
        /// Recupera ou modifica o campo
        /// data da venda realizada.
        /// </summary>
        public DateTime? SaleDate { get; set; }

        /// <summary>
        /// Recupera ou modifica o campo
        /// quantidade de venda.
        /// </summary>
        public decimal TotalQuantitySale { get; set; }

        /// <summary>
        /// Recupera ou modifica o campo
        /// subtotal da venda.
        /// </summary>
        public decimal SubTotalSale { get; set; }

        /// <summary>
        /// Recupera ou modifica o
        /// campo total da venda.
        /// </summary>
        public decimal TotalSale { get; set; }

        /// <summary>
        /// Recupera ou modifica o campo
        /// quantidade de devolução.
        /// </summary>
        public decimal TotalQuantityDevol { get; set; }

        /// <summary>
        /// Recupera ou modifica o campo
        /// total de devolução.
        /// </summary>
        public decimal TotalDevol { get; set; }

        /// <summary>
        /// Recupera ou modifica o
        /// campo mensagem.
        /// </summary>
        public string Message { get; set; }
    }
}
