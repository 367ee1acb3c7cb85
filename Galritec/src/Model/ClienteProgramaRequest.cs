/*
 * Gathers the personal, contact, address and program data for putting a customer into a loyalty
 * program, as a flat object of settable properties with no logic.
 */
namespace Galritec.Model
{
    using System;

    public class ClienteProgramaRequest
    {
        public string NomeCompleto { get; set; }
        public string Cpf { get; set; }
        public string Rg { get; set; }
        public string Email { get; set; }
        public string DddTelefone { get; set; }
        public string Telefone { get; set; }
        public string DddCelular { get; set; }
        public string Celular { get; set; }
        public string Endereço { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string Cep { get; set; }
        public string Cidade { get; set; }
        public string Estado { get; set; }
        /// <summary>
        /// DataNascimento is non-nullable, so when it is never set it reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime DataNascimento { get; set; }
        public GenderEnum Sexo { get; set; }
        public Boolean AllowEmail { get; set; }
        public String PrimeiraCaracteristica { get; set; }
        public String SegundaCaracteristica { get; set; }
        public Int32 IdPrograma { get; set; }
        /// <summary>
        /// OptInDate and OptOutDate are nullable, so null marks a date that was not supplied.
        /// </summary>
        public DateTime? OptInDate { get; set; }
        public DateTime? OptOutDate { get; set; }
    }
}
