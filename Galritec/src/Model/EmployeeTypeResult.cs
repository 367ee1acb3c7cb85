/*
 * Employee type with a name, a DiscountPercentLimit and an Inactive flag, and every setter goes
 * through the inherited SetProperty. EmployeeResult keeps its own DiscountPercentLimit, and
 * nothing here links the two values.
 */
namespace Galritec.Model
{
    public class EmployeeTypeResult : GalritecApiResult
    {
        int _Id;
        string _EmployeeTypeName;
        decimal _DiscountPercentLimit;
        bool _Inactive;

        public int Id { get { return _Id; } set { SetProperty(ref _Id, value); } }
        public string EmployeeTypeName { get { return _EmployeeTypeName; } set { SetProperty(ref _EmployeeTypeName, value); } }
        public decimal DiscountPercentLimit { get { return _DiscountPercentLimit; } set { SetProperty(ref _DiscountPercentLimit, value); } }
        public bool Inactive { get { return _Inactive; } set { SetProperty(ref _Inactive, value); } }
    }
}
