/*
 * An integer id, label and value triple for one selectable option.
 */
namespace Galritec.Model
{
    public class ComboModel
    {
        public int Id { get; set; }

        public string Label { get; set; }

        public int Value { get; set; }
    }
}
