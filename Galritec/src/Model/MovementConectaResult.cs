/*
 * Movement reply holding a status, the client's identity, and sale, customer, stock, discount and
 * payment records as JSON strings.
 */
using System;

namespace Galritec.Model
{
    public class MovementConectaResult : GalritecApiResult
    {

        public string ClientId { get; set; }

        public int TenantId { get; set; }

        public int infoId { get; set; }

        /// <summary>
        /// Unlike the request, creatingDate gets no default here, so it stays DateTime.MinValue
        /// unless it is set.
        /// </summary>
        public System.DateTime creatingDate { get; set; }

        /// <summary>
        /// Uri and Account use plain backing fields without SetProperty, unlike the setters in the
        /// other models.
        /// </summary>
        private Uri _Uri;
        public Uri Uri
        {
            get { return _Uri; }
            set { _Uri = value; }
        }

        private string _Account;
        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }

        public bool Resultado { get; set; }

        public string Mensagem { get; set; }

        public string SaleJson { get; set; }

        public string SaleItemJson { get; set; }

        public string CustomerJson { get; set; }

        public string CustomerInfoJson { get; set; }

        public string StockJson { get; set; }

        public string SaleDiscountJson { get; set; }

        public string SalePaymentJson { get; set; }
    }
}
