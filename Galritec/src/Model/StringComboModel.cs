/*
 * Same id, label and value shape as ComboModel, but with every field a string.
 */
namespace Galritec.Model
{
    public class StringComboModel
    {
        public string Id { get; set; }

        public string Label { get; set; }

        public string Value { get; set; }
    }
}
