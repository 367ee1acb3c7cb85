/*
 * Lists activated campaigns with the inherited result fields, where Resultado and Mensagem are
 * second names for Result and Message.
 */
namespace Galritec.Model
{
    public class ExtratoCampanhaResult : GalritecApiResult
    {
        /// <summary>
        /// Starts with an empty list, Resultado true and Mensagem empty, so campaigns can be added
        /// at once and the inherited Result reads true before anything else is set.
        /// </summary>
        public ExtratoCampanhaResult()
        {
            CampanhasAtivadas = new System.Collections.Generic.List<ClienteCampanhaAtivada>();
            Resultado = true;
            Mensagem = "";
        }

        public bool Resultado {
            get { return Result; }
            set { Result = value; }
        }

        public string Mensagem {
            get { return Message; }
            set { Message = value; }
        }

        public System.Collections.Generic.List<ClienteCampanhaAtivada> CampanhasAtivadas { get; set; }
    }
}
