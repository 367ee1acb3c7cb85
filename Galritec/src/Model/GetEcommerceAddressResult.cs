/*
 * Result that lists VtexAddress entries, plus two flags for in-store pickup and gift wrap.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class GetEcommerceAddressResult : GalritecApiResult
    {
        public bool AllowInStorePickup { get; set; }
        public bool AllowGiftWrap { get; set; }
        public List<VtexAddress> AddressList { get; set; }
    }
}
