/*
 * Holds three relationship-rule report rows: a dashboard summary, a list of rule failures and a
 * send history. The dashboard row is built per rule and store and carries revenue, customer
 * counts, return rate, investment, ROI, discounts and loyalty redemption. Only captioned
 * properties are labelled; Type on the dashboard row has no caption. Every figure, including
 * ReturnRate and ROI, is stored as given, and nothing is derived in these classes.
 */
using System;
namespace Galritec.Cloud.Model.Report
{
    public class RelationshipDashboardResult
    {
        public int Type { get; set; }

        [Excel("Canal de disparo", 0)]
        public string CommunicationTypeDescription { get; set; }

        [Excel("Tipo da Regra", 0)]
        public string RuleTypeDescription { get; set; }

        [Excel("Nome da Regra", 0)]
        public string Name { get; set; }

        [Excel("Nome da Loja", 0)]
        public string StoreName { get; set; }

        [Excel("Receita Gerada", 0)]
        public decimal SaleValue { get; set; }

        [Excel("Qtde de clientes distintos", 0)]
        public int QtyCustomerSendRule { get; set; }

        [Excel("Qtde de clientes distintos que compraram:", 0)]
        public int QtyCustomerSales { get; set; }

        /// <summary>
        /// ReturnRate and ROI are plain decimals set by the caller. Whether they hold fractions or
        /// percentages is settled where they are computed, not in this class.
        /// </summary>
        [Excel("Taxa de retorno", 0)]
        public decimal ReturnRate { get; set; }

        [Excel("Valor Investido", 0)]
        public decimal SendCust { get; set; }

        [Excel("ROI", 0)]
        public decimal ROI { get; set; }

        [Excel("Descontos", 0)]
        public decimal SaleDiscount { get; set; }

        [Excel("Resgate de fidelidade", 0)]
        public decimal DebitValue { get; set; }

    }

    /// <summary>
    /// Failure rows carry only a date, the rule name, a status, a message and a result text, with
    /// no customer or store.
    /// </summary>
    public class RelationshipruleFailuresResult
    {
        [Excel("Data", 0)]
        public DateTime CreationDate { get; set; }

        [Excel("Regra Relacionamento", 0)]
        public string Name { get; set; }

        [Excel("Status", 0)]
        public string Status { get; set; }

        [Excel("Mensagem", 0)]
        public string Message { get; set; }

        [Excel("Descrição", 0)]
        public string Result { get; set; }
    }
    /// <summary>
    /// History rows start from the failure row's status, message and result fields. They add the
    /// send date, the customer document, the address sent to, the reply in Response and the store
    /// name.
    /// </summary>
    public class RelationshipruleHistoryResult
    {
        [Excel("Data de envio", 0)]
        public DateTime SendDate { get; set; }

        [Excel("Regra de Disparo", 0)]
        public string RelationshipRuleName { get; set; }

        [Excel("Documento", 0)]
        public string CPF { get; set; }

        [Excel("Enviado para", 0)]
        public string SendTo { get; set; }

        [Excel("Status", 0)]
        public string Status { get; set; }

        [Excel("Mensagem", 0)]
        public string Message { get; set; }

        [Excel("Descrição", 0)]
        public string Result { get; set; }

        [Excel("Resposta", 0)]
        public string Response { get; set; }

        [Excel("Loja", 0)]
        public string StoreName { get; set; }
    }
}
