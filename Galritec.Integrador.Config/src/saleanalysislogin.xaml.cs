/*
 * Password prompt that unlocks the sale-analysis controls of an AdmUsers view. The caller must set
 * AdmUsers before the user confirms, since both enabling and disabling write straight to its
 * controls. On confirm, the typed password is compared with the SKePwKey app setting. A match
 * enables the controls, sets IsLogged and closes the window; a mismatch shows an error, disables
 * the controls and clears the field for another try.
 */
using System;
using System.Configuration;
using System.Windows;
using System.Windows.Controls;
using Galritec.Integrador.Framework;

namespace Galritec.Integrador.Config
{
    /// <summary>
    /// Interaction logic for SaleAnalysisLogin.xaml
    /// </summary>
    public partial class SaleAnalysisLogin : Window
    {
        public AdmUsers AdmUsers { get; set; }

        public bool IsLogged { get; set; }

        public SaleAnalysisLogin()
        {
            InitializeComponent();
            InitializeAdmComponent();
        }

        /// <summary>
        /// Returns at once when _contentLoaded is already set; otherwise it sets the flag and loads
        /// admusers.xaml into this window.
        /// </summary>
        private void InitializeAdmComponent()
        {
            if (_contentLoaded) return;
            {
                _contentLoaded = true;
                var resourceLocater = new System.Uri("/Galritec.Integrador.Config;component/admusers.xaml", System.UriKind.Relative);
                System.Windows.Application.LoadComponent(this, resourceLocater);
            }
        }

        /// <summary>
        /// Habilita controles de origem, datas picker e botão de Conferencia
        /// </summary>
        private void EnableControls()
        {
            // Unlike DisableControls, this also makes the store list and both date pickers
            // visible.
            IsLogged = true;

            AdmUsers.lblStore.IsEnabled = true;
            AdmUsers.lblStore.IsEnabled = true;
            AdmUsers.lblStart.IsEnabled = true;
            AdmUsers.lblEnd.IsEnabled = true;
            AdmUsers.SaleAnalysisStores.IsEnabled = true;
            AdmUsers.SaleAnalysisStores.Visibility = Visibility.Visible;
            AdmUsers.SaleAnalysisStartDate.Visibility = Visibility.Visible;
            AdmUsers.SaleAnalysisEndDate.Visibility = Visibility.Visible;
            AdmUsers.SaleAnalysisStartDate.IsEnabled = true;
            AdmUsers.SaleAnalysisEndDate.IsEnabled = true;
            AdmUsers.btnConferencia.IsEnabled = true;
        }

        /// <summary>
        /// Desabilita controles de origem, datas picker e botão de Conferencia
        /// </summary>
        public void DisableControls()
        {
            // Only disables the controls; visibility set by EnableControls is left as it is.
            IsLogged = false;

            AdmUsers.lblStore.IsEnabled = false;
            AdmUsers.lblStore.IsEnabled = false;
            AdmUsers.lblStart.IsEnabled = false;
            AdmUsers.lblEnd.IsEnabled = false;
            AdmUsers.SaleAnalysisStores.IsEnabled = false;
            AdmUsers.SaleAnalysisStartDate.IsEnabled = false;
            AdmUsers.SaleAnalysisEndDate.IsEnabled = false;
            AdmUsers.btnConferencia.IsEnabled = false;
        }

        /// <summary>
        /// Limpa campo da senha
        /// </summary>
        private void ClearActualControls()
        {
            this.txtPassword.Password = "";
            this.txtPassword.Focus();
        }

        /// <summary>
        /// Autentica usuário especial para visualização da Conferência e Tela de Origem
        /// </summary>
        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            // With the setting missing or empty, the click does nothing and the window stays open.
            if (!ConfigurationManager.AppSettings["SKePwKey"].IsNullOrEmpty()) // Pw de conferência encontrada?
            {
                if (txtPassword.Password.ToString() == System.Convert.ToString(ConfigurationManager.AppSettings["SKePwKey"]))
                {
                    EnableControls();
                    // Closes only after the controls are enabled, so the caller sees IsLogged true
                    // once the window is gone.
                    Close();
                }
                else
                {
                    MessageBox.Show("Credenciais inválidas", caption: "Integrador", button: MessageBoxButton.OK, icon: MessageBoxImage.Hand);
                    DisableControls();
                    // Focus returns to the emptied password box for a retry.
                    ClearActualControls();
                }
            }
        }
    }
}
