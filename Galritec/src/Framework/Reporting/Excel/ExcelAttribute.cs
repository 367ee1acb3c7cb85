namespace Galritec.Framework.Reporting.Excel
{
    /// <summary>
    /// The reporting name of <see cref="Galritec.ExcelAttribute"/>, for the reports that import it.
    /// </summary>
    public class ExcelAttribute : Galritec.ExcelAttribute
    {
        public ExcelAttribute(string name, int order = 0) : base(name, order)
        {
        }
    }
}
