/*
 * Keeps a local Windows service installed and running under the account stored in settings, and
 * fetches remote upload and download request flags. CheckForUpdateMultiUser sends the entry
 * assembly version to the remote settings call and copies the returned flags into static
 * properties that other code can read. VerifyServiceSetup installs the service when it is absent.
 * VerifyServiceCredentials does the account step on its own. Both read the user and password
 * settings and compare the user with the service's logon account through WMI. When they differ,
 * both grant the logon right, change the account and restart the service.
 */
using System;
using System.Linq;
using Galritec.ServiceClient;
using Galritec.Model;
using System.Management;
using System.ServiceProcess;
using Microsoft.WindowsAzure.Storage.Blob;
using Microsoft.WindowsAzure.Storage;
using System.Data.SqlClient;

namespace Galritec.Integrador.Framework
{
    public class ClientUpdate
    {
        /// <summary>
        /// Copied into the service client's static Staging before each settings call, so it must be
        /// set before CheckForUpdateMultiUser runs.
        /// </summary>
        public static bool Staging { get; set; }

        /// <summary>
        /// These flags change only when a settings call succeeds; a failed call leaves their
        /// previous values in place.
        /// </summary>
        public static bool CustomerUploadRequest { get; set; }
        public static bool ProductUploadRequest { get; set; }
        public static bool SaleUploadRequest { get; set; }
        public static bool InventoryUploadRequest { get; set; }
        public static bool EcommerceDownloadRequest { get; set; }

        public static bool CheckForUpdate(bool autoDownload = true)
        {
            return false;
        }
        public static bool CheckForUpdateMultiUser(bool autoDownload = true, string clientId = "", string RemoteUser = "", string RemotePassword = "")
        {
            bool exit = false;
            try
            {
                var assemblyInfo = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
                string version = string.Format("{0}.{1}.{2}", assemblyInfo.Major, assemblyInfo.Minor, assemblyInfo.Build);
                string codigo_mudanca = "Integrador";

                GalritecServiceClient.Staging = ClientUpdate.Staging;
                GalritecServiceClient galritec = new GalritecServiceClient(AppSettingsJaldaNia.UniqueUrlGalritec, RemoteUser, RemotePassword, AppSettingsJaldaNia.UniqueClientId, 30);
                GetSettingsResult resp = galritec.GetSettings(clientId, version, "000000" , "000", codigo_mudanca, "", 0, null, null);

                // Any exception above, including from a null response, is swallowed by the catch
                // below, so none of these assignments happen.
                ClientUpdate.CustomerUploadRequest = resp.CustomerUploadRequest;
                ClientUpdate.ProductUploadRequest = resp.ProductUploadRequest;
                ClientUpdate.SaleUploadRequest = resp.SaleUploadRequest;
                ClientUpdate.InventoryUploadRequest = resp.InventoryUploadRequest;
                ClientUpdate.EcommerceDownloadRequest = resp.EcommerceDownloadRequest;
            }
            catch { }

            return exit;
        }

        public static void VerifyServiceCredentials(string serviceName)
        {
            string user = Settings.Get("Servico usuário");
            string password = Settings.Get("Servico senha");

            // With no user configured the method changes nothing, not even the service state.
            if (string.IsNullOrWhiteSpace(user))
                return;

            // Returns when no service with this name is installed.
            var actualService = ServiceController.GetServices().FirstOrDefault(it => it.ServiceName == serviceName);

            if (actualService == null)
                return;

            string objPath = string.Format("Win32_Service.Name='{0}'", "Integrador Único");
            using (System.Management.ManagementObject service = new System.Management.ManagementObject(new ManagementPath(objPath)))
            {
                string serviceRuning = service["StartName"].ToString() ?? "";

                // A user without a backslash is compared as a local account, e.g. "svc" becomes
                // ".\svc"; case is ignored, and a match means no change or restart is needed.
                if (serviceRuning.Equals(user.Contains("\\")? user : ".\\" + user, StringComparison.InvariantCultureIgnoreCase))
                    return;
            }

            // Grants log-on-as-a-service first so the service can start under the new account.
            long exitw = LsaUtility.SetRight(user, "SeServiceLogonRight");
            ServiceHelper.ChangeServiceAccountInfo(serviceName, user.Contains("\\") ? user : ".\\" + user, password);
            

            // The new account only takes effect on restart, so a running service is stopped and
            // given five seconds before Start.
            if (actualService.Status != ServiceControllerStatus.Stopped)
            {
                actualService.Stop();
                System.Threading.Thread.Sleep(5000);
            }

            actualService.Start();
        }

        public static void VerifyServiceSetup(string serviceName)
        {
            // Only a missing service is handled; an existing one is left exactly as it is.
            var actualService = ServiceController.GetServices().FirstOrDefault(it => it.ServiceName == serviceName);

            if (actualService != null)
                return;

            // The same name is passed as both arguments, and the executable is taken from the
            // application base directory.
            ServiceHelper.InstallService(serviceName, serviceName, AppDomain.CurrentDomain.BaseDirectory + "Galritec.Integrador.exe");

            // Looked up again because the earlier lookup returned null; if installation failed the
            // method just returns.
            actualService = ServiceController.GetServices().FirstOrDefault(it => it.ServiceName == serviceName);

            if (actualService == null)
                return;

            string user = Settings.Get("Servico usuário");
            string password = Settings.Get("Servico senha");

            // With no user configured the new service starts under whatever account installation
            // gave it.
            if (!string.IsNullOrWhiteSpace(user))
            {
                string objPath = string.Format("Win32_Service.Name='{0}'", "Integrador Único");
                using (System.Management.ManagementObject service = new System.Management.ManagementObject(new ManagementPath(objPath)))
                {
                    string serviceRuning = service["StartName"].ToString() ?? "";

                    // A matching account returns here without calling Start.
                    if (serviceRuning.Equals(user.Contains("\\") ? user : ".\\" + user, StringComparison.InvariantCultureIgnoreCase))
                        return;
                }

                long exitw = LsaUtility.SetRight(user, "SeServiceLogonRight");
                ServiceHelper.ChangeServiceAccountInfo(serviceName, user.Contains("\\") ? user : ".\\" + user, password);


                if (actualService.Status != ServiceControllerStatus.Stopped)
                {
                    actualService.Stop();
                    System.Threading.Thread.Sleep(5000);
                }
            }

            // Reached after account setup or when no user is set, so a freshly installed service
            // is started in either case.
            actualService.Start();
        }
    }
}
