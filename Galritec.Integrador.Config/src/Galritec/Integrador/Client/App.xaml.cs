/*
 * Application startup sets a certificate check for outgoing HTTPS and gives every DatePicker
 * Brazilian Portuguese formatting. When started with the checkservice argument, it verifies the
 * service credentials and exits. Otherwise it verifies the service setup and continues normal
 * startup. Failures of either service check are swallowed, so the process still exits or the
 * window still opens.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Galritec.Integrador.Framework;

namespace Galritec.Integrador.Client
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        #region Protected Methods

        protected override void OnStartup(StartupEventArgs e)
        {
            // Accepts a server certificate only when the platform reports no SSL policy errors, so
            // a certificate with any such error fails the connection.
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;

            var style = new Style(typeof(DatePicker));
            style.Setters.Add(new Setter(FrameworkElement.LanguageProperty, XmlLanguage.GetLanguage("pt-BR")));

            // Because it is keyed by the DatePicker type, this style becomes an implicit style
            // applied to every DatePicker in the application.
            this.Resources.Add(typeof(DatePicker), style);

            if (e.Args?.Count() >= 1 && e.Args[0] == "checkservice")
            {
                try
                {
                    Framework.ClientUpdate.VerifyServiceCredentials("Integrador Único");
                }
                catch
                {
                }
                // Shutdown does not return from this method; the return skips the setup check below.
                Current.Shutdown();
                return;
            }

            try
            {
                Framework.ClientUpdate.VerifyServiceSetup("Integrador Único");
            }
            catch
            {
            }

            try
            {
                base.OnStartup(e);
            }
            catch (Exception ex)
            {
                // An exception from base startup is shown to the user instead of ending the
                // process.
                MessageBox.Show(ex.GetCompleteExceptionMessage(false));
            }
        }

        #endregion protected

        #region Private Methods

        private void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            var exc = e.Exception;
        }

        #endregion Private Methods
    }
}
