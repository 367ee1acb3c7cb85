/*
 * One assignment of an employee to an employee type, linked by EmployeeId and EmployeeTypeId and
 * also holding the EmployeeType object itself. Every setter goes through the inherited
 * SetProperty.
 */
using System;

namespace Galritec.Model
{
    public class EmployeeTypeAssigmentResult : GalritecApiResult
    {
        int _Id;
        int _EmployeeId;
        int _EmployeeTypeId;
        DateTime _StartDate;
        /// <summary>
        /// EndDate is nullable, so an assignment can leave its end unset, while StartDate is a
        /// non-nullable DateTime and always holds a value.
        /// </summary>
        DateTime? _EndDate;
        EmployeeTypeResult _EmployeeType;

        /// <summary>
        /// Creates an empty EmployeeTypeResult so EmployeeType is not null after construction. Its
        /// Id stays 0 and is not kept in step with EmployeeTypeId.
        /// </summary>
        public EmployeeTypeAssigmentResult()
        {
            EmployeeType = new EmployeeTypeResult();
        }

        public int Id { get { return _Id; } set { SetProperty(ref _Id, value); } }
        public int EmployeeId { get { return _EmployeeId; } set { SetProperty(ref _EmployeeId, value); } }
        public int EmployeeTypeId { get { return _EmployeeTypeId; } set { SetProperty(ref _EmployeeTypeId, value); } }
        public DateTime StartDate { get { return _StartDate; } set { SetProperty(ref _StartDate, value); } }
        public DateTime? EndDate { get { return _EndDate; } set { SetProperty(ref _EndDate, value); } }
        public EmployeeTypeResult EmployeeType { get { return _EmployeeType; } set { SetProperty(ref _EmployeeType, value); } }
    }
}
