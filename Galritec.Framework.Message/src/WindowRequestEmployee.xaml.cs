/*
 * View model for the employee selection dialog. GetEmployee fills EmployeeList once from the
 * service for one employee type, wraps each EmployeeResult in an Employee, and preselects the one
 * whose Id was requested. ConfirmExecute then checks the typed password for the selected employee
 * with a second service call. On success it closes the window with DialogResult true and raises
 * CloseSelectEmployee. Selecting an employee with a positive Id raises FocusMover so the view can
 * move focus to the password field. Cancel closes with false; Esc only raises the event.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Galritec.Framework.View;
using Galritec.Integrador.Framework;
using Galritec.Model;

namespace Galritec.Framework.Message
{
    public class WindowRequestEmployeeViewModel : BaseViewModel, IFocusMover
    {
        private string _Name;
        private string _PassWord;
        private string _MessageReturn;
        private Employee _SelectedItem;
        private EmployeeTypeResult _EmployeeType;
        private System.Collections.ObjectModel.ObservableCollection<Employee> _EmployeeList;
        private bool _Validated;
        private Visibility _NameWaterMark;
        private Visibility _PasswordWaterMark;
        private string _EmployeeTypeDescription;

        #region Construtor
        public WindowRequestEmployeeViewModel()
        {
            // Starts with an empty list and a blank Employee whose Id is 0, so the constructor
            // does not trigger a focus move; that blank entry has no SelectedEmployee.
            EmployeeList = new System.Collections.ObjectModel.ObservableCollection<Employee>();
            EmployeeType = new EmployeeTypeResult();
            SelectedItem = new Employee();

            ConfirmCommand = new RelayCommand(ConfirmExecute);
            CancelCommand = new RelayCommand(CancelExecute);
            EscCommand = new RelayCommand(EscExecute);
        }

        #endregion

        #region Propriedades

        public string Name { get { return _Name; } set { SetProperty(ref _Name, value); } }

        public string PassWord { get { return _PassWord; } set { SetProperty(ref _PassWord, value); } }

        public string MessageReturn { get { return _MessageReturn; } set { SetProperty(ref _MessageReturn, value); } }

        public Employee SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                SetProperty(ref _SelectedItem, value);

                // Runs on every assignment with a positive Id, even when the same value is set
                // again, which lets GetEmployee fire it again by reassigning SelectedItem.
                if (value != null && value.Id > 0)
                {
                    MoveFocus("PassWord");
                }
            }
        }

        public EmployeeTypeResult EmployeeType { get { return _EmployeeType; } set { SetProperty(ref _EmployeeType, value); } }

        public System.Collections.ObjectModel.ObservableCollection<Employee> EmployeeList
        {
            get { return _EmployeeList; }
            set { SetProperty(ref _EmployeeList, value); }
        }

        public bool Validated { get { return _Validated; } set { SetProperty(ref _Validated, value); } }

        /// <summary>
        /// Controla a visibilidade de nameWaterMark.
        /// </summary>
        public Visibility NameWaterMark { get { return _NameWaterMark; } set { SetProperty(ref _NameWaterMark, value); } }

        /// <summary>
        /// Controla a visibilidade do passwordWaterMark
        /// </summary>
        public Visibility PasswordWaterMark { get { return _PasswordWaterMark; } set { SetProperty(ref _PasswordWaterMark, value); } }

        public string EmployeeTypeDescription
        {
            get { return _EmployeeTypeDescription; }
            set { SetProperty(ref _EmployeeTypeDescription, value); }
        }


        #endregion



        #region Comandos

        public ICommand ConfirmCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        public ICommand EscCommand { get; private set; }

        #endregion

        #region Eventos
        public event EventHandler<SelectEmployeeEventArgs> CloseSelectEmployee;
        /// <summary>
        /// Raises CloseSelectEmployee when it has subscribers and returns the same args object.
        /// </summary>
        protected SelectEmployeeEventArgs OnCloseSelectEmployee(SelectEmployeeEventArgs e)
        {
            if (CloseSelectEmployee != null)
            {
                CloseSelectEmployee(this, e);
            }

            return e;
        }
        #endregion

        #region Metodos

        /// <summary>
        /// Metodo para exibir os dados do results de Employee
        /// </summary>
        /// <param name="type"></param>
        /// <param name="employeeId"></param>
        public void  GetEmployee(int type, int? employeeId = null)
        {
            try
            {
                // A list that already has entries is kept as it is, even for another employee
                // type. The return still passes through finally, which clears the status message.
                if(EmployeeList != null && EmployeeList.Count() > 0)
                {
                    return;
                }
                
                GalritecMessage.StatusMessage("Aguarde...");

                var request = new EmployeeRequest();

                request.EmployeeTypeId = type;

                // request.Id is set only when employeeId passes IsNullOrEmpty; otherwise it keeps
                // its default.
                if ( ! employeeId.IsNullOrEmpty())
                    request.Id = employeeId ?? 0;

                var resultEmployee = Client.GetEmployee(request);

                // Validated mirrors the service's success flag, including when the call failed.
                Validated = resultEmployee.Result;

                if (!resultEmployee.Result)
                {
                    // On failure the service message is shown and the list stays empty, so the
                    // dialog opens without entries.
                    GalritecMessage.ShowMessage(resultEmployee.Message, "Falha", MessageBoxImage.Error, MessageBoxButton.OK);
                    return;
                }

                EmployeeTypeDescription = resultEmployee.EmployeeType.EmployeeTypeName;

                foreach (var itemEmployee in resultEmployee.Employee)
                {
                    var employee = new Employee { Id = itemEmployee.Id, Code = itemEmployee.Code, Name = itemEmployee.Name, SelectedEmployee = itemEmployee };

                    // Every employee is added, and the one matching employeeId also becomes
                    // SelectedItem. For example, employeeId 7 selects the entry with Id 7 and,
                    // through the setter, asks for focus on the password.
                    if (employeeId != null && itemEmployee.Id == employeeId)
                    {
                        SelectedItem = employee;
                    }

                        EmployeeList.Add(employee);
                }

                // Notifies the view about EmployeeList once after all the adds, in addition to the
                // collection's own change events.
                this.OnPropertyChanged("EmployeeList");

                // Reassigning runs the setter again, so focus moves to the password after the list
                // has loaded when a positive-Id entry is selected.
                SelectedItem = SelectedItem;

            }
            catch (Exception errMsg)
            {
            }
            finally
            {
                // Clears "Aguarde..." on every exit: success, failure message, early return or
                // exception.
                GalritecMessage.StatusMessage("");
            }
        }

        /// <summary>
        /// Closes without confirming and raises no event.
        /// </summary>
        private void CancelExecute(object obj)
        {
            (obj as Window).DialogResult = false;
        }

        private void ConfirmExecute(object obj)
        {
                try
                {
                    SelectEmployeeEventArgs selectEmployeeEventArgs = new SelectEmployeeEventArgs();

                    // With no selection nothing happens, and the dialog stays open.
                    if (SelectedItem != null)
                    {
                        selectEmployeeEventArgs.Employee = SelectedItem.SelectedEmployee;

                        // This second service call, with ValidPassword true, checks the typed
                        // password for this Id; a null password is sent as an empty string. The
                        // blank entry from the constructor has no SelectedEmployee, so reading its
                        // Id throws, and the catch leaves the dialog open.
                        var resultLogin = Client.GetEmployee(new EmployeeRequest { Id = selectEmployeeEventArgs.Employee.Id, EmployeePassword = this.PassWord ?? "", ValidPassword = true });

                        if (resultLogin.Result == true)
                        {
                            (obj as Window).DialogResult = true;
                            // DialogResult true is set before the event is raised; RequestEmployee
                            // reads it after ShowDialog returns.
                            OnCloseSelectEmployee(selectEmployeeEventArgs);
                            return;
                        }
                        else
                        {
                            // A failed check keeps the window open, so the user can try again.
                            GalritecMessage.ShowMessage(resultLogin.Message, "Falha no login", MessageBoxImage.Warning, MessageBoxButton.OK, null);
                        }

                    }
                }
                catch (Exception errMsg)
                {
                }
        }


        private void EscExecute(object obj)
        {            
            // Raises the event with empty args but does not set DialogResult, so the window is not
            // closed here.
            OnCloseSelectEmployee(new SelectEmployeeEventArgs());          
        }
        #endregion

        #region Move Focus

        public event EventHandler<MoveFocusEventArgs> FocusMover;
        /// <summary>
        /// Does nothing when no handler is attached or the property name is null.
        /// </summary>
        public void MoveFocus(string focusedProperty)
        {
            if (this.FocusMover != null && focusedProperty != null)
            {
                this.FocusMover(this, new MoveFocusEventArgs(focusedProperty));
            }
        }

        #endregion
    }

    /// <summary>
    /// EventArgs selecionar colaborador.
    /// </summary>
    public class SelectEmployeeEventArgs : EventArgs
    {
        /// <summary>
        /// Metodo que retorna a opção selecionada.
        /// </summary>
        public EmployeeTypeResult EmployeeType { get; set; }

        /// <summary>
        /// Set by ConfirmExecute to the selected employee's EmployeeResult; it is null in the args
        /// that EscExecute sends.
        /// </summary>
        public EmployeeResult Employee { get; set; }

    }
}
