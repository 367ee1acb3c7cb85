/*
 * One row of a campaign activation report, mixing sale, customer, campaign, discount and points
 * figures. Every property except one carries an ExcelAttribute with a Portuguese caption and 0.
 */
namespace Galritec.Cloud.Model.Report
{
    using System;
    using Galritec.Framework.Reporting.Excel;

    public class CampaignActivationResult
    {
        [ExcelAttribute("Data", 0)]
        public DateTime DateTime { get; set; }

        [ExcelAttribute("Loja", 0)]
        public string StoreName { get; set; }

        [ExcelAttribute("CPF", 0)]
        public string CustomerDocument { get; set; }

        [ExcelAttribute("Nome", 0)]
        public string CustomerName { get; set; }

        [ExcelAttribute("Desconto", 0)]
        public decimal DiscountTotal { get; set; }

        [ExcelAttribute("Pontos", 0)]
        public decimal LoyaltyTotal { get; set; }

        [ExcelAttribute("Atendimento", 0)]
        public string SaleNumber { get; set; }

        [ExcelAttribute("Valor da venda", 0)]
        public decimal SaleTotal { get; set; }

        [ExcelAttribute("Campanha", 0)]
        public string CampaignName { get; set; }

        [ExcelAttribute("Código promocional", 0)]
        public string Promocode { get; set; }

        [ExcelAttribute("Rede", 0)]
        public string TenantName { get; set; }

        /// <summary>
        /// Count is the only property without an ExcelAttribute, so it has no caption, and nothing
        /// here ties it to any other field.
        /// </summary>
        public int Count { get; set; }
    }
}
