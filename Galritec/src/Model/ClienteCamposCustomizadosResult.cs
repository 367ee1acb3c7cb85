/*
 * One custom customer field, with field name, product and value held as strings.
 */
namespace Galritec.Model
{
    public class ClienteCamposCustomizadosResult
    {
        public int Id { get; set; }
        public string Campo { get; set; }
        public string Produto { get; set; }
        public string Valor { get; set; }
    }
}
