/*
 * Holds one parameter's name, type code, value and description for ParameterConfig.Save to insert
 * into PARAMETROS.
 */
namespace Galritec.Integrador.Framework
{
    /// <summary>
    /// Estrutura de parametros
    /// </summary>
    public class ParamameterStructure
    {
        public string Name { get; set; }
        public string ParamType { get; set; }
        public string Value { get; set; }
        public string Description { get; set; }
    }
}
