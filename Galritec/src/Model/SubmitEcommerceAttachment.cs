/*
 * An attachment sent with an order offering: its name and the schema values filled in for it.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class SubmitEcommerceAttachment
    {
        public string AttachmentName { get; set; }
        public List<SubmitEcommerceSchema> Schemas { get; set; }
    }
}
