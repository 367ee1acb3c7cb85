/*
 * Inventory upload: reuses the base uploader workflow unchanged, only setting its load type to
 * Inventory.
 */
using Galritec.Model;

namespace Galritec.Integrador.Framework.Concret
{
    internal class InventoryUploader : AbstractUploader
    {
        public InventoryUploader(SyncBase sync)
            : base(sync)
        {
            _loadType = TenantLoadTypeEnum.Inventory;
        }
    }
}
