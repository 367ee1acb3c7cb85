/*
 * Extracts the site, category and department assignments of products changed since a start time,
 * writing EcommerceSiteProduct.csv. Any such data comes from a database function whose existence
 * is checked first. BuildQuery performs that check and caches the resulting SQL for Extract.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Galritec.Integrador.Framework.Concret
{
    internal class EcommerceProductCategoryExtractor : IExtractor
    {
        string query;

        private static string EscapeSql(object value)
        {
            return value?.ToString()?.Replace("'", "''");
        }

        private string BuildEcommerceCategoryQuery(SqlConnection connection, ExtractionParameter parameter)
        {
            string productCategoryQuery = "";

            try
            {
                using (var command = connection.CreateCommand())
                {
                    command.CommandTimeout = 30;
                    // OBJECT_ID returns NULL for an unknown name, which ExecuteScalar delivers as
                    // DBNull. In that case, or if the check throws, the query stays an empty
                    // string.
                    command.CommandText = $"SELECT OBJECT_ID('GalritecEcommerceCategory')";
                    var result = command.ExecuteScalar();
                    if (result != DBNull.Value)
                    {
                        productCategoryQuery = $"SELECT A.ProductCode, A.SiteName, A.CategoryId, A.DepartmentId FROM dbo.GalritecEcommerceCategory('{EscapeSql(parameter.StartTime)}') A";
                    }
                }
            }
            catch
            {
                // ignored
            }

            return productCategoryQuery;
        }

        public int Extract(ExtractionParameter parameter)
        {
            var result = SqlTableDumper.DumpTableToFile(parameter.ConnectionString, query, $"{parameter.WorkingFolder}\\{"EcommerceSiteProduct.csv"}");
            return result;
        }

        /// <summary>
        /// Returns null, and leaves query empty, when the connection does not reach the Open state.
        /// Otherwise it returns a single entry that may be an empty string.
        /// </summary>
        public IList<string> BuildQuery(ExtractionParameter parameter)
        {
            query = string.Empty;
            using (var connection = new SqlConnection(parameter.ConnectionString))
            {
                SqlHelper.OpenConnection(connection);
                if (connection != null && connection.State == ConnectionState.Open)
                {
                    SqlHelper.KeepOpen = true;
                    var productPriceQuery = BuildEcommerceCategoryQuery(connection, parameter);
                    query = productPriceQuery;
                    return new List<string> { productPriceQuery };
                }
            }
            return null;
        }
    }
}
