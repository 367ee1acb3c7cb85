/*
 * Pairs a customer document with a new pin, both plain strings.
 */
namespace Galritec.Model
{
    public class ModifyPinRequest
    {
        public string CustomerDocument { get; set; }
        public string Pin { get; set; }
    }
}
