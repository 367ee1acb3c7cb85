/*
 * Carries one customer record as a GalritecApiResult: document and identity strings, personal
 * data, several flags, a Pin, and child collections of phones, addresses, networks and custom
 * fields. Every member is a plain auto-property with no validation, so callers fill and read it
 * directly.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class CadastraCliente : GalritecApiResult
    {
        public int Id { get; set; }

        public string CodigoLoja { get; set; }

        public string Documento { get; set; }

        public string NumeroFidelidade { get; set; }

        public string Categoria { get; set; }

        public string CategoriaCliente { get; set; }

        public string Nome { get; set; }

        public string Documento2 { get; set; }

        /// <summary>
        /// Nullable, so a record with no birth date holds null instead of DateTime.MinValue.
        /// </summary>
        public DateTime? DataNascimento { get; set; }

        public byte Sexo { get; set; }

        public byte EstadoCivil { get; set; }

        public string Profissao { get; set; }

        public bool Fidelizado { get; set; }

        public string Detail1 { get; set; }

        public string Detail2 { get; set; }

        public bool AtualizacaoCampanha { get; set; }

        public bool SaveByCustomer { get; set; }

        public bool AnonimizacaoNome { get; set; }

        /// <summary>
        /// The four collections have no initializer and stay null until assigned, so readers must
        /// check for null before enumerating them.
        /// </summary>
        public IEnumerable<ClienteTelefone> Telefones { get; set; }

        public IEnumerable<ClienteEndereco> Enderecos { get; set; }

        public IEnumerable<ClienteRede> Redes { get; set; }

        public IEnumerable<ClienteCamposCustomizados> CamposCustomizados { get; set; }

        public string Pin { get; set; }

    }
}
