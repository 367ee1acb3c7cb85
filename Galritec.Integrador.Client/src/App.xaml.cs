/*
 * Reports unhandled exceptions, from the WPF dispatcher or from any thread of the AppDomain, in a
 * modal box owned by the main window. At startup it also sets the process-wide server certificate
 * check and Settings.IsolatedAccess before the base startup runs.
 */
using System;
using System.Windows;
using System.Net;
using System.Net.Security;
using System.Windows.Threading;
using System.Security.Cryptography.X509Certificates;

namespace Galritec.Integrador.Client
{
    /// <summary>
    /// Lógica interna para App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            // Eventos de exceção
            Application.Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object and may not be an Exception, so a generic message
            // covers that case.
            if (e.ExceptionObject is Exception exc)
                MessageBox.Show(Application.Current.MainWindow, "Exceção no domínio da aplicação:\r\n\r\n" + exc.GetCompleteExceptionMessage(false),
                    "Atenção", MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                MessageBox.Show(Application.Current.MainWindow, "Exceção no domínio da aplicação.", "Atenção", MessageBoxButton.OK, MessageBoxImage.Hand);
        }

        private void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            if (e.Exception is Exception exc)
                MessageBox.Show(Application.Current.MainWindow, "Exceção na aplicação:\r\n\r\n" + exc.GetCompleteExceptionMessage(false),
                    "Atenção", MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                MessageBox.Show(Application.Current.MainWindow, "Exceção na aplicação.", "Atenção", MessageBoxButton.OK, MessageBoxImage.Hand);

            // Marking the exception handled keeps the dispatcher running, so the application
            // survives UI-thread errors.
            e.Handled = true;
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // This lambda accepts a server certificate only when there are no SSL policy errors,
            // and it replaces any earlier process-wide callback.
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;

            // Set before base.OnStartup so handlers of the Startup event already see it.
            Settings.IsolatedAccess = true;

            base.OnStartup(e);
        }
    }
}
