/*
 * An offering chosen for an order line, with its id, name, price and the attachments filled in for
 * it.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class SubmitEcommerceOffering
    {
        public string OfferingId { get; set; }
        public string OfferingName { get; set; }
        public decimal OfferingPrice { get; set; }
        public List<SubmitEcommerceAttachment> Attachments { get; set; }
    }
}
