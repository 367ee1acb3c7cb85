namespace Galritec.Integrador.Config.Model
{
    using Galritec.Cloud.Model.Model.Sale;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Classe que representa a resposta
    /// da api.
    /// </summary>
    public class SaleSyntheticApiResult
    {
        /// <summary>
        /// Recupera ou modifica a lista de stores.
        /// </summary>
        public List<Store> Stores { get; set; }

        /// <summary>
        /// Recupera ou modifica o campo código da loja.
        /// </summary>
        public string StoreCode { get; set; }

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
    }
}
