/*
 * Describes one payment of a sale: a short sequence number, a code, a byte type, BinCartao, a due
 * date, an amount and a voucher id. Vencimento is a non-nullable DateTime, so a payment without a
 * due date reads DateTime.MinValue, and IdVoucher reads 0 when no voucher is given.
 */
namespace Galritec.Model
{
    public class ProcessaOperacaoPagamento : GalritecApiResult
    {
        private short _NumeroPagamento;

        private byte _Tipo;

        private string _BinCartao;

        private System.DateTime _Vencimento;

        private decimal _Valor;

        public short NumeroPagamento
        {
            get { return _NumeroPagamento; }
            set { _NumeroPagamento = value; }
        }

        public string Codigo { get; set; }

        public byte Tipo
        {
            get { return _Tipo; }
            set { _Tipo = value; }
        }

        public string BinCartao
        {
            get { return _BinCartao; }
            set { _BinCartao = value; }
        }

        public System.DateTime Vencimento
        {
            get { return _Vencimento; }
            set { _Vencimento = value; }
        }

        public decimal Valor
        {
            get { return _Valor; }
            set { _Valor = value; }
        }

        public int IdVoucher { get; set; }
    }
}
