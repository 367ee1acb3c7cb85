/*
 * Static data-access helpers over ADO.NET: opening connections with retry, running commands on
 * open connections supplied by the caller, reading configuration parameters through a five-minute
 * in-memory cache, listing a tenant's enabled modules and channels, and inspecting SQLite table
 * definitions. Opening flows from OpenConnection to OpenWithRetry and its Polly retry policy. Each
 * SqlConnection command overload funnels into one implementation per operation, and those
 * implementations convert NVarChar and NChar parameters to VarChar and Char before running. The
 * parameter readers open their own read-only connection, share MemoryCache.Default under
 * tenant-keyed strings, and convert values with the en-US culture held in usCulture.
 */
using Polly;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace Galritec
{
    public static class SqlHelper
    {
        /// <summary>
        /// Selects which check ExistsObject runs once the table definition is found; Default makes
        /// it return false.
        /// </summary>
        public enum TypeObjectInTableEnum
        {
            Table = 1,
            Column = 2,
            ForeignKey = 3,
            Default = 4
        }

        /// <summary>
        /// Every Convert.ChangeType call here uses this en-US culture, so numeric and date text
        /// parse the same whatever the thread culture; for example "1.5" converts to 1.5 as a
        /// decimal.
        /// </summary>
        private static readonly System.Globalization.CultureInfo usCulture;

        /// <summary>
        /// Set by batch loaders around a run of commands on one connection; connections are never
        /// closed here, so it only records the caller's intent.
        /// </summary>
        public static bool KeepOpen { get; set; }

        /// <summary>
        /// Opens the connection, trying three times more with a growing pause on a transient failure.
        /// An open connection is left as it is (DataIntegration.GetScriptSQL opens its connection
        /// again before each source query).
        /// </summary>
        public static void OpenWithRetry(this DbConnection connection)
        {
            // Returning early matters because SqlConnection.Open on an already open connection
            // throws InvalidOperationException.
            if (connection.State == ConnectionState.Open)
                return;
            // Only DbException is retried, with pauses of 1, 2 and 3 seconds (the attempt number
            // as seconds); after the fourth failure the last exception propagates.
            Policy.Handle<DbException>()
                .WaitAndRetry(3, attempt => TimeSpan.FromSeconds(attempt))
                .Execute(() => connection.Open());
        }

        static SqlHelper()
        {
            usCulture = new System.Globalization.CultureInfo("en-US");
        }

        /// <summary>
        /// Any failure, retries exhausted or not, becomes a plain Exception whose message is a
        /// fixed prefix plus e.GetCompleteExceptionMessage(); the original is not attached as
        /// InnerException.
        /// </summary>
        public static void OpenConnection(this DbConnection connection)
        {
            try
            {
                connection.OpenWithRetry();
            }
            catch (Exception e)
            {
                throw new Exception($"Erro ao abrir conexão com banco de dados: {e.GetCompleteExceptionMessage()}");
            }
        }

        /// <summary>
        /// Uses a 60-second timeout and CommandType.Text by resolving to the SqlConnection
        /// overloads below, which convert string parameter types.
        /// </summary>
        public static int ExecuteNonQuery(SqlConnection connection, string commandText, params SqlParameter[] parameters)
        {
            return ExecuteNonQuery(connection, 60, commandText, parameters);
        }

        /// <summary>
        /// DbConnection version: unlike the SqlConnection overloads it leaves string parameter
        /// types unchanged. The connection must already be open, since nothing here opens it.
        /// </summary>
        public static int ExecuteNonQuery(DbConnection connection, string commandText, CommandType commandType, int timeout, params DbParameter[] parameters)
        {
            try
            {
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = commandText;
                    command.CommandTimeout = timeout;
                    command.CommandType = commandType;

                    // With params syntax the array is never null; an explicitly passed null array
                    // makes Count() throw ArgumentNullException.
                    if (parameters.Count() > 0)
                    {
                        command.Parameters.AddRange(parameters);
                    }

                    return command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static int ExecuteNonQuery(SqlConnection connection, int timeout, string commandText, params SqlParameter[] parameters)
        {
            return ExecuteNonQuery(connection, timeout, commandText, CommandType.Text, parameters);
        }

        /// <summary>
        /// Shared end point of the SqlConnection ExecuteNonQuery overloads; returns the
        /// affected-row count reported by the server.
        /// </summary>
        public static int ExecuteNonQuery(SqlConnection connection, int timeout, string commandText, CommandType commandType, params SqlParameter[] parameters)
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText = commandText;
                command.CommandTimeout = timeout;
                command.CommandType = commandType;

                if (parameters.Count() > 0)
                {
                    command.Parameters.AddRange(parameters);
                    // The conversion runs after AddRange on the caller's own SqlParameter objects,
                    // so they keep VarChar or Char if reused elsewhere.
                    command.CleanUpStringParameters();
                }

                return command.ExecuteNonQuery();
            }
        }

        public static SqlDataReader ExecuteDataReader(this SqlConnection connection, int timeout, string commandText, params SqlParameter[] parameters)
        {
            return ExecuteDataReader(connection, timeout, commandText, CommandType.Text, parameters);
        }

        /// <summary>
        /// The command is disposed on return but the reader stays usable; the caller owns the
        /// returned reader and must dispose it, and the connection is occupied by it until then.
        /// </summary>
        public static SqlDataReader ExecuteDataReader(this SqlConnection connection, int timeout, string commandText, CommandType commandType, params SqlParameter[] parameters)
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText = commandText;
                command.CommandTimeout = timeout;
                command.CommandType = commandType;

                if (parameters.Count() > 0)
                {
                    command.Parameters.AddRange(parameters);
                    command.CleanUpStringParameters();
                }

                return command.ExecuteReader();
            }
        }

        public static object ExecuteScalar(SqlConnection connection, string commandText, params SqlParameter[] parameters)
        {
            return ExecuteScalar(connection, 60, commandText, parameters);
        }

        /// <summary>
        /// The cast unboxes, so T must match the returned column type exactly (an int column read
        /// as long throws InvalidCastException); no rows gives null, which throws for a
        /// non-nullable value T, and a NULL value comes back as DBNull, which fails the cast.
        /// </summary>
        public static T ExecuteScalar<T>(SqlConnection connection, string commandText, params SqlParameter[] parameters)
        {
            return (T)ExecuteScalar(connection, 60, commandText, parameters);
        }

        /// <summary>
        /// CommandType is left at its default, Text; the result is the first column of the first
        /// row, or null when there are no rows.
        /// </summary>
        public static object ExecuteScalar(SqlConnection connection, int timeout, string commandText, params SqlParameter[] parameters)
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText = commandText;
                command.CommandTimeout = timeout;

                if (parameters.Count() > 0)
                {
                    command.Parameters.AddRange(parameters);
                    command.CleanUpStringParameters();
                }

                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Returns a tenant or loyalty program parameter converted to T, taken from MemoryCache
        /// when present and otherwise from the database; a blank name returns (T)null, which is
        /// null for reference and nullable T and throws NullReferenceException for other value
        /// types.
        /// </summary>
        public static T GetParameterValue<T>(int tenantId, string parameterName, bool preserveCase = false, int loyaltyProgramId = 0)
        {
            object result = null;

            if (string.IsNullOrWhiteSpace(parameterName))
            {
                return (T)result;
            }

            // Normalising the name makes the cache key ignore case and outer spaces: tenant 5,
            // program 0 and " maxItems " give TenantId:5LoyaltyProgramId:0Parameter:MAXITEMS.
            parameterName = parameterName.Trim().ToUpper();

            try
            {
                // A cached value of another type makes the cast throw; the empty catch then falls
                // through to the database read.
                if (System.Runtime.Caching.MemoryCache.Default.Get($"TenantId:{tenantId}LoyaltyProgramId:{loyaltyProgramId}Parameter:{parameterName}", null) != null)
                {
                    result = (T)System.Runtime.Caching.MemoryCache.Default.Get($"TenantId:{tenantId}LoyaltyProgramId:{loyaltyProgramId}Parameter:{parameterName}", null);
                }
            }
            catch { }

            if (result == null)
            {
                // tType strips Nullable, so int? converts through int, because Convert.ChangeType
                // does not convert to Nullable types.
                var tType = (Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));

                using (var sqlConn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["DefaultConnectionReadOnly"].ConnectionString))
                {
                    OpenConnection(sqlConn);
                    using (var sqlComm = sqlConn.CreateCommand())
                    {
                        // A nonzero loyalty program id switches to the loyalty function; tenantId
                        // is then not sent to the database and only shapes the cache key.
                        if (loyaltyProgramId == 0)
                        {
                            sqlComm.CommandText = @"SELECT Value, DataType, Nullable FROM dbo.GalritecGetParameterValue(@TenantId, @ParameterName)";
                            sqlComm.Parameters.Add(new SqlParameter("@TenantId", tenantId));
                        }
                        else
                        {
                            sqlComm.CommandText = @"SELECT Value, DataType, Nullable FROM dbo.GalritecGetLoyaltyParameterValue(@LoyaltyProgramId, @ParameterName)";
                            sqlComm.Parameters.Add(new SqlParameter("@LoyaltyProgramId", loyaltyProgramId));
                        }

                        sqlComm.Parameters.Add(new SqlParameter("@ParameterName", parameterName));
                        sqlComm.CleanUpStringParameters();

                        using (var sqlReader = sqlComm.ExecuteReader())
                        {
                            if (sqlReader.Read())
                            {
                                // When the row is flagged nullable (third column) and Value is
                                // NULL or blank, the DataType code picks a default: 1, 4 or 5 give
                                // 0, 3 gives false, 2 gives an empty string, 6 gives
                                // DateTime.MinValue, any other code leaves null. The later
                                // conversion turns it into T, so code 4 with T decimal ends as 0m.
                                if (sqlReader.GetBoolean(2) && (sqlReader.IsDBNull(0) || string.IsNullOrWhiteSpace(sqlReader.GetString(0))))
                                {
                                    switch (sqlReader.GetInt32(1))
                                    {
                                        case 1:
                                        case 4:
                                        case 5:
                                            result = 0;
                                            break;
                                        case 3:
                                            result = false;
                                            break;
                                        case 2:
                                            result = "";
                                            break;
                                        case 6:
                                            result = DateTime.MinValue;
                                            break;
                                    }
                                }
                                else if (sqlReader.GetInt32(1) == 3)
                                {
                                    // Code 3 is read as a boolean: true only when the upper-cased
                                    // text equals SIM, false for any other text.
                                    result = (T)Convert.ChangeType((sqlReader.GetString(0).ToUpper() == "SIM"), tType, usCulture);
                                }
                                else
                                {
                                    // Other codes convert the raw column value with the en-US
                                    // culture; a NULL value gives default(T).
                                    result = !sqlReader.IsDBNull(0) ? (T)Convert.ChangeType(sqlReader.GetValue(0), tType, usCulture) : default(T);
                                }
                            }
                        }
                    }

                    // Only exact bool gets false here; bool? keeps null.
                    if (result == null && typeof(T) == typeof(bool))
                    {
                        result = false;
                    }

                    // This second conversion brings the switch defaults to T, such as int 0 to
                    // decimal; conversion failures here and above are not caught and reach the
                    // caller.
                    result = result != null ? (T)Convert.ChangeType(result, tType, usCulture) : default(T);

                    // Strings are trimmed and, unless preserveCase is set, upper-cased; the cache
                    // key ignores preserveCase, so for five minutes every caller gets the form
                    // stored by the first call.
                    if (result is string)
                    {
                        result = ((result ?? "") as string).Trim();

                        if (!preserveCase)
                        {
                            result = ((result ?? "") as string).ToUpper();
                        }
                    }

                    // Null results are never cached, so a missing parameter queries the database
                    // on every call, while an empty string is cached.
                    if (result != null)
                    {
                        try
                        {
                            // Absolute expiry: the entry drops five minutes after being set,
                            // however often it is read.
                            System.Runtime.Caching.MemoryCache.Default.Set($"TenantId:{tenantId}LoyaltyProgramId:{loyaltyProgramId}Parameter:{parameterName}", result,
                            new System.Runtime.Caching.CacheItemPolicy { AbsoluteExpiration = DateTimeOffset.Now.AddMinutes(5) }, null);
                        }
                        catch { }
                    }

                    sqlConn.Close();
                }
            }

            return (T)result;
        }

        /// <summary>
        /// Reads a system-wide parameter by name only; tenantId is used just in the cache key, so
        /// each tenant caches its own copy, and the missing LoyaltyProgramId part keeps these keys
        /// apart from GetParameterValue's.
        /// </summary>
        public static T GetSystemParameterValue<T>(string parameterName, int tenantId)
        {
            object result = null;

            if (parameterName.IsNullOrEmpty())
            {
                return (T)result;
            }

            parameterName = parameterName.Trim().ToUpper();

            if (result == null)
            {
                try
                {
                    if (System.Runtime.Caching.MemoryCache.Default.Get($"TenantId:{tenantId}Parameter:{parameterName}", null) != null)
                    {
                        result = (T)System.Runtime.Caching.MemoryCache.Default.Get($"TenantId:{tenantId}Parameter:{parameterName}", null);
                    }
                }
                catch { }

                // Cache hits return as stored, without trimming or conversion.
                if (result != null)
                {
                    return (T)result;
                }

                var tType = (Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));

                using (var sqlConn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["DefaultConnectionReadOnly"].ConnectionString))
                {
                    OpenConnection(sqlConn);
                    using (var sqlComm = sqlConn.CreateCommand())
                    {
                        sqlComm.CommandText = @"SELECT [Value], [Type] FROM [dbo].[ZenratixGetSystemParameterValue](@ParameterName)";
                        sqlComm.Parameters.Add(new SqlParameter("@ParameterName", parameterName));
                        sqlComm.CleanUpStringParameters();

                        using (var sqlReader = sqlComm.ExecuteReader())
                        {
                            if (sqlReader.Read())
                            {
                                try
                                {
                                    // An empty Value leaves result null; a NULL Value makes
                                    // GetString throw and lands in the catch below.
                                    if (!sqlReader.GetString(0).IsNullOrEmpty())
                                    {
                                        // Type code 3 is boolean: the text "1" gives true, any
                                        // other text false.
                                        if (sqlReader.GetInt32(1) == 3)
                                        {
                                            result = (T)Convert.ChangeType((sqlReader.GetString(0).ToUpper() == "1"), tType, usCulture);
                                        }
                                        else
                                        {
                                            result = (T)Convert.ChangeType(sqlReader.GetString(0), tType, usCulture);
                                        }
                                    }
                                }
                                catch
                                {
                                    result = null;
                                    return (T)result;
                                }
                            }
                        }
                    }

                    if (result == null && typeof(T) == typeof(bool))
                    {
                        result = false;
                    }

                    // With a value this converts to tType; with null, Convert.ChangeType returns
                    // null for reference types such as string.
                    result = (T)Convert.ChangeType(result, result != null ? tType : typeof(T), usCulture);

                    // Strings are trimmed but, unlike in GetParameterValue, never upper-cased.
                    if (result is string)
                    {
                        result = ((result ?? string.Empty) as string).Trim();
                    }

                    sqlConn.Close();
                }
            }

            if (result != null)
            {
                try
                {
                    System.Runtime.Caching.MemoryCache.Default.Set($"TenantId:{tenantId}Parameter:{parameterName}", result,
                    new System.Runtime.Caching.CacheItemPolicy { AbsoluteExpiration = DateTimeOffset.Now.AddMinutes(5) }, null);
                }
                catch { }
            }

            return (T)result;
        }

        /// <summary>
        /// Returns module numbers for an active tenant: each Allow column that is true adds its
        /// 1-based position in the SELECT list, so AllowCampaigns gives 1, AllowEcommerce 4 and
        /// AllowSmartSales 16; tenant 0 gives an empty list without a query.
        /// </summary>
        public static List<byte> GetModules(int tenantId)
        {
            if (tenantId == 0)
            {
                return new List<byte>();
            }

            var modules = new List<byte>();

            using (var sqlConn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["DefaultConnectionReadOnly"].ConnectionString))
            {
                OpenConnection(sqlConn);
                using (var sqlComm = sqlConn.CreateCommand())
                {
                    // Column order defines the numbering: inserting or reordering columns shifts
                    // every later module number.
                    sqlComm.CommandText = @"SELECT
                                                AllowCampaigns,
                                                AllowLoyalty,
                                                AllowFlash,
                                                AllowEcommerce,
                                                AllowMarketing,
                                                AllowConecta,
                                                AllowLgpd,
                                                AllowViewLgpd,
                                                AllowSyncPackage,
                                                AllowBonusReview,
                                                AllowAnalytics,
                                                AllowApi,
                                                AllowWebHook,
                                                AllowEcommerceMultiSeller,
                                                AllowOmniChannelCampaign,
                                                AllowSmartSales
                                            FROM
                                                Tenant
                                            WHERE
                                                Id = @TenantId
                                                AND Active = 1";
                    sqlComm.Parameters.Add(new SqlParameter("@TenantId", tenantId));
                    sqlComm.CleanUpStringParameters();

                    using (var sqlReader = sqlComm.ExecuteReader())
                    {
                        // An inactive or unknown tenant yields no row and so an empty list; NULL
                        // flags count as off.
                        if (sqlReader.Read())
                        {
                            for (int i = 0; i < sqlReader.FieldCount; i++)
                            {
                                if (!sqlReader.IsDBNull(i) && sqlReader.GetBoolean(i))
                                {
                                    modules.Add((byte)(i + 1));
                                }
                            }
                        }
                    }

                    sqlConn.Close();
                }
            }

            return modules;
        }

        /// <summary>
        /// Collects the distinct SendType values of PartnerRegister rows whose tenant is linked to
        /// the given tenant in the hierarchy.
        /// </summary>
        public static List<byte> GetBoomerangChannels(int tenantId)
        {
            if (tenantId == 0)
            {
                return new List<byte>();
            }

            var boomerangChannels = new List<byte>();

            using (var sqlConn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["DefaultConnectionReadOnly"].ConnectionString))
            {
                OpenConnection(sqlConn);
                using (var sqlComm = sqlConn.CreateCommand())
                {
                    // The hierarchy is read in the opposite direction to SqlExtension: rows whose
                    // TenantId is the given id supply the Id values.
                    sqlComm.CommandText = @"SELECT
                                                SendType
                                            FROM
                                                PartnerRegister
                                            WHERE
                                                TenantId IN (SELECT Id FROM TenantHierarchy WHERE TenantId = @TenantId)";
                    sqlComm.Parameters.Add(new SqlParameter("@TenantId", tenantId));
                    sqlComm.CleanUpStringParameters();

                    using (var sqlReader = sqlComm.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            if (!sqlReader.IsDBNull(sqlReader.GetOrdinal("SendType")))
                            {
                                // GetByte needs SendType to be a tinyint column, otherwise it
                                // throws InvalidCastException; NULL values are skipped.
                                boomerangChannels.Add(sqlReader.GetByte(sqlReader.GetOrdinal("SendType")));
                            }
                        }
                    }

                    boomerangChannels = boomerangChannels.Distinct().ToList();

                    sqlConn.Close();
                }
            }

            return boomerangChannels;
        }

        /// <summary>
        /// Checks a SQLite database for a table, a column in it or a key clause by reading the
        /// table's CREATE statement from SQLITE_MASTER and searching its text.
        /// </summary>
        public static bool ExistsObject(string connectionString, string tableName = "", string column = "", string foreignKey = "", TypeObjectInTableEnum type = TypeObjectInTableEnum.Default)
        {
            if (tableName.IsNullOrEmpty())
            {
                return false;
            }

            using (var sqlConn = new System.Data.SQLite.SQLiteConnection(connectionString))
            {
                using (var sqlComm = sqlConn.CreateCommand())
                {
                    sqlConn.Open();

                    sqlComm.CommandText = "SELECT sql FROM SQLITE_MASTER WHERE TYPE = 'table' AND TBL_NAME = @tableName LIMIT 1";
                    sqlComm.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@tableName", tableName));

                    // ExecuteScalar gives the table's CREATE statement text, or null when no table
                    // has that name.
                    var definedTableSchema = sqlComm.ExecuteScalar();

                    if (definedTableSchema.IsNullOrEmpty())
                    {
                        return false;
                    }

                    switch (type)
                    {
                        case TypeObjectInTableEnum.Table:
                            return !definedTableSchema.IsNullOrEmpty();
                        case TypeObjectInTableEnum.Column:
                            // Newlines are removed first so the statement can be cut and split as
                            // one line.
                            var columns = (definedTableSchema.ToString().Replace("\n", ""));
                            if (!columns.Contains("PRIMARY KEY"))
                            {
                                // Without a PRIMARY KEY clause the column list starts one
                                // character past the first occurrence of the table name; CREATE
                                // TABLE [Item]([Id] int,[Name] text) with Item starts at ([Id]
                                // int.
                                columns = columns.Substring(columns.IndexOf(tableName) + tableName.Length + 1);
                            }
                            else
                            {
                                // With PRIMARY KEY the text kept runs from just after the first (
                                // to one character past the last ].
                                var positionToRemove = columns.LastIndexOf(']') - columns.IndexOf("(");
                                columns = columns.Substring(columns.IndexOf("(") + 1, positionToRemove + 1);
                            }

                            // A piece matches when it contains the column name in square brackets,
                            // such as [Name], so unbracketed column names are never found.
                            foreach (var it in columns.Split(','))
                            {
                                if (it.Contains($"[{column}]"))
                                {
                                    return true;
                                }
                            }

                            return false;
                        case TypeObjectInTableEnum.ForeignKey:
                            var keys = (definedTableSchema.ToString().Replace("\n", ""));

                            // Adding 11, the length of PRIMARY KEY, starts the search just after
                            // that text; without it IndexOf gives -1 and the search starts at
                            // index 10. Pieces containing the foreignKey text are counted, so an
                            // empty foreignKey counts every piece and returns true.
                            var keysInTable = keys
                                .Substring(keys.IndexOf("PRIMARY KEY") + 11)
                                .Split(',')
                                .Where(it => it.Contains(@foreignKey))
                                .Count();

                            return keysInTable > 0;
                        default:
                            return false;
                    }
                }
            }
        }
    }
}
