/*
 * One campaign summary row: name, type and period, followed by sales, activation, loyalty,
 * discount and gift figures stored as preformatted strings.
 */
namespace Galritec.Cloud.Model.Report
{
    using System;
    using global::Galritec.Framework.Reporting.Excel;

    public class StatisticsResult
    {
        [ExcelAttribute("Rede", 0)]
        public string TenantName { get; set; }

        [ExcelAttribute("Campanha", 0)]
        public string Name { get; set; }

        /// <summary>
        /// The only enum-typed column, so its cell text depends on how the report writer formats
        /// Galritec.Model.CampaignTypeEnum values.
        /// </summary>
        [ExcelAttribute("Tipo", 0)]
        public Galritec.Model.CampaignTypeEnum CampaignType { get; set; }

        [ExcelAttribute("Início", 0)]
        public DateTime StartDate { get; set; }

        [ExcelAttribute("Fim", 0)]
        public DateTime EndDate { get; set; }

        [ExcelAttribute("Venda total (R$)", 0)]
        public string SaleTotal { get; set; }

        [ExcelAttribute("Ativações", 0)]
        public string ActivationQty { get; set; }

        [ExcelAttribute("Programa de fidelidade", 0)]
        public string LoyaltyTotal { get; set; }

        [ExcelAttribute("Desconto", 0)]
        public string DiscountTotal { get; set; }

        [ExcelAttribute("Brindes", 0)]
        public string ProductQty { get; set; }
    }
}
