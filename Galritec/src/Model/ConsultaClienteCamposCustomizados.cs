/*
 * Holds one custom field, product and value triple returned by a customer query.
 */
namespace Galritec.Model
{
    public class ConsultaClienteCamposCustomizados
    {

        public string Campo { get; set; }

        public string Produto { get; set; }

        public string Valor { get; set; }

    }
}
