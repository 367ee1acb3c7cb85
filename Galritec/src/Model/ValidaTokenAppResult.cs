/*
 * Adds Resultado and Mensagem as second names for the inherited Result and Message, so writing
 * either name changes the same underlying value.
 */
namespace Galritec.Model
{
    public class ValidaTokenAppResult : GalritecApiResult
    {
        
        public bool Resultado
        {
            get { return Result; }
            set { Result = value; }
        }

        public string Mensagem
        {
            get { return Message; }
            set { Message = value; }
        }
    }
}
