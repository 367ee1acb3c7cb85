/*
 * Holds one payment rule of a campaign: a type code, a card BIN string, a minimum value and a
 * minimum percentage. Each property only reads and writes its own private backing field, with no
 * checks, so zero and null are kept as given.
 */
namespace Galritec.Model
{
    public class CampanhaRegraPagamento : GalritecApiResult
    {
        byte _Tipo;
        string _BinCartao;
        decimal _ValorMinimo;
        decimal _PercentualMinimo;

        /// <summary>
        /// A byte, so codes range from 0 to 255.
        /// </summary>
        public byte Tipo
        {
            get
            {
                return this._Tipo;
            }

            set
            {
                this._Tipo = value;
            }
        }

        public string BinCartao
        {
            get
            {
                return this._BinCartao;
            }

            set
            {
                this._BinCartao = value;
            }
        }

        public decimal ValorMinimo
        {
            get
            {
                return this._ValorMinimo;
            }

            set
            {
                this._ValorMinimo = value;
            }
        }

        public decimal PercentualMinimo
        {
            get
            {
                return this._PercentualMinimo;
            }

            set
            {
                this._PercentualMinimo = value;
            }
        }
    }
}
