/*
 * Parameter result that adds no members of its own to ParameterModelResult.
 */
namespace Galritec.Model
{
    public class ConectaParameterResult : ParameterModelResult
    {
        public ConectaParameterResult()
        {
        }
    }
}
