namespace Galritec.Framework
{
    /// <summary>
    /// Enums that the models import statically.
    /// </summary>
    public static class GalritecEnum
    {
        public enum ConectaServiceTypeEnum : byte
        {
        }
    }
}
