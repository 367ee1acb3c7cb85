/*
 * One customer phone, held as a byte TipoTelefone and the text fields Ddi, Ddd, Telefone and
 * Ramal.
 */
namespace Galritec.Model
{
    public class ClienteTelefoneDetailResult
    {
        public int Id { get; set; }
        public byte TipoTelefone { get; set; }
        public string Ddi { get; set; }
        public string Ddd { get; set; }
        public string Telefone { get; set; }
        public string Ramal { get; set; }
    }
}
