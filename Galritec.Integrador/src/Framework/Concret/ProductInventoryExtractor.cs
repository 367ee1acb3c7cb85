/*
 * Extracts per-store inventory changes into ProductInventory.csv. BuildQuery only composes and
 * caches the SELECT over the inventory control table, without touching the database, and Extract
 * runs it later. Extract first creates the control table and the update procedure when they are
 * absent, then calls the procedure once per shared-inventory store with one common baseline time.
 * If the table exists, it dumps the cached query's rows and returns their count, and it returns 0
 * on any failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using Galritec.Cloud.Model;

namespace Galritec.Integrador.Framework.Concret
{
    internal class ProductInventoryExtractor : IExtractor
    {
        /// <summary>
        /// Set by BuildQuery and used by Extract, so BuildQuery must be called first.
        /// </summary>
        private string query;

        public ProductInventoryExtractor()
        {
        }

        /// <summary>
        /// Returns false for a null, empty or "0" selection, and true for any other value.
        /// </summary>
        private bool IsValidCompanySelectValue(ExtractionParameter parameter)
        {
            if (String.IsNullOrEmpty(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value))
                return false;
            if (parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "0")
                return false;
            return true;
        }

        /// <summary>
        /// Inventory query: rows changed since StartTime, joined to barcodes and products. The
        /// company filter uses C.EMPRESA when the selection is "1" and C.REDE_LOJAS otherwise,
        /// unless IsCompanyByProduct is set.
        /// </summary>
        public IList<string> BuildQuery(ExtractionParameter parameter)
        {
            query = @"SELECT 
                    DISTINCT 
                    A.StoreCode, 
                    A.ProductBarcode, 
                    A.Inventory, 
                    B.PRODUTO AS ProductCode 
                FROM GalritecInventoryControl A 
                INNER JOIN PRODUTOS_BARRA B ON A.ProductBarcode = B.CODIGO_BARRA INNER JOIN PRODUTOS C ON B.PRODUTO = C.PRODUTO 
                WHERE A.ChangedDate >= '" + parameter.StartTime + @"' " + $"{(parameter.Sync.ManagerUser.IsCompanyByProduct ? "" : parameter.IsValidCompanySelectValue() ? ($"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? $" AND C.EMPRESA = CONVERT(INT, '{parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value?.Replace("'", "''")}')": $" AND C.REDE_LOJAS = '{parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim().Replace("'", "''")}'")}") : "")}";
            if (!String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1))
            {
                // Item2 follows " = " verbatim inside a PRODUTOS subquery. For example, Item1
                // LINHA and Item2 'A' add "WHERE LINHA = 'A'".
                query += $" AND B.PRODUTO IN (SELECT PD.PRODUTO FROM PRODUTOS PD WHERE {parameter.Sync.ManagerUser.ProductCustomQuery.Item1 + " = " + parameter.Sync.ManagerUser.ProductCustomQuery.Item2} )";
            }
            return new List<string>() { query };
        }

        /// <summary>
        /// Returns 0 when the connection does not open, the control table is still missing, or the
        /// dump throws.
        /// </summary>
        public int Extract(ExtractionParameter parameter)
        {
            using (var connection = new SqlConnection(parameter.ConnectionString))
            {
                SqlHelper.OpenConnection(connection);
                if (connection == null || connection.State != ConnectionState.Open)
                    return 0;
                SqlHelper.KeepOpen = true;
                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandText = @"SELECT OBJECT_ID('GalritecInventoryControl')";
                    // DBNull here means OBJECT_ID found no such table.
                    if (command.ExecuteScalar() == DBNull.Value)
                    {
                        try
                        {
                            command.CommandText = @"CREATE TABLE dbo.GalritecInventoryControl (StoreCode varchar(6) NOT NULL, ProductBarcode varchar(25) NOT NULL, Inventory int NOT NULL, ChangedDate datetime NOT NULL)";
                            command.ExecuteNonQuery();
                            command.CommandText = @"ALTER TABLE dbo.GalritecInventoryControl ADD CONSTRAINT PK_GalritecInventoryControl PRIMARY KEY CLUSTERED (StoreCode, ProductBarcode)";
                            command.ExecuteNonQuery();
                            command.CommandText = @"GRANT SELECT ON dbo.GalritecInventoryControl TO public";
                            command.ExecuteNonQuery();
                        }
                        catch
                        {
                        }
                    }
                }
                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandText = @"SELECT OBJECT_ID('GalritecInventoryUpdate')";
                    if (command.ExecuteScalar() == DBNull.Value)
                    {
                        try
                        {
                            // A missing resource makes the reader throw, and the empty catch hides
                            // it, so the procedure is simply not created.
                            using (Stream resFilestream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Galritec.Integrador.Framework.GalritecInventoryUpdate.sql"))
                            {
                                using (StreamReader sr = new StreamReader(resFilestream))
                                {
                                    command.CommandText = sr.ReadToEnd();
                                }
                            }
                            command.ExecuteNonQuery();
                            command.CommandText = @"GRANT EXECUTE ON dbo.GalritecInventoryUpdate TO public";
                            command.ExecuteNonQuery();
                        }
                        catch
                        {
                        }
                    }
                }
                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 240;
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "GalritecInventoryUpdate";
                    command.Parameters.Add(new SqlParameter("@StoreCode", ""));
                    // The baseline is taken once, so every store's update shares the same
                    // timestamp. Only @StoreCode is reassigned in the loop.
                    command.Parameters.Add(new SqlParameter("@Baseline", DateTimeBrazil.Now));
                    List<string> storeCodes = parameter.GetSharedInventoryStores();
                    // Each store is tried independently, and a failure does not stop the rest.
                    foreach (string storeCode in storeCodes)
                    {
                        try
                        {
                            command.Parameters["@StoreCode"].Value = storeCode;
                            command.ExecuteNonQuery();
                        }
                        catch
                        {
                        }
                    }
                }
                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandText = @"SELECT OBJECT_ID('GalritecInventoryControl')";
                    // Checked again because table creation above may have failed without any error
                    // surfacing.
                    if (command.ExecuteScalar() != DBNull.Value)
                    {
                        try
                        {
                            // Returning inside the using blocks still disposes the command and the
                            // connection.
                            return SqlTableDumper.DumpTableToFile(connection, query, $@"{parameter.WorkingFolder}\{"ProductInventory.csv"}");
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return 0;
        }
    }
}
