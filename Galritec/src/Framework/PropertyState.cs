/*
 * Pairs two mutable flags for a property: whether it can be written and whether it changed.
 */
namespace Galritec.Framework
{
    public class PropertyState
    {
        public PropertyState(bool writable, bool modified)
        {
            this.Writable = writable;
            this.Modified = modified;
        }

        public bool Writable { get; set; }

        public bool Modified { get; set; }
    }
}
