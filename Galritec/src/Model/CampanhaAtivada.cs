/*
 * Carries one campaign as a result object derived from GalritecApiResult. It holds plain settings,
 * monetary values, flags and four detail lists, plus one total computed on read. The constructor
 * gives every list an empty instance, so a new object can be filled with Add calls straight away.
 * Properties marked JsonIgnore are skipped by Newtonsoft.Json in both directions, so they exist
 * only on the object in memory.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class CampanhaAtivada : GalritecApiResult
    {
        public CampanhaAtivada()
        {
            // Every collection starts empty rather than null, but assigning null through a setter
            // afterwards removes that guarantee.
            this.BeneficiosProduto = new List<CampanhaBeneficioProduto>();
            this.RegrasPagamento = new List<CampanhaRegraPagamento>();
            this.Itens = new List<CampanhaDescontoItem>();
            this.Devolucoes = new List<CampanhaDescontoItem>();
            this.PromocodesAtivados = new List<string>();
            this.AssociationIds = new List<int>();
        }

        public int Id { get; set; }
        public Nullable<int> TenantId { get; set; }
        public int QtdeAtivacoes { get; set; }
        public string NomeCampanha { get; set; }
        public string DescricaoCampanha { get; set; }
        public string DescricaoComercial { get; set; }
        public string CategoriaCampanha { get; set; }
        /// <summary>
        /// Stored as a byte, so the order value is limited to 0 through 255.
        /// </summary>
        public byte OrdemCampanha { get; set; }
        public string Foto { get; set; }
        public string Recibo { get; set; }
        public bool AplicarDescontoNaVenda { get; set; }
        public decimal ValorDescontoSubtotal { get; set; }
        public decimal PontosFidelidadeAdicionar { get; set; }
        public string NomeCampanhaDestino { get; set; }
        public decimal PercentualDescontoDestino { get; set; }
        public decimal ValorDescontoDestino { get; set; }
        public DateTime? Vencimento { get; set; }
        public bool Promocode { get; set; }
        public bool Exclusiva { get; set; }
        public bool Restrita { get; set; }
        public bool InibeResgate { get; set; }
        public bool SolicitaTokenApp { get; set; }
        public byte ConflictBehavior { get; set; }
        public int IdConflito { get; set; }
        public string PromocodeAtivado { get; set; }
        public List<string> PromocodesAtivados { get; set; }
        public string BenefitPromocode { get; set; }
        public int QuantidadeBrindes { get; set; }
        public decimal QuantidadeBrindesGranel { get; set; }
        public bool CampanhaGranel { get; set; }
        /// <summary>
        /// Recomputed on each read as subtotal discount plus destination discount, so 10.00 + 2.50
        /// gives 12.50. PercentualDescontoDestino is not added, and with no setter the value cannot
        /// be set from outside.
        /// </summary>
        public decimal ValorDescontoCompleto { get { return this.ValorDescontoSubtotal + this.ValorDescontoDestino; } }
        public bool DescontoNosItens { get; set; }
        public bool Cashback { get; set; }
        public bool OmniChannel { get; set; }
        public Nullable<bool> RemarcacaoPreco { get; set; }

        // Apenas para utilização internamente no cliente
        [Newtonsoft.Json.JsonIgnore]
        public bool ActivationOnly { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public bool InsertProductsCart { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public bool IsAssociatedCampaign { get; set; }
        /// <summary>
        /// JsonIgnore skips this list, so deserialization leaves the empty list made by the
        /// constructor and the list is never sent out.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public List<int> AssociationIds { get; set; }
        /// <summary>
        /// NumeroAtivacao possui apenas o maior numero de ativaçao da campanha.
        /// Não é possível que uma campanha ativasse duas vezes, portanto na consulta de ativaçoes
        /// de campanha é feito um query com maior numero ativacao que possui a campanha e ele é atribuido aqui.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int NumeroAtivacao { get; set; }

        public List<CampanhaBeneficioProduto> BeneficiosProduto { get; set; }
        public List<CampanhaRegraPagamento> RegrasPagamento { get; set; }
        /// <summary>
        /// Itens and Devolucoes hold the same CampanhaDescontoItem type, so only the list an entry
        /// is placed in tells them apart.
        /// </summary>
        public List<CampanhaDescontoItem> Itens { get; set; }
        public List<CampanhaDescontoItem> Devolucoes { get; set; }
        public bool ForcaValorPrecificado { get; set; }
    }
}
