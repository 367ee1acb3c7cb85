/*
 * Employee record whose setters all go through the inherited SetProperty helper instead of
 * assigning fields directly, unlike the plain models in this namespace. An employee holds a
 * collection of EmployeeTypeAssigmentResult entries, and each entry holds its own
 * EmployeeTypeResult, so one object carries the employee's type assignments with their dates.
 */
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

namespace Galritec.Model
{
    public class EmployeeResult : GalritecApiResult
    {
        int _Id;
        int _TenantId;
        long _TenantUserId;
        string _Code;
        string _Name;
        string _Document;
        string _Password;
        bool _Inactive;
        decimal _DiscountPercentLimit;
        ObservableCollection<EmployeeTypeAssigmentResult> _EmployeeTypeAssignment;

        /// <summary>
        /// Starts EmployeeTypeAssignment as an empty collection so callers can add entries without
        /// a null check. The write goes through the property setter, not the field.
        /// </summary>
        public EmployeeResult()
        {
            EmployeeTypeAssignment = new ObservableCollection<EmployeeTypeAssigmentResult>();
        }

        public int Id { get { return _Id; } set { SetProperty(ref _Id, value); } }
        public int TenantId { get { return _TenantId; } set { SetProperty(ref _TenantId, value); } }
        public long TenantUserId { get { return _TenantUserId; } set { SetProperty(ref _TenantUserId, value); } }
        public string Code { get { return _Code; } set { SetProperty(ref _Code, value); } }
        public string Name { get { return _Name; } set { SetProperty(ref _Name, value); } }
        public string Document { get { return _Document; } set { SetProperty(ref _Document, value); } }
        /// <summary>
        /// Newtonsoft.Json skips Password both when it writes and when it reads JSON, so this value
        /// is absent from the model's serialized form.
        /// </summary>
        [JsonIgnore]
        public string Password { get { return _Password; } set { SetProperty(ref _Password, value); } }
        public bool Inactive { get { return _Inactive; } set { SetProperty(ref _Inactive, value); } }
        public decimal DiscountPercentLimit { get { return _DiscountPercentLimit; } set { SetProperty(ref _DiscountPercentLimit, value); } }

        public ObservableCollection<EmployeeTypeAssigmentResult> EmployeeTypeAssignment { get { return _EmployeeTypeAssignment; } set { SetProperty(ref _EmployeeTypeAssignment, value); } }
    }
}
