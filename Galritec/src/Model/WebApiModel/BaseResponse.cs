/*
 * Base reply with a Resultado flag and Mensagem text that CountryStateResponse extends.
 */
namespace Galritec.Model.WebApiModel
{
    public class BaseResponse
    {
        public bool Resultado { get; set; }
        public string Mensagem { get; set; }
    }
}
