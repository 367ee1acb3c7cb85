using System;

namespace Galritec
{
    /// <summary>
    /// Used to skip a certain property
    /// </summary>
    public class SkipPropertyAttribute : Attribute
    {
        /// <summary>
        /// Create an instance of <see cref="SkipPropertyAttribute"/>
        /// </summary>
        public SkipPropertyAttribute()
        {
        }
    }

    /// <summary>
    /// A custom attribute to be used with classes that will be sent to the Javascript side.
    /// </summary>
    public class PaperlessDataAttribute : Attribute
    {
        /// <summary>
        /// Create an instance of <see cref="PaperlessDataAttribute"/>
        /// </summary>
        /// <param name="name">Displayable name in UI</param>
        /// <param name="order">UI Order, '1' comes before '2'</param>
        /// <param name="elementName">DOM Element name</param>
        public PaperlessDataAttribute(string name, int order, string elementName)
        {
            // Values are stored as given with no checks: a null or empty name or element name is
            // kept, and any order is accepted, including zero, negative numbers or a value shared
            // by two properties.
            Name = name;
            Order = order;
            // The three values follow the constructor's argument order, so callers must pass the
            // display name before the element name.
            ElementName = elementName;
        }

        /// <summary>
        /// Displayable name in UI
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// UI Order, '1' comes before '2'
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// DOM Element name
        /// </summary>
        public string ElementName { get; set; }
    }
}
