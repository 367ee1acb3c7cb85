/*
 * An attachment that an offering can carry: its name, a required flag and its list of schema
 * fields.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class SimulateEcommerceItemAttachment
    {
        public string AttachmentName { get; set; }
        public bool Required { get; set; }
        public List<SimulateEcommerceItemSchema> Schema { get; set; }
    }
}
