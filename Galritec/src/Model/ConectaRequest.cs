/*
 * Upload envelope that carries a client's sale, customer, fiscal, store, terminal, stock, discount
 * and payment records as JSON strings, stamped with a creation time.
 */
using System;

namespace Galritec.Model
{
    public class ConectaRequest : GalritecApiResult
    {
        public ConectaRequest()
        {
            // This is local time at construction; a creatingDate in incoming JSON overwrites it,
            // because setters run after the constructor.
            creatingDate = System.DateTime.Now;
        }

        public DateTime creatingDate { get; set; }

        public string ClientId { get; set; }

        public int TenantId { get; set; }

        public int infoId { get; set; }

        public string SaleJson { get; set; }

        public string SaleItemJson { get; set; }

        public string CustomerJson { get; set; }

        public string CustomerInfoJson { get; set; }

        public string FiscalDocumentJson { get; set; }

        public string StoreTerminalJson { get; set; }

        public string StoreJson { get; set; }

        public string StockJson { get; set; }

        public string TerminalMovementJson { get; set; }

        public string SaleDiscountJson { get; set; }

        public string SalePaymentJson { get; set; }

        public string SaleSurveyJson { get; set; }

        public string ProgramTransactionJson { get; set; }
    }
}
