/*
 * Holds one loyalty transaction line: time, store, sale number, points and values credited and
 * debited, a byte type, a validity window, an expired flag and a category. It derives from
 * GalritecApiResult, so each entry in ExtratoFidelidadeResult.Transacoes also carries the
 * inherited result fields.
 */
namespace Galritec.Model
{
    public class TransacaoFidelidade : GalritecApiResult
    {
        private System.DateTime _DataHora;

        private string _Loja;

        private string _NumeroVenda;

        private string _Nsu;

        /// <summary>
        /// Points and amounts are kept as separate credited and debited pairs, and nothing here
        /// converts one into the other.
        /// </summary>
        private decimal _PontosCreditados;

        private decimal _PontosDebitados;

        /// <summary>
        /// A raw byte, so any value from 0 to 255 is kept as given.
        /// </summary>
        private byte _TipoTransacao;

        /// <summary>
        /// Both validity bounds are non-nullable and read DateTime.MinValue when not set.
        /// </summary>
        private System.DateTime _InicioVigencia;

        private System.DateTime _FimVigencia;

        /// <summary>
        /// Stored rather than derived, so it need not agree with FimVigencia and the current date.
        /// </summary>
        private bool _Expirada;

        private string _Categoria;

        private decimal _ValorCreditado;

        private decimal _ValorDebitado;

        private decimal _ValorPago;

        public System.DateTime DataHora
        {
            get { return _DataHora; }
            set { _DataHora = value; }
        }

        public string Loja
        {
            get { return _Loja; }
            set { _Loja = value; }
        }

        public string NumeroVenda
        {
            get { return _NumeroVenda; }
            set { _NumeroVenda = value; }
        }

        public string Nsu
        {
            get { return _Nsu; }
            set { _Nsu = value; }
        }

        public decimal PontosCreditados
        {
            get { return _PontosCreditados; }
            set { _PontosCreditados = value; }
        }

        public decimal PontosDebitados
        {
            get { return _PontosDebitados; }
            set { _PontosDebitados = value; }
        }

        public byte TipoTransacao
        {
            get { return _TipoTransacao; }
            set { _TipoTransacao = value; }
        }

        public System.DateTime InicioVigencia
        {
            get { return _InicioVigencia; }
            set { _InicioVigencia = value; }
        }

        public System.DateTime FimVigencia
        {
            get { return _FimVigencia; }
            set { _FimVigencia = value; }
        }

        public bool Expirada
        {
            get { return _Expirada; }
            set { _Expirada = value; }
        }

        public string Categoria
        {
            get { return _Categoria; }
            set { _Categoria = value; }
        }

        public decimal ValorCreditado
        {
            get { return _ValorCreditado; }
            set { _ValorCreditado = value; }
        }

        public decimal ValorDebitado
        {
            get { return _ValorDebitado; }
            set { _ValorDebitado = value; }
        }

        public decimal ValorPago
        {
            get { return _ValorPago; }
            set { _ValorPago = value; }
        }

        /// <summary>
        /// DescontoCampanha and Reason are auto-properties beside the field-backed members; Reason
        /// is null until set.
        /// </summary>
        public decimal DescontoCampanha { get; set; }

        public string Reason { get; set; }
    }
}
