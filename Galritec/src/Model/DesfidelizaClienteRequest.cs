namespace Galritec.Model
{
    /// <summary>
    /// Request to remove a customer from the loyalty program, recording where the request came
    /// from.
    /// </summary>
    public class DesfidelizaClienteRequest
    {
        /// <summary>
        /// Documento do cliente
        /// </summary>
        public string Documento { get; set; }

        /// <summary>
        /// Informações da fonte que realizou o processo de desfidelização
        /// </summary>
        public SourceInformation SourceInformation { get; set; }

    }
}
