/*
 * Plain holder for a product name, a path and an integer revision; these start as null, null and
 * zero.
 */
namespace Galritec.Model
{
    public class SetProductRequest
    {
        #region Attributes

        public string ProductName { get; set; }
        public string Path { get; set; }
        public int Revision { get; set; }

        #endregion




        public SetProductRequest()
        {
        }
    }
}
