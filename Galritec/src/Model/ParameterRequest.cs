/*
 * Asks for one parameter by Name, with GetDefaultValue as a flag.
 */
namespace Galritec.Model
{
    public class ParameterRequest
    {
        public string Name { get; set; }
        public bool GetDefaultValue { get; set; }
    }
}
