using System;
using System.Collections.Generic;
using System.Linq;
using Galritec;
using Galritec.Domain;

namespace Galritec.Model
{
    /// <summary>
    /// Sale sent to the engine for a campaign check. Call LoadQueryCampaign before use, because
    /// deserialization can leave lists null or holding null entries.
    /// </summary>
    public class ConsultaCampanha
    {
        private string _DocumentoFidelidade;
        private string _CodigoLoja;
        private DateTime _DataHora;

        private decimal _QtdeTotal;
        private decimal _ValorBruto;
        private decimal _ValorDescontos;
        private decimal _ValorAcrescimos;
        private decimal _ValorLiquido;

        private string _TransacaoAssociada;
        private string _Promocode;
        private bool _VerificaAtivacoes;

        public ConsultaCampanha()
        {
            this.Itens = new List<ConsultaCampanhaItem>();
            this.ItensDevolvidos = new List<ConsultaCampanhaItem>();
            this.Pagamentos = new List<ConsultaCampanhaPagamento>();
            this.CampanhasOpcionais = new List<ConsultaCampanhaOpcional>();
            this.CampanhasConflito = new List<ConsultaCampanhaOpcional>();
            this.CampanhasAtivadas = new List<ConsultaCampanhaOpcional>();
            this.Promocodes = new List<string>();
        }

        /// <summary>
        /// Inicialização das propriedades caso nulo.
        /// Chamada pelo webservic e LoyaltyConverter.
        /// </summary>
        public void LoadQueryCampaign()
        {
            // A year below 1900 is treated as not set, for example default(DateTime) in year 1,
            // and is replaced with today's date.
            if (this.DataHora.Year < 1900)
                this.DataHora = DateTimeBrazil.Today;

            // Null lists become empty lists and null entries are dropped, so later LINQ calls
            // never hit a null. Each call also builds new list instances.
            this.Itens = this.Itens == null ? new List<ConsultaCampanhaItem>() : this.Itens.Where(x => x != null).ToList();
            this.ItensDevolvidos = this.ItensDevolvidos == null ? new List<ConsultaCampanhaItem>() : this.ItensDevolvidos.Where(x => x != null).ToList();
            this.Pagamentos = this.Pagamentos == null ? new List<ConsultaCampanhaPagamento>() : this.Pagamentos.Where(x => x != null).ToList();
            this.CampanhasOpcionais = this.CampanhasOpcionais == null ? new List<ConsultaCampanhaOpcional>() : this.CampanhasOpcionais.Where(x => x != null).ToList();
            this.CampanhasConflito = this.CampanhasConflito == null ? new List<ConsultaCampanhaOpcional>() : this.CampanhasConflito.Where(x => x != null).ToList();
            this.CampanhasAtivadas = this.CampanhasAtivadas == null ? new List<ConsultaCampanhaOpcional>() : this.CampanhasAtivadas.Where(x => x != null).ToList();
            this.Promocodes = this.Promocodes == null ? new List<string>() : this.Promocodes.Where(x => x != null).ToList();

            // The single Promocode is merged into Promocodes without duplicates. Equals is case
            // sensitive, so "ABC" and "abc" both stay.
            if (!this.Promocode.IsNullOrEmpty() && !this.Promocodes.Any(x => x.Equals(this.Promocode)))
            {
                this.Promocodes.Add(this.Promocode);
            }

            // Must run after Itens and CampanhasAtivadas are normalized, because it enumerates
            // both.
            AddGiftCampaignInActivatedCampaignList();
        }

        /// <summary>
        /// Every gift item, meaning IdCampanhaBrinde &gt; 0, puts its campaign in CampanhasAtivadas
        /// once. Two items from campaign 7 add a single entry.
        /// </summary>
        private void AddGiftCampaignInActivatedCampaignList()
        {
            if (this.Itens.Any(x => x.IdCampanhaBrinde > 0))
            {
                foreach (var item in this.Itens.Where(x => x.IdCampanhaBrinde > 0))
                {
                    if (!this.CampanhasAtivadas.Any(x => x.IdCampanha == item.IdCampanhaBrinde))
                    {
                        this.CampanhasAtivadas.Add(new ConsultaCampanhaOpcional { IdCampanha = item.IdCampanhaBrinde });
                    }
                }
            }
        }

        /// <summary>
        /// CPF, código fidelidade ou cartão presente
        /// </summary>
        public string DocumentoFidelidade
        {
            get
            {
                return this._DocumentoFidelidade;
            }

            set
            {
                this._DocumentoFidelidade = value;
            }
        }

        public string CodigoLoja
        {
            get
            {
                return this._CodigoLoja;
            }

            set
            {
                this._CodigoLoja = value;
            }
        }

        /// <summary>
        /// Pode ser informado nulo quando a consulta pode ser enviada por outro terminal diferente do terminal real
        /// Campo usado para controlar a frequencia de realizacao das campanhas pelo cliente
        /// </summary>
        public string CodigoTerminal { get; set; }

        /// <summary>
        /// Lembrar de verificar no WebService se a data não possui hora zerada
        /// </summary>
        public DateTime DataHora
        {
            get
            {
                return this._DataHora;
            }

            set
            {
                this._DataHora = value;
            }
        }

        /// <summary>
        /// Pode ser informado zerado quando VerificaAtivacoes.Equals(false)
        /// </summary>
        public decimal QtdeTotal
        {
            get
            {
                return this._QtdeTotal;
            }

            set
            {
                this._QtdeTotal = value;
            }
        }

        /// <summary>
        /// Pode ser informado zerado quando VerificaAtivacoes.Equals(false)
        /// </summary>
        public decimal ValorBruto
        {
            get
            {
                return this._ValorBruto;
            }
            set
            {
                this._ValorBruto = value;
            }
        }

        /// <summary>
        /// Pode ser informado zerado quando VerificaAtivacoes.Equals(false)
        /// </summary>
        public decimal ValorDescontos
        {
            get
            {
                return this._ValorDescontos;
            }
            set
            {
                this._ValorDescontos = value;
            }
        }
        /// <summary>
        /// Pode ser informado zerado quando VerificaAtivacoes.Equals(false).
        /// Campo recomendado para informar o desconto em cupom fiscais de suspensão de venda.
        /// Após informar o desconto em um cupom fiscal, em caso de devolução EAN = 9500000000000, o campo ValorDescontosGalritec
        /// deve retornar esse desconto. O campo ValorDesconto é usado para a remarcação de preço e em devoluções.
        /// </summary>
        public decimal ValorDescontosGalritec { get;set; }

        /// <summary>
        /// Pode ser informado zerado quando VerificaAtivacoes.Equals(false)
        /// </summary>
        public decimal ValorAcrescimos
        {
            get
            {
                return this._ValorAcrescimos;
            }
            set
            {
                this._ValorAcrescimos = value;
            }
        }

        /// <summary>
        /// Pode ser informado zerado quando VerificaAtivacoes.Equals(false). <br />
        /// POSForceProductInPromotion Agora considera o valor do Frete do cabeçalho do cupom, não considera mais o valor do EAN 7897397392704.
        /// </summary>
        public decimal ValorLiquido
        {
            get
            {
                return this._ValorLiquido;
            }

            set
            {
                this._ValorLiquido = value;
            }
        }

        public decimal ValorFrete { get; set; }

        public decimal ValorAbaterCampanha { get; set; }

        /// <summary>
        /// Pode ser informado nulo sempre que ficar mais inteligível para o desenvolvedor/ISV
        /// Informar NSU ao trocar alguma campanha ao desconectar
        /// </summary>
        public string TransacaoAssociada
        {
            get
            {
                return this._TransacaoAssociada;
            }

            set
            {
                this._TransacaoAssociada = value;
            }
        }

        /// <summary>
        /// Pode ser informado nulo sempre que ficar mais inteligível para o desenvolvedor/ISV. <br />
        /// Permite automatizar o cadastro do cliente na hora que for consultar a campanha, ou seja, <br />
        /// Se o promocode for informado, ao consultar a campanha, o motor vai verificar se o promocode existe no cadastro do cliente, <br />
        /// caso contrário, cria o promocode no cadastro do cliente.
        /// </summary>
        public string Promocode
        {
            get
            {
                return this._Promocode;
            }

            set
            {
                this._Promocode = value;
            }
        }
        /// <summary>
        /// Informar como true em caso de troca/devolução/cancela. <br />
        /// Obs.: Informar como true em caso de pedido de devolução e TODOS os itens do cupom original TEM quantidade negativa. <br />
        /// Sempre recalcular o desconto nos itens ao trocar/cancelar, para saber se deve ou não manter o resgate da campanha associada
        /// </summary>
        public bool VerificaAtivacoes
        {
            get
            {
                return this._VerificaAtivacoes;
            }

            set
            {
                this._VerificaAtivacoes = value;
            }
        }

        /// <summary>
        /// Informar como true caso o seu cliente queira ativar uma campanha ao trocar um produto. <br />
        /// Na devolução existe dois cenários, seja para devolver dinheiro ou para devolver margem acumulada ao cliente. <br />
        /// Para a devolução da margem acumulada será usado uma campanha original como base para ativar uma nova campanha na devolução. <br />
        /// Isso é usado para quando está ativo a campanha de proporcional valor/produto e precisa ativar a campaha @2 com valor diferente após a devolução.
        /// </summary>
        public bool VerificaAtivacoesTroca { get;set; }

        /// <summary>
        /// Pode ser informado nulo sempre que ficar mais inteligível para o desenvolvedor/ISV
        /// </summary>
        public string CategoriaVenda { get; set; }

        /// <summary>
        /// Senha de autorização para ser usada em campanhas ativadas após a realização de resgate, resgate financeiro, ou gift card.
        /// </summary>
        public string SenhaAutorizacao { get; set; }

        /// <summary>
        /// Habilita o debug na consulta da campanha para poder identificar porque uma campanha não foi ativada
        /// </summary>
        public bool ValidaCampanha { get; set; }

        /// <summary>
        /// Necessario caso o ValidaCampanha == true
        /// </summary>
        public int? IdValidaCampanha { get; set; }

        /// <summary>
        /// Recalcula o precificado de produtos que venham com o campo campanha precificado null/zerado.
        /// Usado durante a reconsulta de campanhas não finalizadas ou offline quando ocorre mudança de preço do produto.
        /// </summary>
        public bool SomenteRemarcacao { get; set; }

        public int PontosResgate { get; set; }


        /// <summary>
        /// Caso exista desconto de TEF, o tempo(em minutos) calculado será multiplicado por este campo, sendo: TempoMinutos * TempoDesconto.
        /// </summary>
        public int TempoEspera { get; set; }

        /// <summary>
        /// Retorna o rateio da troca caso exista uma campanha de Rateio de Troca.
        /// </summary>
        public bool RateioTroca { get; set; }

        /// <summary>
        /// Quando uma operação ocorrer em ambiente OnDemand, devolver o token que foi gerado através do link de pagamento.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Significa que o valor do precificado no produto é igual ao valor líquido final da campanha, uma prática comum no varejo.
        /// </summary>
        public bool PrecoUnitarioItemIsliquid {
            get
            {
                try
                {
                    // Sums price times quantity over the sold items, leaving out zero quantities,
                    // gift items, redemption products and prices of 0.01 or less, and compares the
                    // total with ValorLiquido within 0.02. For example, 2 × 4.99 = 9.98 against
                    // 10.00 gives true.
                    return (this.Itens?.Where(it => it.Qtde != 0 &&
                                                    it.IdCampanhaBrinde == 0 &&
                                                    it.PrecoUnitario > (decimal)0.01 &&
                                                    !it.ProdutoResgate)
                                        .Sum(x => x.PrecoUnitario * x.Qtde) ?? 0)
                            .IsApproximatelyEqual(this.ValorLiquido, 0.02m);
                }
                catch (Exception)
                {
                    // Any exception, for example a null item or an overflow, gives false instead
                    // of failing the serialization getter.
                    return false;
                }
            }
        }

        public List<string> Promocodes { get; set; }
        public bool PossuiDevolucao { get; set; }
        public bool BloqueiaResgateCashBack { get; set; }
        public List<ConsultaCampanhaItem> Itens { get; set; }
        public List<ConsultaCampanhaItem> ItensDevolvidos { get; set; }
        public List<ConsultaCampanhaPagamento> Pagamentos { get; set; }
        public List<ConsultaCampanhaOpcional> CampanhasOpcionais { get; set; }
        public List<ConsultaCampanhaOpcional> CampanhasConflito { get; set; }
        public List<ConsultaCampanhaOpcional> CampanhasAtivadas { get; set; }

        /// <summary>
        /// True as soon as any item has a quantity below 1. That includes 0.5 kg and also zero or
        /// negative quantities such as returned items.
        /// </summary>
        public bool IsBulkGoods
        {
            get
            {
                var isBulkGoods = false;
                if (Itens == null)
                {
                    return isBulkGoods;
                }
                foreach (var item in Itens)
                {
                    if (item.Qtde < 1)
                    {
                        return true;
                    }
                }

                return isBulkGoods;
            }
        }

        /// <summary>
        /// Adds up the signed quantities, so negative returned quantities reduce the total. For
        /// example, 3 + (-1) = 2.
        /// </summary>
        public decimal ItensQtdeSum
        {
            get
            {
                if (this.Itens != null)
                    return this.Itens.Sum(x => x.Qtde);

                return 0;
            }
        }

        /// <summary>
        /// Calcular o desconto total nos itens. Obs.: Pode ser o resultado das propriedades  ValorDescontos + ValorDescontosGalritec.
        /// Não usado pelo client.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public decimal DescontoTotalNosItens
        {
            get
            {
                // Sum of the Desconto of each item, or 0 when Itens is null. It is not serialized.
                return this.Itens?.Sum(x => x.Desconto) ?? 0;
            }
        }
    }
}
