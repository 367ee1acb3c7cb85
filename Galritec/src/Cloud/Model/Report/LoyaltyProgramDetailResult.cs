/*
 * One ticket-level loyalty row with decimal credit, debit, expired and net amounts beside store,
 * customer and Rede names.
 */
namespace Galritec.Cloud.Model.Report
{
    using System;
    using Galritec.Framework.Reporting.Excel;

    public class LoyaltyProgramDetailResult
    {
        [ExcelAttribute("Código da loja", 0)]
        public string StoreCode { get; set; }

        [ExcelAttribute("Nome da loja", 0)]
        public string StoreName { get; set; }

        /// <summary>
        /// SaleDate and ExpirationDate are non-nullable, so a row with no expiration still carries
        /// DateTime.MinValue unless it is set.
        /// </summary>
        [ExcelAttribute("Data", 0)]
        public DateTime SaleDate { get; set; }

        [ExcelAttribute("Ticket", 0)]
        public string SaleNumber { get; set; }

        [ExcelAttribute("CPF", 0)]
        public string CustomerDocument { get; set; }

        [ExcelAttribute("Nome do cliente", 0)]
        public string CustomerName { get; set; }

        [ExcelAttribute("Crédito (R$)", 0)]
        public decimal CreditValue { get; set; }

        [ExcelAttribute("Débito (R$)", 0)]
        public decimal DebitValue { get; set; }

        [ExcelAttribute("Expirado (R$)", 0)]
        public decimal ExpiredValue { get; set; }

        [ExcelAttribute("Data de expiração", 0)]
        public DateTime ExpirationDate { get; set; }

        /// <summary>
        /// An independent decimal that nothing here derives from CreditValue, DebitValue or
        /// ExpiredValue, so whoever fills the row keeps them consistent.
        /// </summary>
        [ExcelAttribute("Valor Líquido (R$)", 0)]
        public decimal Total { get; set; }

        [ExcelAttribute("Rede", 0)]
        public string TenantName { get; set; }
    }
}
