/*
 * Contract for components that build query text and run an extraction from an ExtractionParameter.
 */
using System.Collections.Generic;

namespace Galritec.Integrador.Framework.Concret
{
    internal interface IExtractor
    {
        int Extract(ExtractionParameter parameter);
        IList<string> BuildQuery(ExtractionParameter parameter);
    }
}
