using System.Data;
using System.Data.SqlClient;

/// <summary>
/// Narrowing string parameters to non-Unicode types lets them match VARCHAR and CHAR columns
/// without implicit conversion on the server side.
/// </summary>
public static class SqlCommandExtension
{
    /// <summary>
    /// Adjusts string parameters from NVARCHAR to VARCHAR and NCHAR to CHAR.
    /// </summary>
    /// <param name="command">The command containing the parameters.</param>
    public static void CleanUpStringParameters(this SqlCommand command)
    {
        if (command == null || command.Parameters == null || command.Parameters.Count == 0) return;
        foreach (SqlParameter param in command.Parameters)
        {
            // Only NVarChar and NChar are touched; every other SqlDbType, including NText, is left
            // as it was.
            if (param.SqlDbType == SqlDbType.NVarChar) param.SqlDbType = SqlDbType.VarChar;
            else if (param.SqlDbType == SqlDbType.NChar) param.SqlDbType = SqlDbType.Char;
        }
    }
}
