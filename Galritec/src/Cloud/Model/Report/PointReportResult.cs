/*
 * Holds three report row shapes: loyalty point movements per customer, sales that a campaign
 * touched, and a customer profile with sale totals. Only properties with the Excel attribute carry
 * a Portuguese caption. Several ids, the counts, UserDiscount and the loyalty row's program name
 * have no caption and travel with the row unlabelled. AverageTicket is the only member that
 * derives a value, dividing the total sale value by the sale count.
 */
using System;

namespace Galritec.Cloud.Model.Report
{
    /// <summary>
    /// Each row records the points credited, debited and expired for one transaction. The matching
    /// money amounts sit in separate value fields, so no conversion between points and money
    /// happens here.
    /// </summary>
    public class CustomerLoyaltyReportResult
    {
        [Excel("CPF", 0)]
        public string Document { get; set; }

        [Excel("Cliente", 0)]
        public string CustomerName { get; set; }
        public int LoyaltyProgramId { get; set; }
        public string LoyaltyProgramName { get; set; }

        [Excel("Data", 0)]
        public DateTime DateTime { get; set; }
        public int CustomerId { get; set; }

        [Excel("Transação", 0)]
        public string TransactionNumber { get; set; }

        [Excel("Pontos creditados", 0)]
        public decimal CreditPoints { get; set; }

        [Excel("Pontos debitados", 0)]
        public decimal DebitPoints { get; set; }

        [Excel("Pontos expirados", 0)]
        public decimal ExpiredPoints { get; set; }

        [Excel("Valor de crédito", 0)]
        public decimal CreditValue { get; set; }

        [Excel("Valor de resgate", 0)]
        public decimal DebitValue { get; set; }

        [Excel("Valor expirado", 0)]
        public decimal ExpiredValue { get; set; }

        public int Count { get; set; }

        [Excel("Loja", 0)]
        public string StoreName { get; set; }

        [Excel("Rede", 0)]
        public string TenantName { get; set; }

        [Excel("Ticket", 0)]
        public string SaleNumber { get; set; }

        [Excel("Pedido", 0)]
        public string OrderNumber { get; set; }
        public int SaleId { get; set; }
    }

    /// <summary>
    /// Each row is one sale counted for a campaign, keyed by campaign, store and customer ids. It
    /// carries the sale's subtotal, its own discount, the campaign discount, the net value and the
    /// gifts.
    /// </summary>
    public class CampaignDetailResult
    {
        public int CampaignId { get; set; }

        [Excel("Campanha", 0)]
        public string CampaignName { get; set; }
        public int StoreId { get; set; }

        [Excel("Código da loja", 0)]
        public string StoreCode { get; set; }

        [Excel("Loja", 0)]
        public string StoreName { get; set; }

        [Excel("Data da venda", 0)]
        public DateTime SaleDate { get; set; }

        [Excel("Ticket", 0)]
        public string SaleNumber { get; set; }
        public int CustomerId { get; set; }

        [Excel("CPF", 0)]
        public string CustomerDocument { get; set; }

        [Excel("Nome do cliente", 0)]
        public string CustomerName { get; set; }

        [Excel("Subtotal", 0)]
        public decimal SaleSubtotal { get; set; }

        [Excel("Desconto da venda", 0)]
        public decimal SaleDiscount { get; set; }

        /// <summary>
        /// CampaignDiscount is captioned, but UserDiscount beside it is not, so only the first is
        /// labelled among the captioned fields.
        /// </summary>
        [Excel("Desconto de campanhas", 0)]
        public decimal CampaignDiscount { get; set; }
        public decimal UserDiscount { get; set; }

        [Excel("Valor líquido", 0)]
        public decimal SaleTotal { get; set; }
        [Excel("Brindes", 0)]
        public decimal SaleGifts { get; set; }
    }

    /// <summary>
    /// A customer profile row that joins the network, the loyalty program and contact data with
    /// purchase history and loyalty balance. LoyaltyProgramId is nullable, so a row can carry no
    /// program id.
    /// </summary>
    public class CustomerSaleExcelResult
    {
        public int TenantId { get; set; }

        [Excel("Rede", 0)]
        public string TenantName { get; set; }
        public int? LoyaltyProgramId { get; set; }

        [Excel("Programa de fidelidade", 0)]
        public string LoyaltyProgramName { get; set; }
        public int CustomerId { get; set; }
        [Excel("Nome", 0)]
        public string CustomerName { get; set; }

        [Excel("CPF", 0)]
        public string CustomerDocument { get; set; }

        [Excel("Fidelizado", 0)]
        public bool Loyal { get; set; }

        [Excel("Telefone", 0)]
        public string CustomerPhone { get; set; }

        [Excel("Celular", 0)]
        public string CustomerMobilePhone { get; set; }

        [Excel("E-mail", 0)]
        public string CustomerEmail { get; set; }

        [Excel("Aniversario", 0)]
        public DateTime? CustomerBirthDate { get; set; }

        [Excel("CEP", 0)]
        public string ZipCode { get; set; }

        [Excel("Endereço", 0)]
        public string Address { get; set; }

        [Excel("Número", 0)]
        public string Number { get; set; }

        [Excel("Compl.", 0)]
        public string AdditionalInfo { get; set; }

        [Excel("Cidade", 0)]
        public string City { get; set; }

        [Excel("UF", 0)]
        public string State { get; set; }

        [Excel("Categoria", 0)]
        public string CustomerCategory { get; set; }

        [Excel("Loja preferida", 0)]
        public string PreferredStore { get; set; }

        /// <summary>
        /// The last sale, first sale and next expiration dates are nullable and can be empty.
        /// NextExpirationValue and CurrentValue are plain decimals and read 0 when unset.
        /// </summary>
        [Excel("Última compra", 0)]
        public DateTime? LastSaleDate { get; set; }

        [Excel("Primeira compra", 0)]
        public DateTime? FirstSaleDate { get; set; }

        [Excel("Próxima expiração", 0)]
        public DateTime? NextExpirationDate { get; set; }

        [Excel("Valor expiração", 0)]
        public decimal NextExpirationValue { get; set; }

        [Excel("Saldo fidelidade", 0)]
        public decimal CurrentValue { get; set; }

        [Excel("Valor venda", 0)]
        public decimal Value { get; set; }

        [Excel("Quantidade", 0)]
        public int SaleCount { get; set; }

        /// <summary>
        /// SaleAvg is a stored, captioned value set by whoever fills the row. It is independent of
        /// AverageTicket below, which is computed from Value and SaleCount and has no caption.
        /// </summary>
        [Excel("Venda média", 0)]
        public decimal SaleAvg { get; set; }
        public decimal AverageTicket
        {
            get
            {
                // Returns Value divided by SaleCount; for example, Value 300 and SaleCount 4 give
                // 75. The SaleCount check keeps decimal division from throwing
                // DivideByZeroException. A zero Value returns 0 either way, just as the division
                // would.
                if (Value != 0 && SaleCount != 0)
                    return Value / SaleCount;
                else
                    return 0;
            }
        }

        public int Count { get; set; }

        [Excel("Loja da última compra", 0)]
        public string LastStore { get; set; }

        [Excel("Loja de origem", 0)]
        public string SourceStore { get; set; }
    }
}
