/*
 * An offering attached to a simulated item, with its id, name, price, a message length limit and
 * the attachments it accepts.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class SimulateEcommerceItemOffering
    {
        public string OfferingId { get; set; }
        public string OfferingName { get; set; }
        public decimal Price { get; set; }
        public int MessageMaxLength { get; set; }
        public List<SimulateEcommerceItemAttachment> Attachments { get; set; }
    }
}
