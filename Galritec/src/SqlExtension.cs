/*
 * Builds LINQ expression filters from rows in the read-only database, limiting a query to a
 * tenant's hierarchy or to a user's allowed stores. Each method opens its own connection through
 * SqlHelper.OpenConnection and runs a parameterized query. The filter methods fold every returned
 * id into an OR chain that starts from a false lambda, so no rows means nothing matches.
 * StoreFilter returns a true lambda when no restriction applies, and GetHierarchyTenantIdById runs
 * TenantFilter's hierarchy query but returns the plain ids.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

namespace Galritec
{
    public class SqlExtension
    {
        /// <summary>
        /// Read once from the DefaultConnectionReadOnly entry when the type is first used; if that
        /// entry is missing, first use fails with a TypeInitializationException.
        /// </summary>
        protected static string _DatabaseReadOnlyConnectionString = ConfigurationManager.ConnectionStrings["DefaultConnectionReadOnly"].ConnectionString;

        public static Expression<Func<T, bool>> TenantFilter<T>(int tenantId, bool registryDefault = false)
        {
            Expression<Func<T, bool>> filter = it => false;
            Type myType = typeof(T);
            // A type named Tenant is matched on its own Id, any other type on its TenantId
            // property.
            var propertyId = myType.Name == "Tenant" ? myType.GetProperty("Id") : myType.GetProperty("TenantId");

            using (var sqlConn = new SqlConnection(_DatabaseReadOnlyConnectionString))
            {
                SqlHelper.OpenConnection(sqlConn);
                using (var sqlComm = sqlConn.CreateCommand())
                {
                    sqlComm.CommandText = @"SELECT TenantId FROM TenantHierarchy WHERE Id = @TenantId";
                    sqlComm.Parameters.Add(new SqlParameter("@TenantId", tenantId));
                    using (var sqlReader = sqlComm.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            // Reusing the original lambda's single parameter keeps every OR branch
                            // bound to the same variable, which a compiled lambda requires.
                            // Example: rows 7 and 9 give it => false || it.TenantId == 7 ||
                            // it.TenantId == 9.
                            filter = Expression.Lambda<Func<T, bool>>(Expression.OrElse(filter.Body, Expression.Equal(Expression.Property(filter.Parameters.Single(), propertyId), Expression.Constant(sqlReader.GetInt32(0), typeof(int)))), filter.Parameters);
                        }
                    }
                }
                sqlConn.Close();
            }

            if (registryDefault)
            {
                // Adds a branch comparing the same property with 0, so rows whose tenant id is 0
                // also match.
                filter = Expression.Lambda<Func<T, bool>>(Expression.OrElse(filter.Body, Expression.Equal(Expression.Property(filter.Parameters.Single(), propertyId), Expression.Constant(0, typeof(int)))), filter.Parameters);
            }

            return filter;
        }

        public static Expression<Func<T, bool>> StoreFilter<T>(int tenantId, int tenantUserId = 0, bool forceRestriction = false)
        {
            // A zero user id skips both queries and lets every row through.
            if (tenantUserId == 0)
            {
                return it => true;
            }

            Expression<Func<T, bool>> filter = it => false;
            Type myType = typeof(T);

            using (var sqlConn = new SqlConnection(_DatabaseReadOnlyConnectionString))
            {
                SqlHelper.OpenConnection(sqlConn);
                using (var sqlComm = sqlConn.CreateCommand())
                {
                    sqlComm.CommandText = "SELECT TOP 1 1 FROM StoreUserRestriction WITH (NOLOCK) WHERE TenantId IN (SELECT TenantId FROM TenantHierarchy WHERE Id = @TenantId) AND UserId = @UserId";

                    sqlComm.Parameters.Add(new SqlParameter("@TenantId", tenantId));
                    sqlComm.Parameters.Add(new SqlParameter("@UserId", tenantUserId));

                    // ExecuteScalar yields null when no row exists; coalescing to DBNull makes no
                    // result mean the user has no restriction rows, so every store passes.
                    if ((sqlComm.ExecuteScalar() ?? DBNull.Value) == DBNull.Value)
                    {
                        return it => true;
                    }

                    var propertyId = myType.Name == "Store" ? myType.GetProperty("Id") : myType.GetProperty("StoreId");

                    // The same command is reused, so @TenantId and @UserId stay bound for the
                    // function call.
                    sqlComm.Parameters.Add(new SqlParameter("@ForceRestriction", forceRestriction));
                    sqlComm.CommandText = $@"SELECT StoreId FROM dbo.GalritecUserStore(@TenantId, @UserId, @ForceRestriction)";

                    using (var sqlReader = sqlComm.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            // If the function returns no rows the filter stays false, so a
                            // restricted user matches no store.
                            filter = Expression.Lambda<Func<T, bool>>(Expression.OrElse(filter.Body, Expression.Equal(Expression.Property(filter.Parameters.Single(), propertyId), Expression.Constant(sqlReader.GetInt32(0), propertyId.PropertyType))), filter.Parameters);
                        }
                    }
                }
                sqlConn.Close();
            }

            return filter;
        }

        /// <summary>
        /// Returns the TenantId values in reader order; an id with no hierarchy rows gives an empty
        /// list.
        /// </summary>
        public static List<int> GetHierarchyTenantIdById(int id)
        {
            var ids = new List<int>();

            using (var sqlConn = new SqlConnection(_DatabaseReadOnlyConnectionString))
            {
                SqlHelper.OpenConnection(sqlConn);
                using (var sqlComm = sqlConn.CreateCommand())
                {
                    sqlComm.CommandText = @"SELECT TenantId FROM TenantHierarchy WHERE Id = @TenantId";
                    sqlComm.Parameters.Add(new SqlParameter("@TenantId", id));
                    using (var sqlReader = sqlComm.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            ids.Add(sqlReader.GetInt32(0));
                        }
                    }
                }
                sqlConn.Close();
            }

            return ids;
        }
    }
}
