/*
 * Extends GalritecApiResult with the string Id that is returned for an added address.
 */
namespace Galritec.Model
{
    public class AddEcommerceAddressResult: GalritecApiResult
    {
        public string Id { get; set; }
    }
}
