/*
 * Holds one customer-query answer: registration data, loyalty-program settings, several balances,
 * permission and token flags, two store references and nested lists. Resultado and Mensagem reuse
 * the inherited Result and Message rather than storing copies of their own. Every other member is
 * an auto-property with no checks, so values are kept exactly as set.
 */
namespace Galritec.Model
{
    public class ConsultaClienteResult : GalritecApiResult
    {
        /// <summary>
        /// Reads and writes the inherited Result, so a value set through Resultado is the same one
        /// seen through Result; Mensagem and Message below are linked the same way.
        /// </summary>
        public bool Resultado
        {
            get { return Result; }
            set { Result = value; }
        }

        public string Mensagem
        {
            get { return Message; }
            set { Message = value; }
        }

        public bool ClienteCadastrado { get; set; }

        /// <summary>
        /// Id and CustomerInfoId are separate ints, and both are 0 when not set.
        /// </summary>
        public int Id { get; set; }

        public int CustomerInfoId { get; set; }

        public string Documento { get; set; }

        public string NumeroFidelidade { get; set; }

        /// <summary>
        /// Non-nullable, so an unset DataCriacao reads as DateTime.MinValue, whereas the nullable
        /// dates around it read as null.
        /// </summary>
        public System.DateTime DataCriacao { get; set; }

        public System.Nullable<System.DateTime> DataUltimaModificacao { get; set; }

        public string Nome { get; set; }

        public string Documento2 { get; set; }

        public System.Nullable<System.DateTime> DataNascimento { get; set; }

        /// <summary>
        /// Sexo and EstadoCivil are raw bytes with no enum behind them here, so any value from 0 to
        /// 255 is accepted; QueryCustomerResult carries the same kind of data as GenderEnum and
        /// MaritalStateEnum.
        /// </summary>
        public byte Sexo { get; set; }

        public System.Nullable<System.DateTime> NextExpirationDate { get; set; }

        public byte EstadoCivil { get; set; }

        public string Profissao { get; set; }

        /// <summary>
        /// The balances are independent decimals that default to 0; none is computed from another
        /// in this class.
        /// </summary>
        public decimal SaldoAtual { get; set; }

        public decimal SaldoEmProcessamento { get; set; }

        public decimal SaldoMonetario { get; set; }

        public decimal SaldoMonetarioEmProcessamento { get; set; }

        public bool Fidelizado { get; set; }

        public int IdPrograma { get; set; }

        public string NomeProgramaFidelidade { get; set; }

        public bool OcultaMensagemFidelidade { get; set; }

        public bool EnviaCadastroVendedor { get; set; }

        public bool RateioDescontoVitrine { get; set; }

        public string CategoriaFidelidade { get; set; }

        public string CategoriaCliente { get; set; }

        public decimal ValorMinimoCompra { get; set; }

        public bool PontuacaoPorVenda { get; set; }

        public System.Nullable<System.DateTime> DataAdesao { get; set; }

        public bool ResgateDesconto { get; set; }

        public bool ResgateProduto { get; set; }

        public bool ResgateCreditoDesconto { get; set; }

        public decimal ValorPonto { get; set; }

        public decimal SaldoMinimoPontos { get; set; }

        public bool PermiteCredito { get; set; }

        public bool PermiteResgate { get; set; }

        public bool PermiteResgateProduto { get; set; }

        public bool SenhaNoResgate { get; set; }

        public bool SenhaNoResgateValeCredito { get; set; }

        public bool SenhaNoCredito { get; set; }

        public decimal ValorLimiteDesconto { get; set; }

        public bool CadastroAlterado { get; set; }

        public bool PossuiApp { get; set; }

        public bool SmsToken { get; set; }

        public bool SmsTokenValeCredito { get; set; }

        public bool PossuiCampanhaRemarcacao { get; set; }

        public bool SugereResgateFidelidade { get; set; }

        public decimal SaldoCredito { get; set; }

        public bool PermiteResgateValeCredito { get; set; }

        public string WebserviceSaldoTroca { get; set; }

        public string Nsu { get; set; }

        public decimal SaldoTroca { get; set; }

        public bool GiftBloqueioResgate { get; set; }

        public bool RequerTokenParaBeneficio { get; set; }

        public bool RequerTokenParaConsentimento { get; set; }

        /// <summary>
        /// Both store references share one type from Cloud.Model.Model.Fidelidade and are null
        /// until assigned.
        /// </summary>
        public Cloud.Model.Model.Fidelidade.ClienteLoja LojaCadastro { get; set; }

        public Cloud.Model.Model.Fidelidade.ClienteLoja LojaPreferida { get; set; }

        /// <summary>
        /// The class creates none of its lists, so each is null rather than empty until set, and
        /// callers must check for null before iterating.
        /// </summary>
        public System.Collections.Generic.List<ClienteTelefone> Telefones { get; set; }

        public System.Collections.Generic.List<ClienteEndereco> Enderecos { get; set; }

        public System.Collections.Generic.List<ClienteRede> Redes { get; set; }

        public System.Collections.Generic.List<ClienteCampanhaOpcional> CampanhasOpcionais { get; set; }

        public System.Collections.Generic.List<CampanhaCampoCadastro> CamposCadastro { get; set; }

        public System.Collections.Generic.List<ConsultaClientePontoVencer> PontosVencer { get; set; }

        public System.Collections.Generic.List<string> MensagensExibir { get; set; }

        public System.Collections.Generic.List<ConsultaClienteFinalidades> Finalidades { get; set; }

        public System.Collections.Generic.List<ConsultaClienteCamposCustomizados> CamposCustomizados { get; set; }

        public ConsultaClienteCashbackVoucher BeneficioCashback { get; set; }

        /// <summary>
        /// Nullable, so a missing percentage stays distinct from 0, while the two minimum amounts
        /// below fall back to 0 when absent.
        /// </summary>
        public decimal? PercentualLimiteResgate { get; set; }

        public decimal ValorMinimoVendaCredito { get; set; }
        
        public decimal ValorMinimoVendaResgate { get; set; }
    }
}
