/*
 * Describes one sale line: seller, product codes, quantity, price, discount and net value,
 * e-commerce, service and gift flags, redemption data and an item number. Every property except
 * ItemNumber is a plain get/set with no checks; ItemNumber changes only through SetItemNumber.
 */
namespace Galritec.Model
{
    /// <summary>
    /// A single sale line. It inherits the result fields of GalritecApiResult even though it is
    /// used as request data.
    /// </summary>
    public class ProcessaOperacaoItem : GalritecApiResult
    {
        private string _CodigoVendedor;
        private string _Ncm;
        private string _CodigoProduto;
        private string _CodigoSku;
        /// <summary>
        /// Qtde, PrecoUnitario, Desconto and ValorLiquido are stored independently. Nothing here
        /// derives ValorLiquido, so 2 units at 10 with a discount of 3 give no 17 unless it is set.
        /// </summary>
        private decimal _Qtde;
        private decimal _PrecoUnitario;
        private decimal _Desconto;
        private decimal _ValorLiquido;
        private decimal _PontosResgate;
        
        public string Item { get; set; }

        public string CodigoVendedor
        {
            get { return _CodigoVendedor; }
            set { _CodigoVendedor = value; }
        }

        public string Ncm
        {
            get { return _Ncm; }
            set { _Ncm = value; }
        }

        public string CodigoProduto
        {
            get { return _CodigoProduto; }
            set { _CodigoProduto = value; }
        }

        public string CodigoSku
        {
            get { return _CodigoSku; }
            set { _CodigoSku = value; }
        }

        public string EanSku { get; set; }

        public decimal Qtde
        {
            get { return _Qtde; }
            set { _Qtde = value; }
        }

        public decimal PrecoUnitario
        {
            get { return _PrecoUnitario; }
            set { _PrecoUnitario = value; }
        }

        public decimal Desconto
        {
            get { return _Desconto; }
            set { _Desconto = value; }
        }

        public decimal ValorLiquido
        {
            get { return _ValorLiquido; }
            set { _ValorLiquido = value; }
        }

        public decimal ValorDescontoGalritec { get; set; }

        public bool ItemEcommerce { get; set; }

        public bool ItemServico { get; set; }

        public bool ItemPresente { get; set; }

        public decimal QtdeEcommerce { get; set; }

        public decimal QtdeServico { get; set; }

        public decimal PercentualRepresentacao { get; set; }

        public decimal ValorEfetivo { get; set; }

        public bool ProdutoResgate { get; set; }

        /// <summary>
        /// Nullable, so a line with no redemption id reads null rather than 0.
        /// </summary>
        public int? ResgateId { get; set; }

        public decimal PontosResgate
        {
            get { return _PontosResgate; }
            set { _PontosResgate = value; }
        }

        /// <summary>
        /// The setter is private, so outside code must go through SetItemNumber.
        /// </summary>
        public short ItemNumber { get; private set; }
        public void SetItemNumber(long itemNumber)
        {
            // In the default unchecked context, casting long to short keeps only the low 16 bits:
            // 5 stays 5, but 32768 becomes -32768 and 65536 becomes 0.
            ItemNumber = (short)itemNumber;
        }

        public string CodigoReferencia { get; set; }

    }
}
