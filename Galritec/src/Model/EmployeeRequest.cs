/*
 * Plain data holder for an employee using auto-properties. Unlike the other models it does not
 * derive from GalritecApiResult, so setting a value makes no SetProperty call.
 */
namespace Galritec.Model
{
    public class EmployeeRequest
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePassword { get; set; }
        public string EmployeeDocument { get; set; }
        /// <summary>
        /// Nullable, so an employee can be sent without a type.
        /// </summary>
        public int? EmployeeTypeId { get; set; }
        public bool ValidPassword { get; set; }
        public bool Inactive { get; set; }
    }

}
