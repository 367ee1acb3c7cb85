/*
 * Rewrites a SqlCommand's Unicode string parameter types to their non-Unicode SQL types; SqlHelper
 * calls it after adding parameters to its commands.
 */
using System.Data.SqlClient;

namespace Galritec
{
    public static class SqlCommandExtension
    {
        public static void CleanUpStringParameters(this SqlCommand command)
        {
            // A null command or an empty parameter collection makes this a no-op.
            if (command == null || command.Parameters == null || command.Parameters.Count == 0)
            {
                return;
            }

            foreach (SqlParameter param in command.Parameters)
            {
                // Only the declared type changes; parameter values are left as set.
                if (param.SqlDbType == System.Data.SqlDbType.NVarChar)
                {
                    param.SqlDbType = System.Data.SqlDbType.VarChar;
                }
                else if (param.SqlDbType == System.Data.SqlDbType.NChar)
                {
                    param.SqlDbType = System.Data.SqlDbType.Char;
                }
            }
        }
    }
}
