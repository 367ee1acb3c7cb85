/*
 * Bindable list entry for an employee. Id, Code and Name are copied out of an EmployeeResult for
 * display, and SelectedEmployee keeps that EmployeeResult so the full record can be returned once
 * the entry is picked.
 */
using Galritec.Framework;
using Galritec.Model;

namespace Galritec.Framework.Message
{
    public class Employee : BindableBase
    {
        private int _Id;
        private string _Code;
        private string _Name;
        private EmployeeResult _SelectedEmployee;

        #region Construtor
        #endregion

        #region Propriedades

        public int Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }

        public string Code
        {
            get { return _Code; }
            set { SetProperty(ref _Code, value); }
        }

        public string Name
        {
            get { return _Name; }
            set { SetProperty(ref _Name, value); }
        }

        public EmployeeResult SelectedEmployee
        {
            get { return _SelectedEmployee; }
            set { SetProperty(ref _SelectedEmployee, value); }
        }

        #endregion

    }
}
