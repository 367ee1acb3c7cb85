/*
 * Describes one payment in a campaign query: a type code, card BIN, due date, amount and number of
 * installments, each a plain property over a private field.
 */
using System;

namespace Galritec.Model
{
    /// <summary>
    /// Unlike the result classes, it does not derive from GalritecApiResult.
    /// </summary>
    public class ConsultaCampanhaPagamento
    {
        private byte _Tipo;
        private string _BinCartao;
        /// <summary>
        /// Not nullable, so an unset due date reads as DateTime.MinValue.
        /// </summary>
        private DateTime _Vencimento;
        private decimal _Valor;
        /// <summary>
        /// Reads 0 when not set, and no minimum of 1 is enforced.
        /// </summary>
        private int _QtdeParcelas;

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

        public DateTime Vencimento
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

        public decimal Valor
        {
            get
            {
                return this._Valor;
            }

            set
            {
                this._Valor = value;
            }
        }

        public int QtdeParcelas
        {
            get
            {
                return this._QtdeParcelas;
            }

            set
            {
                this._QtdeParcelas = value;
            }
        }
    }
}
