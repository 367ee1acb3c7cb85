/*
 * Holds the admin screen's state and actions. The constructor wires every command, loads the
 * stored settings and selects the first user, and starts an in-process scheduler unless
 * RunAsService is set; a load failure leaves empty settings and shows the error. Choosing a user
 * copies its ERP connection into the shared DefaultSettings, and the edit, delete and upload
 * commands then act on DefaultSettings.ManagerUserModel. The user editor and the branch filter are
 * requested through events for the window to open, and the editor reports back through ApplyUser.
 * Dispose stops the scheduler this view model started.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Input;
using Galritec.Cloud.Model;
using Galritec.Integrador.Framework;
using Newtonsoft.Json;

namespace Galritec.Integrador.Config
{
    /// <summary>
    /// View model of the admin window: the users of the DefaultSettings JSON kept under
    /// "Parametros Integrador Galritec" (load, add, edit, delete, save), the selected user's options
    /// and its manual uploads. Like the single-user screen, it runs the scheduler in this process
    /// unless RunAsService is set, in which case Save restarts the service.
    /// </summary>
    public class AdmUsersViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Set only when the scheduler runs in this process; replaced on each start and stopped by
        /// Dispose.
        /// </summary>
        private SchedulerManager _Scheduler;
        private DefaultSettings _DefaultSettings;
        private ManagerUserModel _SelectedUser;
        private bool _SaleCompareStatus;

        public AdmUsersViewModel()
        {
            // New and branch-filter open no window here; they raise events for the window to
            // handle.
            NewUser = new RelayCommand(it => StartChangeUser?.Invoke(this, new ChangeUserEventArgs { NewUser = true }));
            EditUser = new RelayCommand(EditUserCommand);
            DeleteUser = new RelayCommand(DeleteUserCommand);
            SaveSettings = new RelayCommand(SaveSettingsCommand);
            BranchTypeConfig = new RelayCommand(it => StartBranchTypeConfig?.Invoke(this, new BranchTypeConfigEventArgs()));
            // Each upload lambda gets the Loyalty instance, the current user and the preview flag,
            // and maps the user's options to that upload's arguments.
            CustomerUpload = new RelayCommand(it => RunUpload(it, (loyalty, user, preview) => loyalty.UploadCustomer(user.DownloadCustomer, preview)));
            // Image paths are passed only when SendImage is set, and the e-commerce flag follows
            // whether an e-commerce price table value is filled.
            ProductUpload = new RelayCommand(it => RunUpload(it, (loyalty, user, preview) => loyalty.UploadProduct(true, user.UploadStore, user.UploadSalesman,
                new List<string> { user.Category1, user.Category2, user.Category3, user.Category4, user.Category5 },
                user.SendImage ? user.SendImagePath : "", user.SendImage ? user.MoveImagePath : "",
                !string.IsNullOrWhiteSpace(user.EcommercePriceTable.Value), user.EcommercePriceTable.Value, preview)));
            SaleUpload = new RelayCommand(it => RunUpload(it, (loyalty, user, preview) => loyalty.UploadSale(user.SaleMonths, user.UpdateSalePoints, preview)));
            // Price table values are read with ?. so an unset table passes null instead of
            // throwing.
            InventoryUpload = new RelayCommand(it => RunUpload(it, (loyalty, user, preview) => loyalty.UploadInventory(user.UploadSalePrice, user.SalePriceTable?.Value,
                user.UploadOriginalPrice, user.OriginalPriceTable?.Value, user.UploadCostPrice, user.CostPriceTable?.Value, user.EcommerceUploadInventory, preview)));

            try
            {
                LoadSettings();
                // Reached only if LoadSettings did not throw, so DefaultSettings is set here.
                if (!DefaultSettings.RunAsService)
                    StartScheduler();
            }
            catch (Exception E)
            {
                // Keeps settings from a load that got past deserializing, for example when
                // starting the scheduler fails, and only replaces missing ones.
                DefaultSettings = DefaultSettings ?? new DefaultSettings();
                MessageBox.Show("Não foi possível carregar as definições devido ao seguinte erro:" + Environment.NewLine + Environment.NewLine + E.GetCompleteExceptionMessage(), "Atenção", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<ChangeUserEventArgs> StartChangeUser;
        public event EventHandler<BranchTypeConfigEventArgs> StartBranchTypeConfig;
        public event EventHandler<ConfirmPasswordEventArgs> StartConfirmPassword;

        public ICommand NewUser { get; }
        public ICommand EditUser { get; }
        public ICommand DeleteUser { get; }
        public ICommand SaveSettings { get; }
        public ICommand BranchTypeConfig { get; }

        /// <summary>
        /// Manual runs for the selected user; the CommandParameter "True" is the preview, "False"
        /// sends now.
        /// </summary>
        public ICommand CustomerUpload { get; }
        public ICommand ProductUpload { get; }
        public ICommand SaleUpload { get; }
        public ICommand InventoryUpload { get; }

        public DefaultSettings DefaultSettings
        {
            get { return _DefaultSettings; }
            set
            {
                // The list property reads through DefaultSettings, so it is refreshed only when
                // the settings object is actually replaced.
                if (SetProperty(ref _DefaultSettings, value))
                    OnPropertyChanged(nameof(ManagerUserViewModelList));
            }
        }

        public IEnumerable<ManagerUserModel> ManagerUserViewModelList => DefaultSettings?.ListUserSettings;

        /// <summary>
        /// Selecting a row makes it the user the option tabs, the filter and the comparison work on.
        /// </summary>
        public ManagerUserModel SelectedUser
        {
            get { return _SelectedUser; }
            set
            {
                // Clearing the selection keeps the current user; selecting the same user again
                // does not reload it.
                if (SetProperty(ref _SelectedUser, value) && value != null)
                    UserLoadSelected();
            }
        }

        public bool SaleCompareStatus
        {
            get { return _SaleCompareStatus; }
            set { SetProperty(ref _SaleCompareStatus, value); }
        }

        public void LoadSettings()
        {
            var json = Settings.Get(RegisterWindowsKeyName._keYNameListByUsers);
            DefaultSettings = json == null ? new DefaultSettings() : JsonConvert.DeserializeObject<DefaultSettings>(json);
            // Clears the field without a notice so the setter below sees a change and loads the
            // first user even if it equals the old selection.
            _SelectedUser = null;
            // With no users, the selection stays null and no user is made current.
            SelectedUser = DefaultSettings.ListUserSettings.FirstOrDefault();
        }

        /// <summary>
        /// Makes the selected user (the first one when none is selected) the current one.
        /// </summary>
        public void UserLoadSelected()
        {
            var user = SelectedUser ?? DefaultSettings.ListUserSettings.FirstOrDefault();
            if (user != null)
                LoadUserConnection(DefaultSettings, user);
        }

        /// <summary>
        /// Copies the user's ERP connection to the settings level, where GetConnectionString and
        /// the ManagerUserViewModel lookups read it, and makes it the settings' ManagerUserModel.
        /// </summary>
        public static void LoadUserConnection(DefaultSettings settings, ManagerUserModel user)
        {
            // Null text fields become empty strings; the password and the authentication flag are
            // copied as they are.
            settings.LocalServer = user.LocalServer ?? "";
            settings.LocalUsername = user.LocalUsername ?? "";
            settings.LocalWindowsAuthentication = user.LocalWindowsAuthentication;
            settings.LocalPassword = user.LocalPassword;
            settings.LocalDatabase = user.LocalDatabase ?? "";
            settings.ManagerUserModel = user;
        }

        public bool IsManagerUserSet()
        {
            // Also false when the current user has left the list; e.g. after deleting the last
            // user, ManagerUserModel still points at it.
            return DefaultSettings?.ManagerUserModel != null && DefaultSettings.ListUserSettings.Contains(DefaultSettings.ManagerUserModel);
        }

        /// <summary>
        /// Called by the user editor on confirm: a new user gets the defaults and the next id and is
        /// added; an edited one replaces the current user in the list.
        /// </summary>
        public void ApplyUser(ManagerUserModel user, bool newUser)
        {
            if (newUser)
            {
                // The new user is made current before SetDefaultValues runs and before it joins
                // the list.
                DefaultSettings.ManagerUserModel = user;
                DefaultSettings.SetDefaultValues(true);
                DefaultSettings.ListUserSettings.Add(user);
            }
            else
            {
                // The edited user takes the list slot of the current user, which the edit command
                // selected before opening the editor.
                DefaultSettings.ListUserSettings[DefaultSettings.ListUserSettings.IndexOf(DefaultSettings.ManagerUserModel)] = user;
            }

            // Selecting it, when it differs from the selection, makes the new or edited user
            // current and loads its connection.
            SelectedUser = user;
        }

        private void EditUserCommand(object parameter)
        {
            // Selecting first makes the row current, so the editor and ApplyUser work on it.
            SelectedUser = (ManagerUserModel)parameter;
            StartChangeUser?.Invoke(this, new ChangeUserEventArgs { NewUser = false });
        }

        private void DeleteUserCommand(object parameter)
        {
            DefaultSettings.ListUserSettings.Remove((ManagerUserModel)parameter);
            // Reference comparison: only deleting the current user moves the selection, to the
            // first remaining user or to null.
            if (parameter == DefaultSettings.ManagerUserModel)
                SelectedUser = DefaultSettings.ListUserSettings.FirstOrDefault();
        }

        /// <summary>
        /// Writes the users to the settings store, then restarts the scheduler (or the service) so
        /// the schedules follow the saved users.
        /// </summary>
        private void SaveSettingsCommand(object parameter)
        {
            // Every user must pass Validate; the first that fails has its message shown and
            // nothing is written.
            var invalid = DefaultSettings.ListUserSettings.FirstOrDefault(it => !it.Validate());
            if (invalid != null)
            {
                MessageBox.Show(Application.Current.MainWindow, invalid.GetValidationErrorMessage(), "Atenção", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            try
            {
                Settings.Set(RegisterWindowsKeyName._keYNameListByUsers, DefaultSettings.AsJson(ignoreNull: true));

                if (!DefaultSettings.RunAsService)
                {
                    StartScheduler();
                }
                else
                {
                    var sc = new ServiceController("Integrador Único");
                    // The service is stopped when running, starting or paused, then started again;
                    // each wait allows up to 60 seconds and throws on timeout, which lands in the
                    // catch below.
                    if (sc.Status == ServiceControllerStatus.Running || sc.Status == ServiceControllerStatus.StartPending || sc.Status == ServiceControllerStatus.Paused)
                        sc.Stop();
                    sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(60));
                    sc.Start();
                    sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(60));
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(Application.Current.MainWindow, "Não foi possível salvar as definições devido ao seguinte erro:" + Environment.NewLine + Environment.NewLine + E.GetCompleteExceptionMessage(), "Atenção", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            MessageBox.Show(Application.Current.MainWindow, "As configurações foram salvas com sucesso.", "Atenção", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void StartScheduler()
        {
            // Stops any earlier scheduler before creating a new one, so saving twice does not
            // leave two running.
            _Scheduler?.StopScheduler();
            _Scheduler = new SchedulerManager();
            _Scheduler.StartSchedule();
        }

        /// <summary>
        /// Runs one of Loyalty's manual entries for the current user and shows its errors, or "Fim
        /// do processo." when there are none.
        /// </summary>
        private void RunUpload(object parameter, Action<Loyalty, ManagerUserModel, bool> upload)
        {
            try
            {
                // Each run uses a new Loyalty instance, so ProcessErrorResult reports on this run
                // alone.
                var loyalty = new Loyalty { ManagerUser = DefaultSettings.ManagerUserModel };
                // The parameter must be a string that parses as a Boolean, such as "True"; a
                // non-string parameter or other text throws and reaches the catch.
                upload(loyalty, loyalty.ManagerUser, bool.Parse((string)parameter));

                // Errors are listed one per line.
                if (!loyalty.ProcessErrorResult.IsValid)
                    MessageBox.Show(Application.Current.MainWindow, string.Join(Environment.NewLine, loyalty.ProcessErrorResult.Error.Select(it => it.Message)), "Erros", MessageBoxButton.OK, MessageBoxImage.Error);
                else
                    MessageBox.Show(Application.Current.MainWindow, "Fim do processo.", "Atenção", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception E)
            {
                MessageBox.Show(Application.Current.MainWindow, E.GetCompleteExceptionMessage(true), "Atenção", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            // Returns false for an equal value, so callers such as DefaultSettings and
            // SelectedUser skip their follow-up work.
            if (Equals(storage, value))
                return false;

            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void Dispose()
        {
            // Stops only a scheduler this instance started; with RunAsService set, the service is
            // left running.
            _Scheduler?.StopScheduler();
        }
    }
}
