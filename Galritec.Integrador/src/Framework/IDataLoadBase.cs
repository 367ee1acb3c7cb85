/*
 * Contract for a component with one parameterless entry point that runs a data load.
 */
namespace Galritec.Integrador.Framework
{
    public interface IDataLoadBase
    {
        void ExecuteDataLoad();
    }
}
