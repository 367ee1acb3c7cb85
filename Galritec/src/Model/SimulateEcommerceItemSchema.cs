/*
 * One schema field of an attachment: name, maximum length and domain.
 */
namespace Galritec.Model
{
    public class SimulateEcommerceItemSchema
    {
        public string SchemaName { get; set; }
        public int MaxLength { get; set; }
        public string Domain { get; set; }
    }
}
