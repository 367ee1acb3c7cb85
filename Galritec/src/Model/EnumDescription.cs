/*
 * Produces display texts for enums in three ways. GetDescription, an extension called as
 * someEnum.GetDescription(), dispatches on the runtime enum type to hard-coded Portuguese titles
 * or longer explanations. GetEnumDescription reads a DescriptionAttribute by reflection and so
 * works for any enum. GetDescriptionCommunicationTypeEnum maps an integer through Enum.Parse. None
 * of the methods keep state.
 */
using System;
using System.ComponentModel;

namespace Galritec.Model
{
    public static class EnumDescription
    {
        /// <summary>
        /// The title flag matters only for GiftListTypeEnum and SaleDiscountTypeEnum: true gives a
        /// short heading and false a longer explanatory sentence. The other three types return the
        /// same text either way. A null value throws at the first GetType call.
        /// </summary>
        public static string GetDescription(this Enum value, bool title = true)
        {
            // Types are compared exactly, so only these five enum types have texts; any other enum
            // falls through to the empty string at the end.
            if (value.GetType() == typeof(GiftListTypeEnum))
            {
                switch ((GiftListTypeEnum)value)
                {
                    case GiftListTypeEnum.ChaBar:
                        return title ? "CHÁ BAR" : "O Chá Bar é uma versão moderna do chá de Cozinha. Normalmente organizado pelos amigos do casal que oferecem a casa. A diferença é que os presentes podem ser para cozinha e bar.";
                    case GiftListTypeEnum.ChaCozinha:
                        return title ? "CHÁ DE COZINHA" : "Também chamado de chá de panela, nasceu nos Estados Unidos com o nome de 'Kitchen Shower'. Esse tipo de lista é destinada as madrinhas, amigas e a noiva. Diferente da lista de casamento, ela deve ser montada com itens de menor valor.";
                    case GiftListTypeEnum.ListaCasamento:
                        return title ? "LISTA DE CASAMENTO" : "Destinada aos noivos, a lista de casamento é a mais comum entre as listas.Sugerimos criá - la com 2 meses de antecedência ou até 15 dias antes da entrega dos convites. A lista deve conter uma grande variedade de produtos e preços, oferecendo aos convidados um amplo leque de opções";
                    case GiftListTypeEnum.ListaPresentes:
                        return title ? "LISTA DE PRESENTES" : "Indicada para os noivos que desejam escolher seus presentes depois do casamento e receber todos eles apenas uma vez. Atenção a todas as regras para esse tipo de lista. Nesta modalidade de entrega, apenas os convidados que comprarem na loja virtual, o valor do presente vira crédito. Presentes adquiridos na loja física serão entregue conforme regras do site e-commerce e não tornam-se crédito.";
                    case GiftListTypeEnum.ListaCasamentoCredito:
                        // This title differs from ListaCasamento's only by a trailing period, so
                        // code comparing titles sees them as different strings.
                        return title ? "LISTA DE CASAMENTO." : "Uma opção para qualquer outro tipo de comemoração, tais como: Open House / Bodas / Aniversário e etc.";
                    default:
                        // Unlisted gift list and discount members give an empty string, whereas
                        // schedule item and inactivation types below give "Indefinido".
                        return "";
                }
            }
            else if (value.GetType() == typeof(SaleDiscountTypeEnum))
            {
                switch ((SaleDiscountTypeEnum)value)
                {
                    case SaleDiscountTypeEnum.Campaign:
                        return title ? "Desconto de campanha" : "Desconto concedido através de campanha promocional.";
                    case SaleDiscountTypeEnum.EcommerceDiff:
                        return title ? "Desconto e-commerce" : "Desconto concedido por oferta menor no e-commerce.";
                    case SaleDiscountTypeEnum.Loyalty:
                        return title ? "Desconto de fidelidade" : "Desconto concedido através do programa de fidelidade.";
                    case SaleDiscountTypeEnum.ManagerStore:
                        return title ? "Desconto gerente de loja" : "Desconto manual com autorização do gerente de loja.";
                    case SaleDiscountTypeEnum.Manual:
                        return title ? "Desconto manual" : "Desconto concedido manualmente pelo vendedor.";
                    case SaleDiscountTypeEnum.PriceTable:
                        return title ? "Desconto tabela de preço" : "Desconto concedido por atualização de tabela de preço.";
                    default:
                        return "";
                }
            }
            else if (value.GetType() == typeof(TenantScheduleItemTypeEnum))
            {
                switch ((TenantScheduleItemTypeEnum)value)
                {
                    case TenantScheduleItemTypeEnum.Aniversariante:
                        return "Aniversariante";
                    case TenantScheduleItemTypeEnum.MesesSemCompra:
                        return "Período de compra";
                    case TenantScheduleItemTypeEnum.Campanha:
                        return "Campanha";
                    case TenantScheduleItemTypeEnum.PontosAExpirar:
                        return "Expiração de Fidelidade";
                    case TenantScheduleItemTypeEnum.Manual:
                        return "Manual";
                    case TenantScheduleItemTypeEnum.ConsentimentoLGPD:
                        return "Consentimento LGPD";
                    case TenantScheduleItemTypeEnum.CashbackAExpirar:
                        return "Expiração de Cashback";
                    case TenantScheduleItemTypeEnum.Welcome:
                        return "Welcome/Primeira compra";
                    case TenantScheduleItemTypeEnum.CarrinhoDeCompraAbandonado:
                        return "Carrinho de Compra Abandonado";
                    case TenantScheduleItemTypeEnum.Segmentacao:
                        return "Segmentação";
                    default:
                        return "Indefinido";
                }
            }
            else if (value.GetType() == typeof(MissionInactivationTypeEnum))
            {
                switch ((MissionInactivationTypeEnum)value)
                {
                    case MissionInactivationTypeEnum.InformationInvalid:
                        return "As informações estão incorretas";
                    case MissionInactivationTypeEnum.ChangeRules:
                        return "Mudanças nas regras da missão";
                    case MissionInactivationTypeEnum.EngagementLow:
                        return "Baixo engajamento dos vendedores";
                    default:
                        return "Indefinido";
                }
            }
            else if (value.GetType() == typeof(MotivatorTypeEnum))
            {
                switch ((MotivatorTypeEnum)value)
                {
                    case MotivatorTypeEnum.TicketMedio:
                        return "Ticket médio";
                    case MotivatorTypeEnum.PecasPorAtendimento:
                        return "Peças por atendimento";
                    case MotivatorTypeEnum.MetaDeVendas:
                        return "Meta de vendas";
                    case MotivatorTypeEnum.MetaDeVendasPorProduto:
                        return "Meta de vendas - produtos específicos";
                    case MotivatorTypeEnum.TaxaConversao:
                        return "Taxa de conversão";
                    case MotivatorTypeEnum.ValorConvertido:
                        return "Valor convertido";
                    case MotivatorTypeEnum.MetaDeContatos:
                        return "Meta de contatos";
                    default:
                        return "";
                }
            }
            // Reached for any enum type not matched above.
            return "";
        }

        /// <summary>
        /// Finds the enum field named by value.ToString() and returns its DescriptionAttribute
        /// text, or the member name when the field has no such attribute.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            // A value without a single member name, such as an undefined number or a combination
            // of flags, gives a name GetField cannot find, and the chained call then throws.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])value.
                GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            // An empty attribute array falls back to the name; for example, a member Email with no
            // attribute returns "Email".
            return attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }

        /// <summary>
        /// Follows the same int-to-label pattern as the legal basis lookup: the number becomes
        /// digits so that Enum.Parse accepts it, four channels get labels, and any other parsed
        /// value returns its digits.
        /// </summary>
        public static string GetDescriptionCommunicationTypeEnum(int pTypeEnum)
        {
            switch ((CommunicationTypeEnum)Enum.Parse(typeof(CommunicationTypeEnum), pTypeEnum.ToString()))
            {
                case CommunicationTypeEnum.SMS: return "SMS";
                case CommunicationTypeEnum.Email: return "E-mail";
                case CommunicationTypeEnum.WhatsApp: return "WhatsApp";
                case CommunicationTypeEnum.Phone: return "Telefone";
                default: return pTypeEnum.ToString();
            }
        }
    }
}
