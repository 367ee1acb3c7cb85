/*
 * Names two integration kinds, with explicit integer values 1 and 2.
 */
namespace Galritec.Framework.DataIntegration
{
    public enum IntegrationType
    {
        ClientStoreSQlite = 1,
        CloudGalritecToErp = 2
    }
}
