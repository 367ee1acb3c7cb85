using System;

namespace Galritec
{
    /// <summary>
    /// Column header and order of a property when a report is exported to a spreadsheet.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ExcelAttribute : Attribute
    {
        public ExcelAttribute(string name, int order = 0)
        {
            this.Name = name;
            this.Order = order;
        }

        public string Name { get; }

        public int Order { get; }
    }
}
