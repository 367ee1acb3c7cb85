/*
 * Wraps an ObservableCollection of EmployeeTypeResult. The constructor creates it empty, so it
 * stays non-null until a setter replaces it.
 */
using System.Collections.ObjectModel;

namespace Galritec.Model
{
    public class EmployeeTypeListResult : GalritecApiResult
    {
        ObservableCollection<EmployeeTypeResult> _EmployeeTypeResult;


        public EmployeeTypeListResult()
        {
            EmployeeTypeResult = new ObservableCollection<EmployeeTypeResult>();
        }

        public ObservableCollection<EmployeeTypeResult> EmployeeTypeResult { get { return _EmployeeTypeResult; } set { SetProperty(ref _EmployeeTypeResult, value); } }
    }
}
