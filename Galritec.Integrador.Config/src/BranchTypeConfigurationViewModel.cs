using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Galritec.Cloud.Model;
using Galritec.Integrador.Framework;
using Newtonsoft.Json;

namespace Galritec.Integrador.Config
{
    /// <summary>
    /// Multi-company and store-type filter of the current user. The option lists come from the ERP
    /// tables through ManagerUserViewModel; Confirm writes the choices to
    /// DefaultSettings.ManagerUserModel, so a cancelled dialog changes nothing.
    /// </summary>
    public class BranchTypeConfigurationViewModel : INotifyPropertyChanged
    {
        private DefaultSettings _DefaultSettings;
        private string _OptMultiCompanyValue;
        private string _TypeMultiCompanyValue;
        private string _TypeStoreValue;
        private string _ListedOption;

        public BranchTypeConfigurationViewModel()
        {
            Confirm = new RelayCommand(ConfirmCommand);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ICommand Confirm { get; }

        public bool ModalResultOk { get; set; }

        public DefaultSettings DefaultSettings
        {
            get { return _DefaultSettings; }
            set { SetProperty(ref _DefaultSettings, value); }
        }

        /// <summary>
        /// "0" none, "1" company, "2" store network (DefaultSettings.LstOptMultiCompany).
        /// </summary>
        public string OptMultiCompanyValue
        {
            get { return _OptMultiCompanyValue; }
            set { SetProperty(ref _OptMultiCompanyValue, value); }
        }

        public string TypeMultiCompanyValue
        {
            get { return _TypeMultiCompanyValue; }
            set { SetProperty(ref _TypeMultiCompanyValue, value); }
        }

        public string TypeStoreValue
        {
            get { return _TypeStoreValue; }
            set { SetProperty(ref _TypeStoreValue, value); }
        }

        /// <summary>
        /// Reads the stored settings; DefaultSettings stays null when nothing is stored.
        /// </summary>
        public void LoadSettings()
        {
            var json = Settings.Get(RegisterWindowsKeyName._keYNameListByUsers);
            DefaultSettings = json == null ? null : JsonConvert.DeserializeObject<DefaultSettings>(json);
        }

        /// <summary>
        /// Fills the user's current choices and the store types of its ERP; run when the dialog
        /// receives this view model.
        /// </summary>
        public void LoadLists()
        {
            var user = DefaultSettings.ManagerUserModel;
            OptMultiCompanyValue = user.LstMultiCompanySelectValue?.Value;
            GetListValuesComboboxByCompanyOrRede();
            TypeMultiCompanyValue = user.LstTypeMultiCompanySelectValue?.Value;
            user.LstOptTypeStore = new ObservableCollection<SelectItem>(Lookup().GetListValuesComboboxByStore());
            TypeStoreValue = (user.LstOptTypeStoreSelectValue?.Value ?? "").Trim('\'');
        }

        /// <summary>
        /// Companies (EMPRESA) or store networks (LOJAS_REDE) for the chosen multi-company option.
        /// The list is kept while the option is the same, so a repeated selection event does not
        /// replace it and drop the chosen company.
        /// </summary>
        public void GetListValuesComboboxByCompanyOrRede()
        {
            if (_ListedOption == OptMultiCompanyValue)
                return;
            _ListedOption = OptMultiCompanyValue;
            DefaultSettings.ManagerUserModel.LstTypeMultiCompany = new ObservableCollection<SelectItem>(Lookup().GetListValuesComboboxByCompanyOrRede(OptMultiCompanyValue));
        }

        private ManagerUserViewModel Lookup()
        {
            var lookup = new ManagerUserViewModel();
            AdmUsersViewModel.LoadUserConnection(lookup, DefaultSettings.ManagerUserModel);
            return lookup;
        }

        /// <summary>
        /// The store type is kept quoted ('LOJA'), the form the queries paste into TIPO_FILIAL IN (...).
        /// </summary>
        private void ConfirmCommand(object window)
        {
            var user = DefaultSettings.ManagerUserModel;
            user.LstMultiCompanySelectValue = DefaultSettings.LstOptMultiCompany.FirstOrDefault(it => it.Value == OptMultiCompanyValue) ?? new SelectItem();
            user.LstTypeMultiCompanySelectValue = user.LstTypeMultiCompany.FirstOrDefault(it => it.Value == TypeMultiCompanyValue) ?? new SelectItem();
            user.LstOptTypeStoreSelectValue = string.IsNullOrEmpty(TypeStoreValue) ? new SelectItem() : new SelectItem { Value = $"'{TypeStoreValue}'", Display = TypeStoreValue };
            ModalResultOk = true;
            ((Window)window).DialogResult = true;
        }

        private void SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            storage = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
