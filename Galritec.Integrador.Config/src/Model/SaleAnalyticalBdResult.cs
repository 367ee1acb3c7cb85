namespace Galritec.Integrador.Config.Model
{
    using System;

    /// <summary>
    /// Classe que representa a resposta
    /// da camada de banco.
    /// </summary>
    public class SaleAnalyticalBdResult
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
            // Trimming on both read and write means padded values from a fixed-width database
            // column compare equal to the unpadded values from the API when matching on sale
            // number. A null stays null instead of throwing.
            get { return this.saleNumber?.Trim(); }
            // Storing the trimmed value keeps the stored field and the value the getter returns
            // identical, so equality checks in the comparison never see trailing spaces.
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
            // The store code is trimmed for the same reason as the sale number: it is one of the
            // three keys (store, date, number) used to pair ERP and Zenratix sales.
            get { return this.storeCode?.Trim(); }
            // A null store code is kept as null, and null only matches another null in the key
            // comparison.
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
        /// valor pago.
        /// </summary>
        public decimal ValorPago { get; set; }

        /// <summary>
        /// Recupera ou modifica o campo
        /// valor total de venda bruta.
        /// </summary>
        public decimal ValorVendaBruta { get; set; }

        /// <summary>
        /// Recupera ou modifica o campo
        /// desconto da venda.
        /// </summary>
        public decimal Desconto { get; set; }

        /// <summary>
        /// Recupera ou modifica o campo
        /// valor de troca.
        /// </summary>
        public decimal ValorTroca { get; set; }

        /// <summary>
        /// Recupera ou modifica o campo
        /// desconto de pagamento.
        /// </summary>
        public decimal DescontoPgto { get; set; }

        /// <summary>
        /// Recupera ou modifica o campo
        /// status do cancelamento.
        /// </summary>
        public bool Cancel { get; set; }
    }
}
