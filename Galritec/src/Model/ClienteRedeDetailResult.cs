/*
 * One customer network entry: the byte TipoRede, the address text and whether communication is
 * accepted.
 */
namespace Galritec.Model
{
    public class ClienteRedeDetailResult
    {
        public int Id { get; set; }
        public byte TipoRede { get; set; }
        public string Endereco { get; set; }
        public bool AceitaComunicacao { get; set; }
    }
}
