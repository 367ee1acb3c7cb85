/*
 * Holds one named string value as a Nome and Valor pair.
 */
namespace Galritec.Cloud.Model.Report
{
    public class QueryParameters
    {
        public string Nome { get; set; }
        public string Valor { get; set; }
    }
}
