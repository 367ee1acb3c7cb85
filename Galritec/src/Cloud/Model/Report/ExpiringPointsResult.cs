/*
 * One row per customer and ticket, with balance and expiring amounts given both in points and in
 * R$ as preformatted strings.
 */
namespace Galritec.Cloud.Model.Report
{
    using System;
    using global::Galritec.Framework.Reporting.Excel;

    public class ExpiringPointsResult
    {
        [ExcelAttribute("Rede", 0)]
        public string TenantName { get; set; }

        [ExcelAttribute("Código da loja", 0)]
        public string StoreId { get; set; }

        [ExcelAttribute("CPF", 0)]
        public string CustomerDocument { get; set; }

        [ExcelAttribute("Nome do cliente", 0)]
        public string CustomerName { get; set; }

        [ExcelAttribute("Email", 0)]
        public string Email { get; set; }

        /// <summary>
        /// A plain string filled by whatever builds the row; this type applies no masking itself.
        /// </summary>
        [ExcelAttribute("Telefone", 0)]
        public string MaskedPhone { get; set; }

        [ExcelAttribute("Saldo Atual (pontos)", 0)]
        public string CurrentBalance { get; set; }

        [ExcelAttribute("Saldo Atual (R$)", 0)]
        public string CurrentValue { get; set; }

        [ExcelAttribute("Ticket", 0)]
        public string SaleNumber { get; set; }

        /// <summary>
        /// ExpirationDate is the only non-string property and is non-nullable, so an unset date
        /// shows as DateTime.MinValue.
        /// </summary>
        [ExcelAttribute("Data de expiração", 0)]
        public DateTime ExpirationDate { get; set; }

        [ExcelAttribute("Expirado (pontos)", 0)]
        public string ExpiringPoints { get; set; }

        [ExcelAttribute("Expirado (R$)", 0)]
        public string ExpiringValue { get; set; }
    }
}
