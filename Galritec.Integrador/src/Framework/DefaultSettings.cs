using System.Data.SqlClient;
using Galritec.Cloud.Model;

namespace Galritec.Integrador.Framework
{
    /// <summary>
    /// The settings JSON stored under "Parametros Integrador Galritec" (users, local database,
    /// service flag): the cloud model's settings under the name the engine and the config use.
    /// </summary>
    public class DefaultSettings : DefaultSettingsModel
    {
        /// <summary>
        /// Builds the connection string from the local settings. With Windows authentication the
        /// user ID and password are blanked so only integrated security applies; a null user or
        /// password becomes an empty string.
        /// </summary>
        public string GetConnectionString()
        {
            var sqlConnectionStringBuilder = new SqlConnectionStringBuilder
            {
                ApplicationName = "Integrador Único",
                DataSource = LocalServer,
                InitialCatalog = LocalDatabase,
                IntegratedSecurity = LocalWindowsAuthentication,
                UserID = LocalWindowsAuthentication ? "" : LocalUsername ?? "",
                Password = LocalWindowsAuthentication ? "" : LocalPassword ?? "",
                ConnectTimeout = 15
            };
            return sqlConnectionStringBuilder.ConnectionString;
        }
    }
}
