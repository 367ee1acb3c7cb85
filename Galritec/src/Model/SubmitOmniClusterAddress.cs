namespace Galritec.Model
{

    /// <summary>
    /// Estrutura de Endereço
    /// </summary>
    public class SubmitOmniClusterAddress
    {

        /// <summary>
        /// Tipo do Endereço
        /// </summary>
        public string AddressType { get; set; }

        /// <summary>
        /// Nome do Endereço
        /// </summary>
        public string AddressName { get; set; }

        /// <summary>
        /// Nome do Destinatario
        /// </summary>
        public string ReceiverName { get; set; }

        /// <summary>
        /// Cep do Endereço
        /// </summary>
        public string ZipCode { get; set; }

        /// <summary>
        /// Endereço
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Número do Endereço
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Informações Adicionais do Endereço
        /// </summary>
        public string AdditionalInfo { get; set; }

        /// <summary>
        /// Endeço 2 (reservado)
        /// </summary>
        public string Address2 { get; set; }

        /// <summary>
        /// Cidade
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Estado
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// País
        /// </summary>
        public string Country { get; set; }
    }
}
