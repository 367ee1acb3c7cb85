/*
 * One filled-in schema field of an attachment: its name and value.
 */
namespace Galritec.Model
{
    public class SubmitEcommerceSchema
    {
        public string SchemaName { get; set; }
        public string SchemaValue { get; set; }
    }
}
