/*
 * One per-store row comparing expired and used balances. Every property is a string, so numbers
 * and percentages arrive already formatted and are not recomputed here.
 */
namespace Galritec.Cloud.Model.Report
{
    using global::Galritec.Framework.Reporting.Excel;

    public class ExpiredVsUsedResult
    {
        [ExcelAttribute("Rede", 0)]
        public string TenantName { get; set; }

        [ExcelAttribute("Código", 0)]
        public string StoreCode { get; set; }

        [ExcelAttribute("Loja", 0)]
        public string StoreName { get; set; }

        [ExcelAttribute("Saldo expirado(R$)", 0)]
        public string ExpiredValue { get; set; }

        [ExcelAttribute("Qtd. de clientes", 0)]
        public string ExpiredCustomerCount{ get; set; }

        [ExcelAttribute("Saldo Utilizado", 0)]
        public string UsedValue { get; set; }

        /// <summary>
        /// Shares the caption Qtd. de clientes with ExpiredCustomerCount, so the caption alone does
        /// not tell the two counts apart.
        /// </summary>
        [ExcelAttribute("Qtd. de clientes", 0)]
        public string UsedCustomerCount { get; set; }

        [ExcelAttribute("R$ Utilizado / R$ Expirado (%)", 0)]
        public string ValuePercent { get; set; }

        [ExcelAttribute("Qtd. Utilizado / Qtd. Expirado (%)", 0)]
        public string CountPercent { get; set; }

        [ExcelAttribute("Média (%)", 0)]
        public string AveragePercent { get; set; }
    }
}
