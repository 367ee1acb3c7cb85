namespace Galritec.Integrador.Config.Model.Sale.Analytical
{
    using System;

    /// <summary>
    /// Classe que representa o resultado analítico.
    /// </summary>
    public class SaleAnalyticalCompareResult
    {
        /// <summary>
        /// Recupera ou modifica o
        /// campo número da venda.
        /// </summary>
        private string saleNumber;

        /// <summary>
        /// Recupera ou modifica o
        /// campo número da venda.
        /// </summary>
        public string SaleNumber
        {
            // Values are trimmed on read and write so that keys copied from either source compare
            // and display without padding. A null value stays null.
            get { return this.saleNumber?.Trim(); }
            set { this.saleNumber = value?.Trim(); }
        }

        /// <summary>
        /// Recupera ou modifica o
        /// campo código da loja.
        /// </summary>
        private string storeCode;

        /// <summary>
        /// Recupera ou modifica o
        /// campo código da loja.
        /// </summary>
        public string StoreCode
        {
            get { return this.storeCode?.Trim(); }
            // The store code is trimmed in the same way as the sale number, which keeps the output
            // consistent with the trimmed keys used in the comparison.
            set { this.storeCode = value?.Trim(); }
        }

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
        /// Recupera ou modifica o campo
        /// confirmação.
        /// </summary>
        public int? Confirmed { get; set; }

        /// <summary>
        /// Recupera ou modifica o campo
        /// pendência.
        /// </summary>
        public int? Pending { get; set; }

        /// <summary>
        /// Recupera ou modifica o campo
        /// cancelamento.
        /// </summary>
        public int? Cancel { get; set; }

        /// <summary>
        /// Recupera ou modifica o campo
        /// mensagem.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Recupera ou modifica o campo
        /// tipo.
        /// </summary>
        public string Type { get; set; }
    }
}
