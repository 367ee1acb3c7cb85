/*
 * Property-only shapes for customers and addresses, carrier listings and freight quotes, orders
 * and their status, stock and sign-in. Most result types repeat the same trio of a success flag, a
 * message and a data payload, while CarrierResult inherits the first two from TrackBaseResult. The
 * types nest one another: OrderRequest holds lists of Item and Pagamento plus a
 * CreateAdressRequest, CreateAdressResult returns a CreateAdressRequest, CarrierResult reaches
 * SlaResponseFreightSimulated through CarrierBase, and UserResult wraps an AuthResult. No member
 * has logic, so every unset value is the C# default: null for strings, lists and object members,
 * zero for numbers, false for bools and DateTime.MinValue for non-nullable dates.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Cloud.Model.Model.LandeRenVitrine
{
    /// <summary>
    /// Holds the same members as CustomerRequest except that nascimento is a non-nullable DateTime
    /// here, so a missing value reads as DateTime.MinValue instead of null. Copying from
    /// CustomerRequest into Address needs .Value or a fallback, while the other direction converts
    /// implicitly.
    /// </summary>
    public class Address
    {
        public string nome { get; set; }
        public string email { get; set; }
        public string cpf { get; set; }
        public string descEndereco { get; set; }
        public string pais { get; set; }
        public string cep { get; set; }
        public string bairro { get; set; }
        public string cidade { get; set; }
        public string complemento { get; set; }
        public string numero { get; set; }
        public string logradouro { get; set; }
        public string uf { get; set; }
        public string ddd { get; set; }
        public string telefone { get; set; }
        public DateTime nascimento { get; set; }
        public string sexo { get; set; }
    }

    /// <summary>
    /// data is a list, so one result can hold several Address entries. Nothing here ties success to
    /// data being non-null or non-empty, so both need checking.
    /// </summary>
    public class AddressResult
    {
        public bool success { get; set; }
        public string message { get; set; }
        public List<Address> data { get; set; }
    }

    /// <summary>
    /// created and expiration are plain DateTime values with no time zone fixed by this type, and
    /// nothing here compares them with the clock. authenticated is a separate flag and is not
    /// derived from the dates.
    /// </summary>
    public class AuthResult
    {
        public bool authenticated { get; set; }
        public DateTime created { get; set; }
        public DateTime expiration { get; set; }
        public string accessToken { get; set; }
        public string message { get; set; }
    }

    /// <summary>
    /// Groups a cep with the items to quote. itens stays null until assigned, so code that loops
    /// over it has to guard for that.
    /// </summary>
    public class CarrierRequest
    {
        public string cep { get; set; }
        public List<CarrierItemRequest> itens { get; set; }
    }
    /// <summary>
    /// preco is an int, unlike Item.preco, which is decimal, so it holds no fractional part.
    /// Casting a decimal price into it truncates toward zero, turning 19.99 into 19.
    /// </summary>
    public class CarrierItemRequest
    {
        public string ean { get; set; }
        public int quantidade { get; set; }
        public int preco { get; set; }
    }

    /// <summary>
    /// Flat record with four bool flags that default to false when absent, an int lxStatusRegistro,
    /// and a non-nullable dataParaTransferencia that defaults to DateTime.MinValue.
    /// </summary>
    public class Carrier
    {
        public string transportadora { get; set; }
        public string codigoTransp { get; set; }
        public string cgc { get; set; }
        public string razaoSocial { get; set; }
        public string endereco { get; set; }
        public string cidade { get; set; }
        public string uf { get; set; }
        public string cep { get; set; }
        public string complemento { get; set; }
        public string telefone { get; set; }
        public string ddd { get; set; }
        public string fax { get; set; }
        public string inscricao { get; set; }
        public string regiaoAtuacao { get; set; }
        public string tipoTransporte { get; set; }
        public string bairro { get; set; }
        public DateTime dataParaTransferencia { get; set; }
        public bool inativo { get; set; }
        public bool enviaLojaVarejo { get; set; }
        public string urlTracking { get; set; }
        public bool pfPj { get; set; }
        public bool indicaTransporteProprio { get; set; }
        public string email { get; set; }
        public int lxStatusRegistro { get; set; }
        public string guid { get; set; }
        public string codMunicipioIbge { get; set; }
        public string endNumero { get; set; }

    }

    /// <summary>
    /// The payload nests twice: a list of CarrierBase, each holding its own list of
    /// SlaResponseFreightSimulated. Reaching one quote therefore takes two loops and a null check
    /// at each level.
    /// </summary>
    public class CarrierResult : TrackBaseResult
    {
        public List<CarrierBase> data { get; set; }
    }
    
    public class CarrierBase
    {
        public List<SlaResponseFreightSimulated> slaResponseFreightSimulated { get; set; }
    }
    /// <summary>
    /// listPrice is decimal, but totalTime is a string whose format is not fixed here, so any
    /// arithmetic on it needs parsing first.
    /// </summary>
    public class SlaResponseFreightSimulated
    {
        public string slaTypeName { get; set; }
        public string freightTableName { get; set; }
        public decimal listPrice { get; set; }
        public string totalTime { get; set; }
    }

    /// <summary>
    /// Uses underscore-separated names, unlike Carrier's camelCase. transportadora, cgc and uf have
    /// the same name and string type in both classes.
    /// </summary>
    public class CarrierVtexRequest
    {
        public string codigo_vtex { get; set; }
        public string transportadora { get; set; }
        public string cgc { get; set; }
        public string uf { get; set; }
        public string razao_Social { get; set; }
        public string tipo_Transporte { get; set; }
    }


    /// <summary>
    /// Pedido is an int while NF, Chave and Serie are strings, so leading zeros survive in those
    /// three but not in Pedido.
    /// </summary>
    public class ConfirmOrderRequest
    {
        public int Pedido { get; set; }
        public string NF { get; set; }
        public string Chave { get; set; }
        public string Serie { get; set; }
    }

    /// <summary>
    /// Serves both as OrderRequest.endereco and as the payload of CreateAdressResult. idEndereco is
    /// a string, whereas OrderStatus.idEnderecoEntrega is an int, so matching the two needs a
    /// parse.
    /// </summary>
    public class CreateAdressRequest
    {
        public string idEndereco { get; set; }
        public string cpf { get; set; }
        public string descEndereco { get; set; }
        public string pais { get; set; }
        public string cep { get; set; }
        public string bairro { get; set; }
        public string cidade { get; set; }
        public string complemento { get; set; }
        public string numero { get; set; }
        public string logradouro { get; set; }
        public string uf { get; set; }
    }

    /// <summary>
    /// data reuses the CreateAdressRequest shape, including idEndereco, rather than Address.
    /// </summary>
    public class CreateAdressResult
    {
        public bool success { get; set; }
        public string message { get; set; }
        public CreateAdressRequest data { get; set; }
    }

    /// <summary>
    /// nascimento is the only non-string member, and it is nullable, so leaving it unset keeps it
    /// null.
    /// </summary>
    public class CustomerRequest
    {
        public string nome { get; set; }
        public string email { get; set; }
        public string cpf { get; set; }
        public string descEndereco { get; set; }
        public string pais { get; set; }
        public string cep { get; set; }
        public string bairro { get; set; }
        public string cidade { get; set; }
        public string complemento { get; set; }
        public string numero { get; set; }
        public string logradouro { get; set; }
        public string uf { get; set; }
        public string ddd { get; set; }
        public string telefone { get; set; }
        public DateTime? nascimento { get; set; }
        public string sexo { get; set; }
    }

    /// <summary>
    /// Line of OrderRequest.itens. tamanho is a string here but an int in Stock, and dataEntrega is
    /// non-nullable, so an unset dataEntrega reads as DateTime.MinValue.
    /// </summary>
    public class Item
    {
        public string pedido { get; set; }
        public int item { get; set; }
        public string codigo_barra { get; set; }
        public string tamanho { get; set; }
        public int quantidade { get; set; }
        public decimal preco { get; set; }
        public decimal desconto_Item { get; set; }
        public bool cancelado { get; set; }
        public string produto { get; set; }
        public string cor_Produto { get; set; }
        public bool embrulha_Presente { get; set; }
        public DateTime dataEntrega { get; set; }
    }

    /// <summary>
    /// Entry of OrderRequest.pagamentos. parcela is an int, and data_Pagamento and vencimento are
    /// both non-nullable DateTime values that default to DateTime.MinValue.
    /// </summary>
    public class Pagamento
    {
        public string pedido { get; set; }
        public DateTime data_Pagamento { get; set; }
        public int parcela { get; set; }
        public string codigo_Forma_Pagamento { get; set; }
        public string codigo_Administadora { get; set; }
        public string tipo_Pagamento { get; set; }
        public decimal valor_Pagamento { get; set; }
        public DateTime vencimento { get; set; }
        public string numero_Titulo { get; set; }
        public string numero_Aprovacao_Cartao { get; set; }
    }



    /// <summary>
    /// Amounts here are decimal but double in Order, and C# has no implicit conversion between
    /// those types, so mapping either way needs explicit casts. A double also cannot hold every
    /// decimal value exactly. itens, pagamentos and endereco start null.
    /// </summary>
    public class OrderRequest
    {
        public int pedido { get; set; }
        public string cpf_cliente { get; set; }
        public string cod_Filial { get; set; }
        public string cod_Forma_Pagamento { get; set; }
        public int qtde_Total { get; set; }
        public string Origem { get; set; }
        public decimal valor_Total { get; set; }
        public decimal desconto { get; set; }
        public decimal frete { get; set; }
        public string transportadora { get; set; }
        public string forma_Envio { get; set; }
        public string vendedor { get; set; }
        public int Status_B2C { get; set; }
        public DateTime dataVenda { get; set; }
        public int Tipo_Pedido { get; set; }
        public List<Item> itens { get; set; }
        public List<Pagamento> pagamentos { get; set; }
        public CreateAdressRequest endereco { get; set; }
    }

    /// <summary>
    /// cod_Forma_Pagamento, origem and pedidoIdOrigem are typed object, so their runtime type
    /// depends on whatever sets them and must be checked before use. In OrderRequest the first two
    /// are strings.
    /// </summary>
    public class Order
    {
        public int pedido { get; set; }
        public string cpf_cliente { get; set; }
        public string cep_entrega { get; set; }
        public string cod_Filial { get; set; }
        public object cod_Forma_Pagamento { get; set; }
        public int qtde_Total { get; set; }
        public double valor_Total { get; set; }
        public double desconto { get; set; }
        public double frete { get; set; }
        public string transportadora { get; set; }
        public string forma_Envio { get; set; }
        public string vendedor { get; set; }
        public int tipo_Pedido { get; set; }
        public int status_B2C { get; set; }
        public object origem { get; set; }
        public object pedidoIdOrigem { get; set; }
        public DateTime dataVenda { get; set; }
    }

    public class OrderResult
    {
        public bool success { get; set; }
        public string message { get; set; }
        public Order data { get; set; }
    }

    public class OrderStatusRequest
    {
        public int orderID { get; set; }
        public int orderStatus { get; set; }
    }
    
    /// <summary>
    /// Wide record in which many members are typed object and must be type-checked before use.
    /// Every DateTime member is non-nullable, so any unset date reads as DateTime.MinValue.
    /// </summary>
    public class OrderStatus
    {
        public string codigoFilialOrigem { get; set; }
        public string codigoFilialRetirada { get; set; }
        public int tipoPedido { get; set; }
        public string codigoCliente { get; set; }
        public string vendedor { get; set; }
        public string codigoTabPreco { get; set; }
        public string operacaoVenda { get; set; }
        public string codFormaPgto { get; set; }
        public int qtdeTotal { get; set; }
        public decimal valorTotal { get; set; }
        public decimal desconto { get; set; }
        public string codigoFilialVenda { get; set; }
        public DateTime dataVenda { get; set; }
        public string ticketVenda { get; set; }
        public bool cancelado { get; set; }
        public DateTime dataParaTransferencia { get; set; }
        public string obs { get; set; }
        public int pedido { get; set; }
        public DateTime data { get; set; }
        public bool entregue { get; set; }
        public bool digitacaoEncerrada { get; set; }
        public decimal descontoPgto { get; set; }
        public string usuario { get; set; }
        public DateTime previsaoRetorno { get; set; }
        public DateTime dataEntrega { get; set; }
        public int idEnderecoEntrega { get; set; }
        public object statusLjPedido { get; set; }
        public int idLojaPedidoLote { get; set; }
        public string transportadora { get; set; }
        public decimal frete { get; set; }
        public int lxTipoPreVenda { get; set; }
        public object sequencialPreVenda { get; set; }
        public string nomeEntrega { get; set; }
        public string mensagemCartao { get; set; }
        public string tracking { get; set; }
        public object cooDav { get; set; }
        public object cpfCgcEcf { get; set; }
        public bool pfPjEcf { get; set; }
        public bool naoGravaCpfEcf { get; set; }
        public bool b2cLoja { get; set; }
        public object motivoCancelamento { get; set; }
        public string codigoSite { get; set; }
        public string formaEnvio { get; set; }
        public bool conferido { get; set; }
        public object volume { get; set; }
        public object peso { get; set; }
        public string statusClearsale { get; set; }
        public object ccfVenda { get; set; }
        public object idEquipamentoDav { get; set; }
        public object codigoCampanha { get; set; }
        public string codigoDesconto { get; set; }
        public object uidAtendimento { get; set; }
        public object identificacaoCliente { get; set; }
        public object lxHash { get; set; }
        public object cooVenda { get; set; }
        public int lxStatusPedido { get; set; }
        public object cnpjEstabelecimento { get; set; }
        public bool davImpresso { get; set; }
        public object idAcaoCampanha { get; set; }
        public object marca { get; set; }
        public object mfAdicional { get; set; }
        public object modelo { get; set; }
        public object nfNumeroVenda { get; set; }
        public object seqEcfCfDav { get; set; }
        public object serieNfVenda { get; set; }
        public string tipoEcf { get; set; }
        public object tituloDav { get; set; }
        public int statusB2c { get; set; }
        public int lxPedidoOrigem { get; set; }
        public object idEntregaOrigem { get; set; }
        public object idPedidoOrigem { get; set; }
        public object observacoes { get; set; }
        public object situacaoOms { get; set; }
        public object tipoEntrega { get; set; }
        public DateTime dataFaturamento { get; set; }
        public bool entregaAgendada { get; set; }
        public object periodoAgendamento { get; set; }
        public object dataAgendamento { get; set; }
        public object uidRow { get; set; }
        public object idEnderecoEntregaNavigation { get; set; }
    }

    /// <summary>
    /// message is typed object here, while every other result type here types it as string, so it
    /// needs a cast or ToString before string use.
    /// </summary>
    public class OrderStatusResult
    {
        public bool success { get; set; }
        public object message { get; set; }
        public OrderStatus data { get; set; }
    }

    /// <summary>
    /// tamanho is an int, while Item.tamanho is a string. estoque is an int that nothing here keeps
    /// non-negative.
    /// </summary>
    public class Stock
    {
        public string produto { get; set; }
        public string coR_PRODUTO { get; set; }
        public int estoque { get; set; }
        public string grade { get; set; }
        public int tamanho { get; set; }
        public string codigO_BARRA { get; set; }
    }

    public class StockResult
    {
        public bool success { get; set; }
        public string message { get; set; }
        public List<Stock> data { get; set; }
    }
    /// <summary>
    /// Holds only success and message. CarrierResult is the one type here that derives from it.
    /// </summary>
    public class TrackBaseResult
    {
        public bool success { get; set; }
        public string message { get; set; }
    }

    public class UserRequest
    {
        public string UserId { get; set; }
        public string accessKey { get; set; }
    }

    /// <summary>
    /// The flag is spelled sucess here, not success as in the other results, so code that reads it
    /// by name must use that spelling. data carries the AuthResult.
    /// </summary>
    public class UserResult
    {
        public bool sucess { get; set; }
        public string message { get; set; }
        public AuthResult data { get; set; }
    }

}
