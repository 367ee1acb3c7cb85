namespace Galritec.Model
{
    /// <summary>
    /// Address sent to the online store. All fields are plain text, with no format checks here.
    /// </summary>
    public class SubmitEcommerceAddress
    {
        /// <summary>
        /// [Apenas Leitura]
        /// 
        /// residential - Endereço Residencial
        /// 
        /// comercial - Endereço Comecial
        /// 
        /// other – Outros tipos de Endereço (Ex.: Parentes; Cobrança; Entrega; Primo; Amigo, etc ..)
        /// </summary>
        public string AddressType { get; set; }
        /// <summary>
        /// Tipo ou Apelido do endereço
        /// </summary>
        public string AddressName { get; set; }
        /// <summary>
        /// Nome do colaborador que cadastrou esse endereço ou o nome da pessoa para qual o endereço esta relacioando
        /// </summary>
        public string ReceiverName { get; set; }
        /// <summary>
        /// CEP
        /// </summary>
        public string ZipCode { get; set; }
        /// <summary>
        /// Endereço
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// Número
        /// </summary>
        public string Number { get; set; }
        /// <summary>
        /// Complemento
        /// </summary>
        public string AdditionalInfo { get; set; }
        /// <summary>
        /// Logradouro
        /// </summary>
        public string Address2 { get; set; }
        /// <summary>
        /// Cidade
        /// </summary>
        public string City { get; set; }
        /// <summary>
        /// UF
        /// </summary>
        public string State { get; set; }
        /// <summary>
        /// Código do País (Ex.: BRA; AUS; PRT)
        /// </summary>
        public string Country { get; set; }
    }
}
