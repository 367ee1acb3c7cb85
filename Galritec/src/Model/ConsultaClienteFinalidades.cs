/*
 * Lists one purpose code with its description and whether the customer permits it.
 */
namespace Galritec.Model
{
    public class ConsultaClienteFinalidades
    {
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public bool Permitido { get; set; }
    }
}
