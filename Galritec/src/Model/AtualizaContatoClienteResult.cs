/*
 * GalritecApiResult extended with the integer Id returned for a customer contact update.
 */
namespace Galritec.Model
{
    public class AtualizaContatoClienteResult : GalritecApiResult
    {
        public int Id { get; set; }
    }
}
