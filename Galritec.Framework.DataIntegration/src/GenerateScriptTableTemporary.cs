/*
 * Yes/No flag whose values cast to int as 1 and 0.
 */
namespace Galritec.Framework.DataIntegration
{
    public enum GenerateScriptTableTemporary
    {
        Yes = 1,
        No = 0
    }
}
