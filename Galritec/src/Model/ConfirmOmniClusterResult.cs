/*
 * Adds only an order number to what GalritecApiResult carries.
 */
namespace Galritec.Model
{
    public class ConfirmOmniClusterResult : GalritecApiResult
    {
        public string OrderNumber { get; set; }
    }
}
