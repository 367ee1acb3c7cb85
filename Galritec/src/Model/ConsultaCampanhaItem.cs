using System.Collections.Generic;

namespace Galritec.Model
{
    /// <summary>
    /// One sale line sent for the campaign check. Quantity and price are decimal, and
    /// MotivoDesconto is not initialized, so it can be null.
    /// </summary>
    public class ConsultaCampanhaItem
    {
        public string Item { get; set; }
        public string CodigoVendedor { get; set; }
        public string Ncm { get; set; }
        public string CodigoProduto { get; set; }
        public string CodigoSku { get; set; }
        public string EanSku { get; set; }

        public decimal Qtde { get; set; }
        public decimal PrecoUnitario { get; set; }
        public decimal Desconto { get; set; }
        /// <summary>
        /// Retornado apenas se o cupom foi consultado com o parâmetro VerificaAtivacoes igual a = true.
        /// </summary>
        public decimal ValorLiquido { get; set; }

        public decimal ValorDescontoGalritec { get; set; }
        /// <summary>
        /// Campo preenchido pelo motor de campanha
        /// </summary>
        public decimal ValorRateioTroca { get; set; }

        public int? ProductId { get; set; }

        public int? Category1Id { get; set; }
        public int? Category2Id { get; set; }
        public int? Category3Id { get; set; }
        public int? Category4Id { get; set; }
        public int? Category5Id { get; set; }
        public bool ItemEcommerce { get; set; }

        /// <summary>
        /// A value above 0 marks the line as a gift from that campaign. LoadQueryCampaign adds that
        /// campaign to CampanhasAtivadas, and PrecoUnitarioItemIsliquid leaves the line out of its
        /// total.
        /// </summary>
        public int IdCampanhaBrinde { get; set; }

        /// <summary>
        /// Redemption products are left out of the PrecoUnitarioItemIsliquid comparison.
        /// </summary>
        public bool ProdutoResgate { get; set; }

        public decimal PontosResgate { get; set; }

        /// <summary>
        /// Usado durante a ativação do cashback, para garantir que o ativado foi realizado no item correto.
        /// </summary>
        public string CodigoReferencia { get; set; }

        /// <summary>
        /// Pode ser informado nulo sempre que ficar mais inteligível para o desenvolvedor/ISV. <br />
        /// Permite automatizar o cadastro do cliente na hora que for consultar a campanha, ou seja, <br />
        /// Se o promocode for informado, ao consultar a campanha, o motor vai verificar se o promocode existe no cadastro do cliente, <br />
        /// caso contrário, cria o promocode no cadastro do cliente.
        /// </summary>
        public string Promocode { get; set; }

        public List<int> MotivoDesconto { get; set; }
    }
}
