/*
 * Creates a new, unopened SQL Server connection from a connection string for callers to open.
 */
using System.Data.Common;

namespace Galritec.Integrador.Framework
{
    public class DbConnGeneric
    {
        public DbConnection GetDbConnection(string ConnectionString)
        {
            return new System.Data.SqlClient.SqlConnection(ConnectionString);
        }
    }
}
