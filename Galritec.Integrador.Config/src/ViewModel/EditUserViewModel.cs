using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Input;
using Galritec.Cloud.Model;
using Galritec.Integrador.Framework;
using Galritec.ServiceClient;
using Newtonsoft.Json;

namespace Galritec.Integrador.Config.ViewModel
{
    /// <summary>
    /// Connection data of one user (ERP database and cloud login). It edits a copy, so closing the
    /// dialog without confirming leaves the list as it was.
    /// </summary>
    public class EditUserViewModel : INotifyPropertyChanged
    {
        private AdmUsersViewModel _AdmUsersVM;
        private ManagerUserModel _User;

        public EditUserViewModel()
        {
            Confirm = new RelayCommand(ConfirmCommand);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsNewUser { get; set; }

        /// <summary>
        /// Set after IsNewUser: a new user starts empty, an existing one as a copy of the current
        /// user.
        /// </summary>
        public AdmUsersViewModel AdmUsersVM
        {
            get { return _AdmUsersVM; }
            set
            {
                _AdmUsersVM = value;
                User = IsNewUser ? new ManagerUserModel() : JsonConvert.DeserializeObject<ManagerUserModel>(value.DefaultSettings.ManagerUserModel.AsJson(ignoreNull: true));
            }
        }

        public ManagerUserModel User
        {
            get { return _User; }
            set
            {
                _User = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(User)));
            }
        }

        public ICommand Confirm { get; }

        /// <summary>
        /// Marks whether the ERP database opens, reads the tenant and company type with the cloud
        /// login, then hands the user to the main view model and closes the dialog. A refused login
        /// keeps the dialog open with the reason.
        /// </summary>
        private void ConfirmCommand(object window)
        {
            try
            {
                var connection = new ManagerUserViewModel();
                AdmUsersViewModel.LoadUserConnection(connection, User);
                try
                {
                    using (var sqlConnection = new SqlConnection(connection.GetConnectionString()))
                        sqlConnection.Open();
                    User.DatabaseAcess = true;
                }
                catch
                {
                    User.DatabaseAcess = false;
                }

                var client = new GalritecServiceClient(User.RemoteUrl, User.ClientToken.RemoteUsername, User.ClientToken.RemotePassword, 30);
                var token = client.GetToken();
                if (!token.Result)
                {
                    MessageBox.Show((Window)window, token.Message, "Atenção", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                User.ClientToken.TenantId = token.TenantId;
                User.CompanyType = client.TenantCompanyType().CompanyType;
            }
            catch (Exception E)
            {
                MessageBox.Show((Window)window, E.GetCompleteExceptionMessage(), "Atenção", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            AdmUsersVM.ApplyUser(User, IsNewUser);
            ((Window)window).DialogResult = true;
        }
    }
}
