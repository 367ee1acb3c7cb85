/*
 * Holds one TenantLoadTypeEnum value in a property spelled TenentLoadTypeInfo.
 */
namespace Galritec.Model
{
    public class UploadQueueParam
    {
        public TenantLoadTypeEnum TenentLoadTypeInfo { get; set; }
    }
}
