/*
 * Full customer record returned by a detail query: identity and document fields, personal data,
 * and child lists of phones, addresses, networks, Finalidades and custom fields, each typed by its
 * own detail result class.
 */
using System;

namespace Galritec.Model
{
    public class ClienteDetailResult
    {
        /// <summary>
        /// Excluido and Anonimizado are already false from their initializers, so these assignments
        /// change nothing. Both stay nullable, so a caller can still set null.
        /// </summary>
        public ClienteDetailResult()
        {
            Excluido = false;
            Anonimizado = false;
        }
        public int Id { get; set; }
        public int CustomerInfoId { get; set; }
        public string Documento { get; set; }
        public bool? Excluido { get; set; } = false;
        public bool? Anonimizado { get; set; } = false;
        public string Nome { get; set; }
        public string Documento2 { get; set; }
        public string NumeroFidelidade { get; set; }
        public DateTime DataNascimento { get; set; }
        public string Categoria { get; set; }
        public byte EstadoCivil { get; set; }
        public byte Sexo { get; set; }
        public string Profissao { get; set; }
        /// <summary>
        /// Each list starts empty, so a customer with no phones, addresses, networks, Finalidades
        /// or custom fields enumerates as empty unless null is assigned.
        /// </summary>
        public System.Collections.Generic.List<ClienteTelefoneDetailResult> Telefones { get; set; } = new System.Collections.Generic.List<ClienteTelefoneDetailResult>();
        public System.Collections.Generic.List<ClienteEnderecoDetailResult> Enderecos { get; set; } = new System.Collections.Generic.List<ClienteEnderecoDetailResult>();
        public System.Collections.Generic.List<ClienteRedeDetailResult> Redes { get; set; } = new System.Collections.Generic.List<ClienteRedeDetailResult>();
        public System.Collections.Generic.List<ClienteFinalidadeDetailResult> Finalidades { get; set; } = new System.Collections.Generic.List<ClienteFinalidadeDetailResult>();
        public System.Collections.Generic.List<ClienteCamposCustomizadosResult> CamposCustomizados { get; set; } = new System.Collections.Generic.List<ClienteCamposCustomizadosResult>();

    }
}
