/*
 * Customer upload: reuses the base uploader workflow unchanged, only setting its load type to
 * Customer.
 */
using Galritec.Model;

namespace Galritec.Integrador.Framework.Concret
{
    internal class CustomerUploader : AbstractUploader
    {
        public CustomerUploader(SyncBase sync)
            : base(sync)
        {
            _loadType = TenantLoadTypeEnum.Customer;
        }
    }
}
