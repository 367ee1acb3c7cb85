/*
 * Adds a CanExecute flag to the standard API result for process execution.
 */
using Galritec.Model;

namespace Galritec.Cloud.Model
{
    public class ExecuteProcessResult : GalritecApiResult
    {
        public bool CanExecute { get; set; }
    }
}
