/*
 * Turns enum member names, and in one method an integer, into Portuguese display labels. Each
 * method first runs its input through Enum.Parse into one enum. Input that is null, or is neither
 * a member name (matched case-sensitively) nor a number, therefore throws before any label is
 * chosen. The switch-based methods fall back to returning the caller's input for a parsed value
 * they don't list. The if/else methods fall back to "Indefinido" instead. The methods share no
 * state; three are static and the others need an instance.
 */
using System;

namespace Galritec.Model
{
    public class DescriptionEnum
    {
        /// <summary>
        /// Only EmAndamento and PreVendaIntegrada get spaced labels; for example, "EmAndamento"
        /// gives "Em Andamento", and any other parsed state returns the input string unchanged.
        /// </summary>
        public static string GetDescriptionSalesStateEnum(string pTypeEnum)
        {
            switch ((SaleStateEnum)Enum.Parse(typeof(SaleStateEnum), pTypeEnum))
            {
                case SaleStateEnum.EmAndamento:
                    return "Em Andamento";
                case SaleStateEnum.PreVendaIntegrada:
                    return "Pré Venda Integrada";
                default:
                    // A numeric string also reaches this case when it parses to a value with no
                    // listed case, and it comes back as the same digits.
                    return pTypeEnum;
            }
        }

        /// <summary>
        /// Each payment type's label is written out per case and can differ from the member name,
        /// so it can't be derived from the name; an unlisted but parsable value returns the input
        /// string as given.
        /// </summary>
        public static string GetDescriptionPaymentTypeEnum(string pTypeEnum)
        {
            switch ((PaymentTypeEnum)Enum.Parse(typeof(PaymentTypeEnum), pTypeEnum))
            {
                case PaymentTypeEnum.CartaoCredito: return "Cartão de Crédito";
                case PaymentTypeEnum.CartaoCreditoPOS: return "Cartão de Crédito POS";
                case PaymentTypeEnum.CartaoDebito: return "Cartão de Débito";
                case PaymentTypeEnum.CartaoDebitoPOS: return "Cartão de Débito POS";
                case PaymentTypeEnum.ChequeParcelado: return "Cheque Parcelado";
                case PaymentTypeEnum.ChequePre: return "Cheque Pré Datado";
                case PaymentTypeEnum.ChequeVista: return "Cheque à vista";
                case PaymentTypeEnum.CreditoLoja: return "Crédito da Loja";
                case PaymentTypeEnum.GiftCard: return "Cartão de Presente";
                case PaymentTypeEnum.Fidelidade: return "Fidelidade";
                case PaymentTypeEnum.ValeAlimentacao: return "Vale Alimentação";
                case PaymentTypeEnum.ValeCombustivel: return "Vale Combustível";
                case PaymentTypeEnum.ValeRefeicao: return "Vale Refeição";
                case PaymentTypeEnum.ValeTesouraria: return "Vale Tesouraria";
                case PaymentTypeEnum.VendaFaturada: return "Vale Fatura";
                case PaymentTypeEnum.QRBeltaro: return "QR Linx";
                case PaymentTypeEnum.PedePronto: return "Pede Pronto";
                case PaymentTypeEnum.PIX: return "PIX";
                case PaymentTypeEnum.Shipay: return "Shipay";
                case PaymentTypeEnum.Crediario: return "Crediário";
                case PaymentTypeEnum.BoletoBancario: return "Boleto Bancário";
                case PaymentTypeEnum.Deposito: return "Depósito";
                case PaymentTypeEnum.ValeFuncionario: return "Vale Funcionário";
                default: return pTypeEnum;
            }
        }

        /// <summary>
        /// Compares the parsed value against each listed operation in turn and keeps the matching
        /// label.
        /// </summary>
        public string GetDescriptionStatisticsOperationEnum(string pTypeEnum)
        {
            StatisticsOperationEnum enumDefault = (StatisticsOperationEnum)Enum.Parse(typeof(StatisticsOperationEnum), pTypeEnum);
            // This stays the result for any parsed value that none of the branches below matches.
            string value = "Indefinido";
            if (enumDefault == StatisticsOperationEnum.ProgramBalance)
                value = "Pontuação do programa";

            else if (enumDefault == StatisticsOperationEnum.ProgramStatement)
                value = "Declaração do programa";

            else if (enumDefault == StatisticsOperationEnum.CampaignStatement)
                value = "Declaração de campanha";

            else if (enumDefault == StatisticsOperationEnum.CampaignDetail)
                value = "Detalhe de campanha";

            else if (enumDefault == StatisticsOperationEnum.CampaignStatementItem)
                value = "Item de declaração de campanha";

            else if (enumDefault == StatisticsOperationEnum.CampaignEligibility)
                value = "Elegibilidade da campanha";

            else if (enumDefault == StatisticsOperationEnum.CustomerUpdateInfo)
                value = "Atualização de informações do cliente";

            else if (enumDefault == StatisticsOperationEnum.QueryEcommerce)
                value = "Consulta do E-commerce";

            else if (enumDefault == StatisticsOperationEnum.ClientData)
                value = "Dados do Client";

            else if (enumDefault == StatisticsOperationEnum.PosData)
                value = "PosData";

            else if (enumDefault == StatisticsOperationEnum.PosBatchUpload)
                value = "Upload Batch";

            else if (enumDefault == StatisticsOperationEnum.ClientDataV2)
                value = "Versão 2";

            return value;
        }

        /// <summary>
        /// Uses the same switch pattern as the payment-type lookup, but as an instance method.
        /// ToString on a string returns that same string, so a null argument throws there before
        /// parsing.
        /// </summary>
        public string GetDescriptionCodeTypeEnum(string codeTypeEnum)
        {
            switch ((CodeTypeEnum)Enum.Parse(typeof(CodeTypeEnum), codeTypeEnum.ToString()))
            {
                case CodeTypeEnum.Todos:
                    return "Todos";
                case CodeTypeEnum.Codigo:
                    return "Código";
                case CodeTypeEnum.Sku:
                    return "Sku";
                case CodeTypeEnum.Referencia:
                    return "Referência";
                default:
                    return codeTypeEnum.ToString();
            }
        }

        /// <summary>
        /// Only ProgramTransaction and CustomerRFM have labels; every other parsed category yields
        /// "Indefinido".
        /// </summary>
        public string GetDescriptionCustomerCategoryTypeEnum(string pTypeEnum)
        {
            CustomerCategoryTypeEnum enumDefault = (CustomerCategoryTypeEnum)Enum.Parse(typeof(CustomerCategoryTypeEnum), pTypeEnum);
            string value = "Indefinido";

            if (enumDefault == CustomerCategoryTypeEnum.ProgramTransaction)
                value = "Pontos de fidelidade";

            else if (enumDefault == CustomerCategoryTypeEnum.CustomerRFM)
                value = "Categorização RFV";

            return value;
        }

        /// <summary>
        /// Ten load types have labels. PosBatchUpload gets a label unrelated to its member name, so
        /// look up by member, not by text, when changing labels.
        /// </summary>
        public string GetDescriptionTenantLoadTypeEnum(string pTypeEnum)
        {
            TenantLoadTypeEnum enumDefault = (TenantLoadTypeEnum)Enum.Parse(typeof(TenantLoadTypeEnum), pTypeEnum);
            string value = "Indefinido";

            if (enumDefault == TenantLoadTypeEnum.Customer)
                value = "Cliente";

            else if (enumDefault == TenantLoadTypeEnum.Product)
                value = "Produto";

            else if (enumDefault == TenantLoadTypeEnum.Sale)
                value = "Venda";

            else if (enumDefault == TenantLoadTypeEnum.Inventory)
                value = "Estoque";

            else if (enumDefault == TenantLoadTypeEnum.Statistics)
                value = "Estatísticas";

            else if (enumDefault == TenantLoadTypeEnum.Ecommerce)
                value = "Ecommerce";

            else if (enumDefault == TenantLoadTypeEnum.EcommerceInventory)
                value = "Estoque do Ecommerce";

            else if (enumDefault == TenantLoadTypeEnum.LogEntry)
                value = "Entrada de registro";

            else if (enumDefault == TenantLoadTypeEnum.PosBatchUpload)
                value = "Conecta Proxy";

            else if (enumDefault == TenantLoadTypeEnum.EcommerceStatus)
                value = "Status do Ecommerce";
            
            return value;
        }

        /// <summary>
        /// Three integrator statuses have labels; any other parsed status returns "Indefinido".
        /// </summary>
        public string GetDescriptionMonitoringStatusIntegradorEnum(string pTypeEnum)
        {
            MonitoringStatusIntegradorEnum enumDefault = (MonitoringStatusIntegradorEnum)Enum.Parse(typeof(MonitoringStatusIntegradorEnum), pTypeEnum);
            string value = "Indefinido";
            if (enumDefault == MonitoringStatusIntegradorEnum.PendenteDeAtivacao)
                value = "Pendente de ativação";

            else if (enumDefault == MonitoringStatusIntegradorEnum.EmProcessamento)
                value = "Em processamento";

            else if (enumDefault == MonitoringStatusIntegradorEnum.SemComunicacaoGalritec)
                value = "Sem comunicação com a Único";

            return value;
        }

        /// <summary>
        /// Takes the numeric value and turns it into digits, which Enum.Parse accepts without
        /// needing a defined member. A number with no listed case therefore comes back as its
        /// digits through the default case.
        /// </summary>
        public static string GetDescriptionLegalBasisTypeEnum(int pTypeEnum)
        {
            switch ((LegalBasisTypeEnum)Enum.Parse(typeof(LegalBasisTypeEnum), pTypeEnum.ToString()))
            {
                case LegalBasisTypeEnum.Consentimento:
                    return "Consentimento";
                case LegalBasisTypeEnum.CumprimentoDeObrigacaoLegalOuRegulatoria:
                    return "Cumprimento de obrigação legal ou regulatória";
                case LegalBasisTypeEnum.ExecucaoDePoliticasPublicas:
                    return "Execução de políticas públicas";
                case LegalBasisTypeEnum.RealizacaoDeEstudosPorOrgaoDePesquisa:
                    return "Realização de estudos por órgão de pesquisa";
                case LegalBasisTypeEnum.ExecucaoOuCriacaodeContrato:
                    return "Execução ou criação de contrato";
                case LegalBasisTypeEnum.ExercicioRegularDeDireitos:
                    return "Exercício regular de direitos";
                case LegalBasisTypeEnum.ProtecaoDaVida:
                    return "Proteção da vida";
                case LegalBasisTypeEnum.TutelaDaSaude:
                    return "Tutela da saúde";
                case LegalBasisTypeEnum.LegitimoInteresse:
                    return "Legítimo interesse";
                case LegalBasisTypeEnum.ProtecaoDoCredito:
                    return "Proteção do crédito";
                case LegalBasisTypeEnum.SemBaseLegal:
                    return "Base legal não informada";
                default:
                    return pTypeEnum.ToString();
            }
        }
    }
}
