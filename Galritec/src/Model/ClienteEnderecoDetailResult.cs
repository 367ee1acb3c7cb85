/*
 * One customer address, held both as a single Endereco string and as separate parts such as Cep,
 * Numero, Cidade, Uf and Pais. The class sets no relation between the two forms.
 */
namespace Galritec.Model
{
    public class ClienteEnderecoDetailResult
    {
        public int Id { get; set; }
        public string Endereco { get; set; }
        public string Cep { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string Uf { get; set; }
        public string Pais { get; set; }
    }
}
