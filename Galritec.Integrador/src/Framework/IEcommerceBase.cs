/*
 * Contract for e-commerce sync and upload jobs that Quartz can run through Execute, with results
 * read through ProcessResult.
 */
using Quartz;

namespace Galritec.Integrador.Framework
{
    public interface IEcommerceBase
    {
        void EcommerceSync(bool syncRequest, bool downloadRequest);
        void EcommerceUpload(bool uploadInventory, bool uploadShipping, string imagePath, string imageMovePath);
        void Execute(IJobExecutionContext context);
        ProcessErrorResult ProcessResult();
    }
}
