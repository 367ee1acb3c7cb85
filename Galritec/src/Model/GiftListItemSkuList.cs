/*
 * Wrapper holding a list of GiftListItemSkuRequest entries under ItemSkulist.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class GiftListItemSkuList
    {

        public List<GiftListItemSkuRequest> ItemSkulist { get; set; }

    }
}
