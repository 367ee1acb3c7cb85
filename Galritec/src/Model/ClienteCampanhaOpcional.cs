/*
 * Describes a campaign offered to a customer as optional, with its terms as flags and discount
 * values and the product rules it involves. The first six values sit in private backing fields
 * behind plain properties, and the rest are auto-properties. None of them validate input.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class ClienteCampanhaOpcional : GalritecApiResult
    {
        private int _IdCampanha;
        private string _Nome;
        private string _Descricao;
        /// <summary>
        /// Nullable, so a campaign can have no due date.
        /// </summary>
        private DateTime? _Vencimento;
        private bool _Promocode;
        private bool _Exclusiva;

        public int IdCampanha
        {
            get
            {
                return this._IdCampanha;
            }

            set
            {
                this._IdCampanha = value;
            }
        }

        public string Nome
        {
            get
            {
                return this._Nome;
            }

            set
            {
                this._Nome = value;
            }
        }

        public string Descricao
        {
            get
            {
                return this._Descricao;
            }

            set
            {
                this._Descricao = value;
            }
        }

        public DateTime? Vencimento
        {
            get
            {
                return this._Vencimento;
            }

            set
            {
                this._Vencimento = value;
            }
        }

        /// <summary>
        /// Exige que o cliente informe o código promocional no painel de pagamento para receber o benefício da campanha
        /// </summary>
        public bool Promocode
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
        /// Impede acumular com qualquer outra campanha - inclusive a campanha de frequencia
        /// </summary>
        public bool Exclusiva
        {
            get
            {
                return this._Exclusiva;
            }

            set
            {
                this._Exclusiva = value;
            }
        }
        /// <summary>
        /// Inibe resgate de pontos se a campanha exclusiva for aplicada
        /// </summary>
        public bool Restrita { get; set; }

        /// <summary>
        /// The amount and the percentage are stored separately, and nothing here relates one to the
        /// other.
        /// </summary>
        public decimal ValorDesconto { get; set; }

        public decimal PercentualDesconto { get; set; }

        public bool InibeResgate { get; set; }
        
        public bool SolicitaTokenApp { get; set; }
        
        public bool ForcaPrecificacao { get; set; }

        /// <summary>
        /// No constructor sets this, so it is null until assigned.
        /// </summary>
        public IList<ProdutosRegra> ProdutosRegra { get; set; }
    }

    /// <summary>
    /// Groups a product code and a quantity with a list of further product codes. It does not
    /// derive from GalritecApiResult.
    /// </summary>
    public class ProdutosRegra
    {
        public string CodigoProduto { get; set; }
        /// <summary>
        /// An int, so only whole quantities fit.
        /// </summary>
        public int Qtde { get; set; }
        public List<string> ListaProdutos { get; set; }
        /// <summary>
        /// ListaProdutos starts empty, so codes can be added at once.
        /// </summary>
        public ProdutosRegra()
        {
            ListaProdutos = new List<string>();
        }
    }
}
