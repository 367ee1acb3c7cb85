/*
 * Adds page count and total row count to the common API result.
 */
namespace Galritec.Model
{
    public class ApiPageResult : Framework.Model.GalritecApiResult
    {
        public int PageCount { get; set; }

        public int TotalRows { get; set; }
    }
}
