/*
 * Describes one sale operation: store and terminal codes, fiscal numbering, totals, loyalty points
 * and values, flags, and three lists of sold items, returned items and payments. The constructor
 * creates the lists. The getters of CodigoTerminal and SerieFiscal turn null or blank text into an
 * empty string. Every other member is a plain get/set with no checks.
 */
namespace Galritec.Model
{
    public class ProcessaOperacao : GalritecApiResult
    {
        private string _DocumentoFidelidade;
        private string _CodigoLoja;
        private string _CodigoTerminal;
        private string _serieFiscal;
        private byte _TipoVenda;
        private string _CategoriaVenda;
        private decimal _QtdeTotal;
        private decimal _ValorBruto;
        private decimal _ValorDescontos;
        private decimal _ValorAcrescimos;
        private decimal _ValorLiquido;
        private int _NumeroFiscal;
        private string _NumeroOperacao;
        private string _TransacaoAssociada;
        private string _SenhaAutorizacao;
        private string _ProtocoloOffline;
        private bool _TokenIn2Char;
        private System.Nullable<SourceApplicationEnum> _SourceApplication;

        /// <summary>
        /// Creating all three lists up front lets callers add items and payments right away; the
        /// setters stay public, so a caller can still replace a list with null.
        /// </summary>
        public ProcessaOperacao()
        {
            Itens = new System.Collections.Generic.List<ProcessaOperacaoItem>();
            Pagamentos = new System.Collections.Generic.List<ProcessaOperacaoPagamento>();
            ItensDevolvidos = new System.Collections.Generic.List<ProcessaOperacaoItem>();
        }

        public string DocumentoFidelidade
        {
            get { return _DocumentoFidelidade; }
            set { _DocumentoFidelidade = value; }
        }

        public string CodigoLoja
        {
            get { return _CodigoLoja; }
            set { _CodigoLoja = value; }
        }

        public string CodigoTerminal
        {
            get {
                // Normalizes on read and writes the result back. Null or "   " become "" and stay
                // "" in the field, while "T1" or " T1 " are returned unchanged, so this getter
                // never returns null.
                _CodigoTerminal = string.IsNullOrWhiteSpace(_CodigoTerminal) ? string.Empty : _CodigoTerminal;
                return _CodigoTerminal; }
            set { _CodigoTerminal = value; }
        }

        public string SerieFiscal
        {
            get {
                // Same rule as CodigoTerminal: a null or whitespace-only series reads as
                // string.Empty from then on.
                _serieFiscal = string.IsNullOrWhiteSpace(_serieFiscal) ? string.Empty : _serieFiscal;
                return _serieFiscal; }
            set { _serieFiscal = value; }
        }

        /// <summary>
        /// DataHora is non-nullable and reads DateTime.MinValue until set, while DataVenda is
        /// nullable and may be left out.
        /// </summary>
        public System.DateTime DataHora { get; set; }

        public System.Nullable<System.DateTime> DataVenda { get; set; }

        public byte TipoVenda
        {
            get { return _TipoVenda; }
            set { _TipoVenda = value; }
        }

        public string CategoriaVenda
        {
            get { return _CategoriaVenda; }
            set { _CategoriaVenda = value; }
        }

        public decimal QtdeTotal
        {
            get { return _QtdeTotal; }
            set { _QtdeTotal = value; }
        }

        /// <summary>
        /// The four amounts are stored independently, and nothing here checks that ValorLiquido
        /// equals ValorBruto minus ValorDescontos plus ValorAcrescimos, so 100, 10 and 5 give no
        /// net amount of 95 unless the caller sets it.
        /// </summary>
        public decimal ValorBruto
        {
            get { return _ValorBruto; }
            set { _ValorBruto = value; }
        }

        public decimal ValorDescontos
        {
            get { return _ValorDescontos; }
            set { _ValorDescontos = value; }
        }

        /// <summary>
        /// Kept apart from ValorDescontos; both default to 0.
        /// </summary>
        public decimal ValorDescontosGalritec { get; set; }

        public decimal ValorAcrescimos
        {
            get { return _ValorAcrescimos; }
            set { _ValorAcrescimos = value; }
        }

        public decimal ValorLiquido
        {
            get { return _ValorLiquido; }
            set { _ValorLiquido = value; }
        }

        public decimal ValorAbaterCampanha { get; set; }

        public decimal PontosCreditoFidelidade { get; set; }

        public decimal ValorCreditoFidelidade { get; set; }

        public decimal ValorFrete { get; set; }

        public decimal PontosResgateFidelidade { get; set; }

        public decimal ValorResgateFidelidade { get; set; }

        public bool BloquearPontuacao { get; set; }

        /// <summary>
        /// NumeroFiscal is an int, whereas NumeroOperacao and TransacaoAssociada below are strings.
        /// </summary>
        public int NumeroFiscal
        {
            get { return _NumeroFiscal; }
            set { _NumeroFiscal = value; }
        }

        public string NumeroOperacao
        {
            get { return _NumeroOperacao; }
            set { _NumeroOperacao = value; }
        }

        public string TransacaoAssociada
        {
            get { return _TransacaoAssociada; }
            set { _TransacaoAssociada = value; }
        }

        public string SenhaAutorizacao
        {
            get { return _SenhaAutorizacao; }
            set { _SenhaAutorizacao = value; }
        }

        public string ProtocoloOffline
        {
            get { return _ProtocoloOffline; }
            set { _ProtocoloOffline = value; }
        }

        public bool TokenIn2Char
        {
            get { return _TokenIn2Char; }
            set { _TokenIn2Char = value; }
        }

        /// <summary>
        /// Nullable, so a missing source application stays null instead of falling back to the
        /// enum's zero value.
        /// </summary>
        public System.Nullable<SourceApplicationEnum> SourceApplication
        {
            get { return _SourceApplication; }
            set { _SourceApplication = value; }
        }

        public bool ConsiderarTransacoesPendentesFidelidade { get; set; }

        public string NumeroOperacaoDevolucao { get; set; }

        /// <summary>
        /// Both are nullable bools, which gives three states: true, false and not given.
        /// </summary>
        public System.Nullable<bool> Upsell { get; set; }

        public System.Nullable<bool> SomenteTroca { get; set; }

        public System.Collections.Generic.List<ProcessaOperacaoItem> Itens { get; set; }

        /// <summary>
        /// Returned items use the same ProcessaOperacaoItem type as sold items.
        /// </summary>
        public System.Collections.Generic.List<ProcessaOperacaoItem> ItensDevolvidos { get; set; }

        public System.Collections.Generic.List<ProcessaOperacaoPagamento> Pagamentos { get; set; }

        public string CodigosOperacaoAuxiliar { get; set; }
    }
}
