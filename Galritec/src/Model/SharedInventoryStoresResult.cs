using System.Collections.Generic;

namespace Galritec.Model
{
    /// <summary>
    /// Codes of the stores whose inventory is shared.
    /// </summary>
    public class SharedInventoryStoresResult : GalritecApiResult
    {
        public List<string> StoreCodes { get; set; }
    }
}
