/*
 * Product record with Codigo, Descricao, Ncm and a sequence of CodigoBarras strings. Preco and
 * Estoque are nullable decimals, so an unset value stays null rather than becoming zero.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class CadastraProduto : GalritecApiResult
    {
        string _Codigo;
        string _Descricao;
        decimal? _Preco;
        decimal? _Estoque;
        string _Ncm;
        /// <summary>
        /// The sequence is stored by reference and not copied, so later changes to the source
        /// collection show through this property.
        /// </summary>
        IEnumerable<string> _CodigoBarras;

        public string Codigo { get => _Codigo; set => _Codigo = value; }
        public string Descricao { get => _Descricao; set => _Descricao = value; }
        public decimal? Preco { get => _Preco; set => _Preco = value; }
        public decimal? Estoque { get => _Estoque; set => _Estoque = value; }
        public string Ncm { get => _Ncm; set => _Ncm = value; }
        public IEnumerable<string> CodigoBarras { get => _CodigoBarras; set => _CodigoBarras = value; }


    }
}
