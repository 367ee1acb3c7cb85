/*
 * Names two database targets, SQLite and SQL Server, numbered 1 and 2.
 */
namespace Galritec.Framework.DataIntegration
{
    public enum TypeIntegrationDatabase
    {
        SQlite = 1,
        SQLServer = 2
    }
}
