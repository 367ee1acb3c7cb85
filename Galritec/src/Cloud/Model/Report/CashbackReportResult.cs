/*
 * Holds one row of a cashback report. The Excel attribute pairs each property with a Portuguese
 * caption and the number 0. A row follows one cashback from the sale that activated it through to
 * its expiration and redemption. It names the store and the ticket at each end, along with the
 * customer and the campaign.
 */
using System;

namespace Galritec.Cloud.Model.Report
{
    public class CashbackReportResult
    {
        [Excel("Id da campanha", 0)]
        public int CampaignId { get; set; }

        [Excel("Nome da campanha", 0)]
        public string CampaignName { get; set; }

        [Excel("CPF", 0)]
        public string CustomerDocument { get; set; }

        [Excel("Nome do cliente", 0)]
        public string CustomerName { get; set; }

        [Excel("Telefone", 0)]
        public string PhoneNumber { get; set; }

        [Excel("Status", 0)]
        public string Status { get; set; }

        [Excel("Loja de origem", 0)]
        public string SourceStoreName { get; set; }

        /// <summary>
        /// The activation, expiration and redemption dates are nullable, so a row can lack any of
        /// them. RedeemSaleTotal is a plain decimal and reads 0 on a row with no redemption.
        /// </summary>
        [Excel("Data da ativação", 0)]
        public DateTime? ActivationDate { get; set; }

        [Excel("Ticket ativação", 0)]
        public string SourceSaleNumber { get; set; }

        [Excel("Valor bruto venda ativação", 0)]
        public decimal SourceSubTotal { get; set; }

        [Excel("Valor líquido venda ativação", 0)]
        public decimal SourceSaleTotal { get; set; }

        /// <summary>
        /// The generated, redeemed and incremented cashback amounts are strings, not decimals, so
        /// whatever fills them decides their text format, while the sale totals stay numeric.
        /// </summary>
        [Excel("Cashback gerado", 0)]
        public string CashbackGeneratedValue { get; set; }

        [Excel("Data da expiração", 0)]
        public DateTime? ExpirationDate { get; set; }

        [Excel("Loja do resgate", 0)]
        public string RedeemStoreName { get; set; }

        [Excel("Data de resgate", 0)]
        public DateTime? RedeemDate { get; set; }

        [Excel("Ticket de resgate", 0)]
        public string RedeemSaleNumber { get; set; }

        [Excel("Valor líquido venda resgate", 0)]
        public decimal RedeemSaleTotal { get; set; }

        [Excel("Cashback resgatado", 0)]
        public string CashbackRedeemedValue { get; set; }

        [Excel("Valor incrementado", 0)]
        public string IncrementedValue { get; set; }
    }
}
