/*
 * Extends SimulateEcommerceItem with Descripion text and an image URL.
 */
namespace Galritec.Model
{
    public class SimulateEcommerceItemConecta : SimulateEcommerceItem
    {

        public string Descripion { get; set; }

        public string UrlImage { get; set; }

    }
}
