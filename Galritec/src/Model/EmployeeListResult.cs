/*
 * Pairs an employee type with a collection of employees. The constructor creates the employee
 * collection, but EmployeeType stays null until it is assigned, so code must check it before use.
 */
using System.Collections.ObjectModel;

namespace Galritec.Model
{
    public class EmployeeListResult : GalritecApiResult
    {
        public EmployeeListResult()
        {
            Employee = new ObservableCollection<EmployeeResult>();
        }

        private EmployeeTypeResult _EmployeeType;
        public EmployeeTypeResult EmployeeType
        {
            get { return _EmployeeType; }
            set
            {
                SetProperty(ref _EmployeeType, value, nameof(EmployeeType));
            }
        }
        
        private ObservableCollection<EmployeeResult> _Employee;
        public ObservableCollection<EmployeeResult> Employee
        {
            get { return _Employee; }
            set
            {
                SetProperty(ref _Employee, value, nameof(Employee));
            }
        }
        
    }

}
