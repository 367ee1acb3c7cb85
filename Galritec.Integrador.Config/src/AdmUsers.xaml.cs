/*
 * Code-behind for the user administration window, which drives tab visibility, checkbox state and
 * modal dialogs from an AdmUsersViewModel held in DataContext. When the DataContext is assigned,
 * it subscribes to the view model's events, which open the user editor and branch-type dialogs. On
 * load, on changes to the user settings list and on each tab selection, it shows or collapses tabs
 * according to whether a manager user is set and to per-tab appSettings flags. It also disables
 * options for brand companies and asks for a login before the sales analysis tab can be used.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using Galritec.Cloud.Model;
using Galritec.Integrador.Client;
using Galritec.Integrador.Config.View;
using Galritec.Integrador.Config.ViewModel;
using Galritec.Integrador.Framework;
using Galritec.Model;


namespace Galritec.Integrador.Config
{
    public partial class AdmUsers : System.Windows.Window
    {
        /// <summary>
        /// Holds the result of the sales analysis login dialog; once true, ShowLogin stops
        /// prompting.
        /// </summary>
        public bool Logged { get; set; }

        public AdmUsers() 
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null company type leaves every control as it is. The work runs through the Dispatcher,
        /// so callers on other threads can use it. For Brand, the customer, store, salesman, sale
        /// and points options are unchecked and disabled, while price-now stays enabled. For any
        /// other type, all options are re-enabled and the view model's defaults are reapplied
        /// through SetDefaultValues(false).
        /// </summary>
        private void DisableCheckboxesIfBrand(CompanyTypeEnum? companyType)
        {
            if (!companyType.HasValue) return;

            this.Dispatcher.Invoke(() =>
            {
                if (companyType == CompanyTypeEnum.Brand)
                {
                    DisableAndUncheck(uploadCustomer);
                    DisableAndUncheck(downloadCustomer);
                    DisableAndUncheck(isProcedureCustomCustomer);
                    DisableAndUncheck(uploadStore);
                    DisableAndUncheck(uploadSalesman);
                    DisableAndUncheck(uploadsale);
                    DisableAndUncheck(updateSalePoints);
                    uploadCustomerNow.IsEnabled = false;
                    uploadSaleNow.IsEnabled = false;
                    uploadPriceNow.IsEnabled = true;
                }
                else
                {
                    uploadCustomer.IsEnabled = true;
                    downloadCustomer.IsEnabled = true;
                    isProcedureCustomCustomer.IsEnabled = true;
                    uploadStore.IsEnabled = true;
                    uploadSalesman.IsEnabled = true;
                    uploadsale.IsEnabled = true;
                    updateSalePoints.IsEnabled = true;
                    uploadSalePrice.IsEnabled = true;
                    uploadOriginalPrice.IsEnabled = true;
                    uploadCostPrice.IsEnabled = true;
                    uploadCustomerNow.IsEnabled = true;
                    uploadSaleNow.IsEnabled = true;
                    uploadPriceNow.IsEnabled = true;

                    (this.DataContext as AdmUsersViewModel)?.DefaultSettings?.SetDefaultValues(false);
                }
            });
        }

        /// <summary>
        /// The box is unchecked as well as disabled, so a brand user cannot keep an option that was
        /// set earlier.
        /// </summary>
        private void DisableAndUncheck(CheckBox checkBox)
        {
            checkBox.IsEnabled = false;
            checkBox.IsChecked = false;
        }

        private void CheckVisibilitySalesAnalysis()
        {
            if (!ConfigurationManager.AppSettings["TabVisSKe"].IsNullOrEmpty())
            {
                var key = int.Parse(ConfigurationManager.AppSettings["TabVisSKe"]);
                tabAnaliseVendas.Visibility = key == 1 ? Visibility.Visible : Visibility.Hidden;
            }
        }

        /// <summary>
        /// A missing key becomes an empty string, then the value is trimmed and parsed; anything
        /// that is not a number parses to 0. For example, " 1 " gives true, while "0", "yes" or a
        /// missing key give false.
        /// </summary>
        private bool CheckTabVisibility(TabItem tabItem, string configName)
        {
            try
            {
                int.TryParse((ConfigurationManager.AppSettings[configName] ?? "").Trim(), out int visibilityConfig);

                return visibilityConfig == 1;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Collapsed removes the tab from the layout, so no empty header space is left behind.
        /// </summary>
        private static void SetTabVisibility(TabItem tabItem, bool isVisible)
        {
            tabItem.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// The casts assume the new DataContext is an AdmUsersViewModel; this attaches the window's
        /// handlers to that view model's events.
        /// </summary>
        private void AdmUsers_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ((AdmUsersViewModel)DataContext).StartChangeUser += AdmUsersViewModel_StartChangeUser;
            ((AdmUsersViewModel)DataContext).StartBranchTypeConfig += AdmUsersViewModel_StartBranchTypeConfig;
            ((AdmUsersViewModel)DataContext).StartConfirmPassword += AdmUsersViewModel_StartConfirmPassword;
            ((AdmUsersViewModel)DataContext).PropertyChanged += AdmUsers_PropertyChanged;
        }

        private void AdmUsers_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(AdmUsersViewModel.SaleCompareStatus))
            {
                if (((AdmUsersViewModel)sender).SaleCompareStatus == true)
                    this.Dispatcher.Invoke(() =>
                    {
                    });
            }
        }

        /// <summary>
        /// Loads the selected user when users exist, then builds a separate dialog view model,
        /// loads its settings and gives it the main view model's ManagerUserModel.
        /// </summary>
        private void AdmUsersViewModel_StartBranchTypeConfig(object sender, BranchTypeConfigEventArgs e)
        {
            BranchTypeConfigurationViewModel viewModel = new BranchTypeConfigurationViewModel();

            try
            {
                if (e == null) return;

                if (((AdmUsersViewModel)this.DataContext).ManagerUserViewModelList != null && ((AdmUsersViewModel)this.DataContext).ManagerUserViewModelList.Count() > 0)
                    ((AdmUsersViewModel)this.DataContext).UserLoadSelected();

                // The dialog view model is created before the try block so that the catch block
                // can still save its settings.
                var modalWindow = new BranchTypeConfiguration();
                viewModel.LoadSettings();

                // LoadSettings may leave DefaultSettings null, so an empty one is created before
                // ManagerUserModel is assigned.
                if (viewModel.DefaultSettings == null)
                {
                    viewModel.DefaultSettings = new DefaultSettings();
                    viewModel.DefaultSettings.ManagerUserModel = new ManagerUserModel();
                }

                viewModel.DefaultSettings.ManagerUserModel = ((AdmUsersViewModel)this.DataContext).DefaultSettings.ManagerUserModel;

                modalWindow.DataContext = viewModel;
                modalWindow.Owner = Window.GetWindow(this);

                modalWindow.Closed += BranchTypeConfig_Closed;
                modalWindow.ShowDialog();

                // If the dialog is not confirmed, settings are reloaded so that the dialog view
                // model drops unsaved edits.
                if (viewModel.ModalResultOk == false)
                    viewModel.LoadSettings();
            }
            catch
            {
                // On any failure, the dialog's settings are stored as JSON with null members left
                // out, under the per-user settings key, and an error box is shown.
                Settings.Set(RegisterWindowsKeyName._keYNameListByUsers, viewModel.DefaultSettings.AsJson(ignoreNull: true));
                MessageBox.Show(App.Current.MainWindow, "As informações não foram salvas antes de aplicar o filtro, por favor salve os dados.", "Atenção", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void BranchTypeConfig_Closed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles an absent view model by collapsing all gated tabs.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as AdmUsersViewModel;
        
            if (vm != null)
            {
                if (vm.DefaultSettings?.ListUserSettings != null)
                {
                    // Removing the handler before adding it keeps it attached only once when
                    // Loaded fires more than once.
                    vm.DefaultSettings.ListUserSettings.CollectionChanged -= ListUserSettings_CollectionChanged; 
                    vm.DefaultSettings.ListUserSettings.CollectionChanged += ListUserSettings_CollectionChanged;
                }

                SetAllTabsVisibility(vm.IsManagerUserSet());

                DisableCheckboxesIfBrand(vm?.DefaultSettings?.ManagerUserModel?.CompanyType);
            }
            else
            {
                SetAllTabsVisibility(false);
            }
        }

        /// <summary>
        /// Tabs stay visible only while the user list holds at least one entry; the change is
        /// marshalled to the UI thread.
        /// </summary>
        private void ListUserSettings_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (sender is ObservableCollection<ManagerUserModel> list)
            {
                this.Dispatcher.Invoke(() =>
                {
                    SetAllTabsVisibility(list.Count > 0);
                });
            }
        }

        /// <summary>
        /// Each optional tab needs both showTab and its own config flag equal to 1, while the data
        /// tab depends on showTab alone. For example, with showTab true and TabVisEcommerce set to
        /// 0, the e-commerce tab collapses and statistics follows its own flag.
        /// </summary>
        private void SetAllTabsVisibility(bool showTab)
        {
            var saleAnalysisVisibility = CheckTabVisibility(tabAnaliseVendas, "TabVisSKe");
            SetTabVisibility(tabAnaliseVendas, showTab && saleAnalysisVisibility);

            var eCommerceVisibility = CheckTabVisibility(tabEcommerce, "TabVisEcommerce");
            SetTabVisibility(tabEcommerce, showTab && eCommerceVisibility);

            var statiticsVisibility = CheckTabVisibility(tabEstatisticas, "TabVisStatistics");
            SetTabVisibility(tabEstatisticas, showTab && statiticsVisibility);

            SetTabVisibility(tabDados, showTab);

            UpdateVMTabProperties();
        }

        /// <summary>
        /// IsVisible is read instead of Visibility, so a tab's flag is set only when WPF reports
        /// that tab as actually visible; the flags are written only when a manager user is set.
        /// </summary>
        private void UpdateVMTabProperties()
        {
            var vm = DataContext as AdmUsersViewModel;

            if (vm != null && vm.IsManagerUserSet())
            {
                vm.DefaultSettings.ManagerUserModel.IsStatisticsTabEnabled = tabEstatisticas.IsVisible;
                vm.DefaultSettings.ManagerUserModel.IsEcommerceTabEnabled = tabEcommerce.IsVisible;
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // The view model is disposed when the window closes.
            if (this.DataContext != null )
                (this.DataContext as AdmUsersViewModel).Dispose();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Opens the link through the shell; marking the event handled stops the Hyperlink's
            // own navigation.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        /// <summary>
        /// Runs on the UI thread. For a new user, the list selection is cleared first so the editor
        /// does not start from the selected entry.
        /// </summary>
        private void AdmUsersViewModel_StartChangeUser(object sender, ChangeUserEventArgs e)
        {
            if (e == null) return;

            this.Dispatcher.Invoke(() =>
            {
                if (e.NewUser)
                {
                    ListUsers.UnselectAll();
                }

                SetDataContextObjects();

                var modalWindow = new EditUser();
                ((EditUserViewModel)modalWindow.DataContext).IsNewUser = e.NewUser;
                ((EditUserViewModel)modalWindow.DataContext).AdmUsersVM = (AdmUsersViewModel)this.DataContext;
                // Any wait cursor still overriding the application is reset before the modal
                // editor opens.
                Mouse.OverrideCursor = Cursors.Arrow;
                modalWindow.Owner = Window.GetWindow(this);
                modalWindow.ShowDialog();
            });
        }

        /// <summary>
        /// Creates DefaultSettings and ManagerUserModel when they are missing, so that the dialogs
        /// opened after this call can use them.
        /// </summary>
        private void SetDataContextObjects()
        {
            if ((this.DataContext as AdmUsersViewModel).DefaultSettings == null)
            {
                (this.DataContext as AdmUsersViewModel).DefaultSettings = new DefaultSettings();
            }

            if ((this.DataContext as AdmUsersViewModel).DefaultSettings.ManagerUserModel == null)
            {
                (this.DataContext as AdmUsersViewModel).DefaultSettings.ManagerUserModel = new ManagerUserModel();
            }
        }

        private void AdmUsersViewModel_StartConfirmPassword(object sender, ConfirmPasswordEventArgs e)
        {
        }

        private void SaleAnalysisStartDate_Loaded(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.Invoke(() =>
            {
                // Preselects the current date and time when the picker loads.
                SaleAnalysisStartDate.SelectedDate = DateTime.Now;
            });
        }

        private void SaleAnalysisEndDate_Loaded(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.Invoke(() =>
            {
                // Same default as the start date, so the initial range covers only today.
                SaleAnalysisEndDate.SelectedDate = DateTime.Now;
            });
        }

        /// <summary>
        /// Shows a wait cursor and builds a maximized compare window from the current
        /// DefaultSettings. SaleAnalysisCompare receives the button's CommandParameter; on success
        /// the window opens, and otherwise the view model's error text appears with MessageCode
        /// cast to the message box icon.
        /// </summary>
        private void btnConferencia_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                var button = sender as Button;
                var differencesCompare = new DifferencesCompare() { Owner = Window.GetWindow(this) };
                var differencesCompareViewModel = new DifferencesCompareViewModel(((AdmUsersViewModel)this.DataContext).DefaultSettings);

                differencesCompare.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                differencesCompare.WindowState = WindowState.Maximized;
                differencesCompare.DataContext = differencesCompareViewModel;

                if (differencesCompareViewModel.SaleAnalysisCompare(button.CommandParameter))
                {
                    Mouse.OverrideCursor = null;
                    differencesCompare.ShowDialog();
                }
                else
                {
                    MessageBox.Show(App.Current.MainWindow, differencesCompareViewModel.ErrorMessage(), "Integrador", MessageBoxButton.OK, (MessageBoxImage)differencesCompareViewModel.MessageCode);
                }

                // Reached after the dialog closes or the message box is dismissed, which restores
                // the normal cursor.
                Mouse.OverrideCursor = null;
            }
            catch (Exception ex)
            {
                // Shows the full exception text, stack trace included.
                MessageBox.Show(ex.ToString(), "Integrador");
            }
        }

        private void ShowLogin()
        {
            // Index 4 is tested together with the Logged flag, so the prompt appears only until a
            // login succeeds.
            if (tabControlConfigs.SelectedIndex == 4 && !Logged)
            {
                var _window = new SaleAnalysisLogin();
                _window.Owner = Window.GetWindow(this);
                _window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                _window.AdmUsers = this;
                // DisableControls runs before ShowDialog, so the login window opens with those
                // controls already disabled.
                _window.txtPassword.Focus();

                _window.DisableControls();
                _window.ShowDialog();
                // Focus then moves to the stores control on the sales analysis tab.
                Logged = _window.IsLogged;
                SaleAnalysisStores.Focus();
            }
        }

        #region Validação de campos

        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            // The pattern matches any run of non-digits, so typed text such as "a" or "-" is
            // rejected while "5" goes through.
            var regex = new Regex("[^0-9]+");

            e.Handled = regex.IsMatch(e.Text);
        }

        #endregion Validação de campos

        /// <summary>
        /// Every tab except tabConfigs needs a manager user to be set. Without one, selection goes
        /// back to tabConfigs, an error box is shown, and the event is marked handled to stop
        /// further routing.
        /// </summary>
        private void OnTabSelected(object sender, RoutedEventArgs e)
        {
            var tab = sender as TabItem;
            if (tab == null) return;

            var vm = DataContext as AdmUsersViewModel;

            if (vm != null)
            {
                if (tab.Name != "tabConfigs" && !vm.IsManagerUserSet())
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        tab.IsSelected = false;
                        tabConfigs.IsSelected = true;
                        MessageBox.Show(App.Current.MainWindow, "É obrigatório ter um usuário selecionado.", "Atenção", MessageBoxButton.OK, MessageBoxImage.Error);
                    });

                    e.Handled = true;
                    return;
                }

                // Checkbox state is refreshed on each allowed tab change in case the selected
                // user's company type has changed.
                DisableCheckboxesIfBrand(vm.DefaultSettings?.ManagerUserModel?.CompanyType);
            }

            // The null-conditional check lets this run when the tab is not yet created.
            if (tabAnaliseVendas?.IsSelected == true)
            {
                ShowLogin();
            }
        }
    }
}
