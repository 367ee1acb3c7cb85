/*
 * Extension helpers for ADO.NET commands; CreateDataAdapter asks the provider factory that matches
 * the given connection to build a data adapter.
 */
using System.Data.Common;

public static class DbCommandExtension
{
    public static void CleanUpStringParameters(this DbCommand command)
    {
        if (command == null || command.Parameters == null || command.Parameters.Count == 0) return;
        foreach (DbParameter param in command.Parameters)
        {
        }
    }

    public static DbDataAdapter CreateDataAdapter(DbConnection connection)
    {
        return DbProviderFactories.GetFactory(connection).CreateDataAdapter();
    }
}
