using Ionic.Zip;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Net.Cache;
using System.Threading;

namespace Galritec.Framework.DataIntegration
{
    public class BaseIntegration
    {
        protected int _rowCount;

        protected const int _commandTimeout = 900;
        protected string _databaseConnectionString;

        public BaseIntegration()
        {
            // If the connection string is absent, _databaseConnectionString stays null.
            if (ConfigurationManager.ConnectionStrings["DataIntegrationConnection"] != null)
            {
                _databaseConnectionString = ConfigurationManager.ConnectionStrings["DataIntegrationConnection"].ConnectionString;
            }
            // A thread that constructs an integration gets the process name as its thread name;
            // the name can be set once only, so a thread already named keeps its name.
            if (Thread.CurrentThread.Name == null)
                Thread.CurrentThread.Name = Process.GetCurrentProcess().ProcessName;
        }
    }
}
