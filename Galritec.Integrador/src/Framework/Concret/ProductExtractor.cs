/*
 * Pulls product rows and per-store inventory changes out of the ERP SQL Server database into CSV
 * files in the working folder. BuildQuery has to run before Extract: it opens a connection,
 * assembles the product SELECT and caches it in productQuery, which ExtractProduct later dumps to
 * Product.csv. The product SELECT combines up to five category columns from the configured names,
 * e-commerce columns found by probing the schema, a start-time filter, a company or store-group
 * filter and an optional custom filter. ExtractInventories uses its own connection to create the
 * inventory control table and update procedure when they are absent. It then runs the procedure
 * for each shared-inventory store and dumps the changed rows to ProductInventory.csv, and Extract
 * returns the sum of both row counts.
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
    internal class ProductExtractor : IExtractor
    {
        /// <summary>
        /// Ordered category names. Slot N (1 to 5) becomes the Category{N}Code column, so the list
        /// must hold at least five entries or the indexer in GetCategoryColumn throws.
        /// </summary>
        private IList<string> categoriesName;

        /// <summary>
        /// The constructor value only lasts until the query is built, because GetEcommerceColumns
        /// overwrites it from the sync's permission check each time.
        /// </summary>
        private bool _uploadEcommerceData;
        /// <summary>
        /// Written by BuildQuery and read by ExtractProduct. It stays empty when BuildQuery could
        /// not open a connection.
        /// </summary>
        private string productQuery;

        public ProductExtractor(IList<string> categories, bool uploadEcommerceData)
        {
            categoriesName = categories;
            _uploadEcommerceData = uploadEcommerceData;
        }

        /// <summary>
        /// Returns the product query as the only list element, or null when the connection does not
        /// reach the Open state. The query is also cached for Extract.
        /// </summary>
        public IList<string> BuildQuery(ExtractionParameter parameter)
        {
            // Reset first so that a failed connection leaves an empty query instead of one from an
            // earlier call.
            productQuery = String.Empty;
            using (var connection = new SqlConnection(parameter.ConnectionString))
            {
                SqlHelper.OpenConnection(connection);
                if (connection == null || connection.State != ConnectionState.Open)
                    return null;
                SqlHelper.KeepOpen = true;
                productQuery = BuildProductQuery(connection, parameter);
            }

            return new List<string>() { productQuery };
        }

        /// <summary>
        /// Products are dumped before inventories, and the result is the total of both. For
        /// example, 120 product rows plus 30 inventory rows returns 150.
        /// </summary>
        public int Extract(ExtractionParameter parameter)
        {
            int rowsExtracted = 0;
            rowsExtracted += ExtractProduct(parameter);
            rowsExtracted += ExtractInventories(parameter);
            return rowsExtracted;
        }

        /// <summary>
        /// Returns the number of inventory rows written, or 0 when the connection fails, the
        /// control table still does not exist, or the dump throws. Table creation, procedure
        /// creation and each store update fail silently, so the row count is the only sign of
        /// trouble.
        /// </summary>
        private int ExtractInventories(ExtractionParameter parameter)
        {
            int rowsExtracted = 0;
            using (var connection = new SqlConnection(parameter.ConnectionString))
            {
                SqlHelper.OpenConnection(connection);
                if (connection == null || connection.State != ConnectionState.Open)
                    return 0;
                SqlHelper.KeepOpen = true;
                string inventoryQuery = "";
                using (SqlCommand command = connection.CreateCommand())
                {
                    // OBJECT_ID yields one row holding NULL for an unknown object, which
                    // ExecuteScalar returns as DBNull.Value. That is why existence is tested
                    // against DBNull here.
                    command.CommandText = @"SELECT OBJECT_ID('GalritecInventoryControl')";
                    if (command.ExecuteScalar() == DBNull.Value)
                    {
                        // Errors are swallowed. If the table cannot be created, the existence
                        // check before the dump skips the extraction and 0 is returned.
                        try
                        {
                            // The key on (StoreCode, ProductBarcode) allows one inventory row per
                            // store and barcode. ChangedDate is what the dump query compares
                            // against StartTime.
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
                            // The procedure text is an embedded resource. If it is missing, the
                            // null stream makes the StreamReader constructor throw, and the empty
                            // catch below absorbs that.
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
                    // Each per-store procedure call may run for up to 240 seconds.
                    command.CommandTimeout = 240;
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "GalritecInventoryUpdate";
                    // Both parameters are created once. Only @StoreCode changes inside the loop,
                    // so every store is updated against the same @Baseline timestamp taken here.
                    command.Parameters.Add(new SqlParameter("@StoreCode", ""));
                    command.Parameters.Add(new SqlParameter("@Baseline", DateTimeBrazil.Now));
                    List<string> storeCodes = parameter.GetSharedInventoryStores();
                    foreach (string storeCode in storeCodes)
                    {
                        // A store whose update throws is skipped, and the remaining stores are
                        // still processed.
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
                    // Checked again because the creation attempt above may have failed silently.
                    if (command.ExecuteScalar() != DBNull.Value)
                    {
                        try
                        {
                            // Joins control rows to barcodes and active product rows. With
                            // IsCompanyByProduct there is no company filter. Otherwise a valid
                            // selection of "1" filters C.EMPRESA, and any other value filters
                            // C.REDE_LOJAS on the trimmed value, with single quotes doubled in
                            // both cases. For example, selection "1" and type value "3" add " AND
                            // C.EMPRESA = CONVERT(INT, '3')".
                            inventoryQuery = $@"
                                                        SELECT 
                                                               DISTINCT 
                                                               A.StoreCode, 
                                                               A.ProductBarcode, 
                                                               A.Inventory, 
                                                               B.PRODUTO AS ProductCode 
                                                          FROM GalritecInventoryControl A 
                                                    INNER JOIN PRODUTOS_BARRA B ON A.ProductBarcode = B.CODIGO_BARRA INNER JOIN PRODUTOS C ON B.PRODUTO = C.PRODUTO 
                                                         WHERE A.ChangedDate >= '" + parameter.StartTime + @"' " + $"{(parameter.Sync.ManagerUser.IsCompanyByProduct ? "" : parameter.IsValidCompanySelectValue() ? ($"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? $" AND C.EMPRESA = CONVERT(INT, '{parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value?.Replace("'", "''")}')" : $" AND C.REDE_LOJAS = '{parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim().Replace("'", "''")}'")}") : "")}";
                            // Item1 is a PRODUTOS column and Item2 is appended verbatim after " =
                            // ". For example, Item1 GRIFFE and Item2 'X' add "B.PRODUTO IN (SELECT
                            // PD.PRODUTO FROM PRODUTOS PD WHERE GRIFFE = 'X' )".
                            if (!string.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1))
                            {
                                inventoryQuery += $" AND B.PRODUTO IN (SELECT PD.PRODUTO FROM PRODUTOS PD WHERE {parameter.Sync.ManagerUser.ProductCustomQuery.Item1 + " = " + parameter.Sync.ManagerUser.ProductCustomQuery.Item2} )";
                            }

                            // The dump reuses the connection that is already open and returns the
                            // number of rows written.
                            rowsExtracted = SqlTableDumper.DumpTableToFile(connection, inventoryQuery, $@"{parameter.WorkingFolder}\{"ProductInventory.csv"}");
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return rowsExtracted;
        }

        /// <summary>
        /// Maps the 1-based slot to the category name at categories[index - 1] and returns that SQL
        /// expression with the alias Category{index}Code. For example, slot 2 holding "Subgrupo"
        /// gives "RTRIM(A.GRUPO_PRODUTO) + ' - ' + A.SUBGRUPO_PRODUTO AS Category2Code". Names must
        /// match exactly, and an unknown name returns an empty string so the slot is left out.
        /// </summary>
        private string GetCategoryColumn(IList<string> categories, int categoryIndex)
        {
            switch (categories[categoryIndex - 1])
            {
                case "Grupo":
                    return $"A.GRUPO_PRODUTO AS Category{categoryIndex.ToString()}Code";

                case "Subgrupo":
                    return $"RTRIM(A.GRUPO_PRODUTO) + ' - ' + A.SUBGRUPO_PRODUTO AS Category{categoryIndex.ToString()}Code";

                case "Grife":
                    return $"A.GRIFFE AS Category{categoryIndex.ToString()}Code";

                case "Tipo":
                    return $"A.TIPO_PRODUTO AS Category{categoryIndex.ToString()}Code";

                // COL, CAT and SUBCAT are aliases that BuildProductQuery always joins, so these
                // expressions are valid in both query variants.
                case "Coleção":
                    return $"COL.DESC_COLECAO AS Category{categoryIndex.ToString()}Code";

                case "Linha":
                    return $"A.LINHA AS Category{categoryIndex.ToString()}Code";

				case "Categoria":
					return $"CAT.CATEGORIA_PRODUTO AS Category{categoryIndex.ToString()}Code";

				case "Subcategoria":
					return $"RTRIM(CAT.CATEGORIA_PRODUTO) + ' - ' + SUBCAT.SUBCATEGORIA_PRODUTO AS Category{categoryIndex.ToString()}Code";

				default:
                    return "";
            }
        }

        /// <summary>
        /// Returns extra SELECT columns, each prefixed with ", ", or an empty string when the sync
        /// does not allow the e-commerce product process. Each optional PRODUTOS column is included
        /// only if syscolumns lists it.
        /// </summary>
        private string GetEcommerceColumns(SqlConnection connection, ExtractionParameter parameter)
        {
            string ecommerceColumns = "";

            // Overwrites the constructor flag, so permission is decided at query-build time.
            _uploadEcommerceData = parameter.Sync.CanExecuteProcess(new ExecuteProcessRequest { IntegrationType = Galritec.Model.IntegrationTypeEnum.EcommerceProduct });
            if (_uploadEcommerceData)
            {
                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandText = @"SELECT OBJECT_ID('MATERIAIS_COMPOSICAO')";
                    // B is joined by BuildProductQuery only when MATERIAIS_COMPOSICAO exists. Both
                    // methods use the same probe, so B.DESC_COMPOSICAO is never referenced without
                    // its join.
                    string compositionColumn = command.ExecuteScalar() == DBNull.Value ? "NULL" : "B.DESC_COMPOSICAO";
                    command.CommandText = @"SELECT id FROM syscolumns WHERE id = OBJECT_ID('PRODUTOS') AND name = 'TITULO_B2C'";
                    // Unlike OBJECT_ID, this query returns no row when the column is missing, so
                    // ExecuteScalar gives null rather than DBNull.
                    if (command.ExecuteScalar() != null)
                        ecommerceColumns += ", A.TITULO_B2C AS EcommerceTitle";
                    command.CommandText = @"SELECT id FROM syscolumns WHERE id = OBJECT_ID('PRODUTOS') AND name = 'DATA_PUBLICACAO_B2C'";
                    if (command.ExecuteScalar() != null)
                        ecommerceColumns += ", A.DATA_PUBLICACAO_B2C AS EcommerceReleaseDate";
                    command.CommandText = @"SELECT id FROM syscolumns WHERE id = OBJECT_ID('PRODUTOS') AND name = 'DESCRICAO_B2C'";
                    // The description prefers DESCRICAO_B2C and falls back to the composition
                    // text. Without that column only the composition is used, and without the
                    // composition table it becomes RTRIM(NULL).
                    if (command.ExecuteScalar() != null)
                        ecommerceColumns += $", RTRIM(ISNULL(A.DESCRICAO_B2C, {compositionColumn})) AS EcommerceDescription";
                    else
                        ecommerceColumns += $", RTRIM({compositionColumn}) AS EcommerceDescription";
                    command.CommandText = @"SELECT id FROM syscolumns WHERE id = OBJECT_ID('PRODUTOS') AND name = 'TAGS'";
                    if (command.ExecuteScalar() != null)
                        ecommerceColumns += ", A.TAGS AS EcommerceMetaTag";
                }
            }

            return ecommerceColumns;
        }

        /// <summary>
        /// Opens its own connection from the connection string and runs the query cached by
        /// BuildQuery, writing Product.csv.
        /// </summary>
        private int ExtractProduct(ExtractionParameter parameter)
        {
            return SqlTableDumper.DumpTableToFile(parameter.ConnectionString, productQuery, $@"{parameter.WorkingFolder}\{"Product.csv"}");
        }

        /// <summary>
        /// Builds the SELECT with the column order Code, Description, Ncm, category columns,
        /// e-commerce columns, then the fixed source columns. Only products with INATIVO = 0 and a
        /// transfer date on or after StartTime are included.
        /// </summary>
        private string BuildProductQuery(SqlConnection connection, ExtractionParameter parameter)
        {
            string categoryQuery = "";
            string categoryColumn = "";
            string query = "";
            // There are exactly five category slots. Empty results are skipped, so names that are
            // not recognised leave gaps in the numbering rather than shifting the later slots.
            for (int index = 1; index <= 5; index++)
            {
                categoryColumn = GetCategoryColumn(categoriesName, index);
                if (!String.IsNullOrEmpty(categoryColumn))
                    categoryQuery += ", " + categoryColumn;
            }
            categoryQuery += GetEcommerceColumns(connection, parameter);
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandText = @"SELECT OBJECT_ID('MATERIAIS_COMPOSICAO')";
                object objectId = command.ExecuteScalar();

                // The two variants differ only in the LEFT JOIN to MATERIAIS_COMPOSICAO B. The
                // company filter follows the same rules as the inventory query, but on A.EMPRESA
                // and A.REDE_LOJAS.
                if (objectId == DBNull.Value)
                    query = $@"
                                                    SELECT 
                                                          A.PRODUTO AS Code, 
                                                          A.DESC_PRODUTO AS Description, 
                                                          A.CLASSIF_FISCAL AS Ncm {categoryQuery}, A.ENVIA_VAREJO_INTERNET AS EcommerceAvailable, 
                                                          A.EMPRESA AS SourceCompanyId, 
                                                          A.REDE_LOJAS AS SourceStoreGroupId, 
                                                          A.GRIFFE AS DesignerCode, 
                                                          A.TIPO_STATUS_PRODUTO AS SourceStatusType, 
                                                          A.STATUS_PRODUTO AS SourceStatus 
                                                    FROM PRODUTOS A 
                                                LEFT JOIN COLECOES COL ON A.COLECAO = COL.COLECAO 
                                                LEFT JOIN PRODUTOS_CATEGORIA CAT ON A.COD_CATEGORIA = CAT.COD_CATEGORIA 
                                                LEFT JOIN PRODUTOS_SUBCATEGORIA SUBCAT ON A.COD_CATEGORIA = SUBCAT.COD_CATEGORIA AND A.COD_SUBCATEGORIA = SUBCAT.COD_SUBCATEGORIA 
                                                    WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '" + parameter.StartTime + @"' " + $"{(parameter.Sync.ManagerUser.IsCompanyByProduct ? "" : parameter.IsValidCompanySelectValue() ? ($"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? $" AND A.EMPRESA = CONVERT(INT, '{parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value?.Replace("'", "''")}')" : $" AND A.REDE_LOJAS = '{parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim().Replace("'", "''")}'")}") : "")}";
                else
                    query = "SELECT " +
                                                          "A.PRODUTO AS Code, " +
                                                          "A.DESC_PRODUTO AS Description, " +
                                                          "A.CLASSIF_FISCAL AS Ncm " + categoryQuery + ", A.ENVIA_VAREJO_INTERNET AS EcommerceAvailable, " +
                                                          "A.EMPRESA AS SourceCompanyId, " +
                                                          "A.REDE_LOJAS AS SourceStoreGroupId, " +
                                                          "A.GRIFFE AS DesignerCode, " +
                                                          "A.TIPO_STATUS_PRODUTO AS SourceStatusType, " +
                                                          "A.STATUS_PRODUTO AS SourceStatus " +

                                                    $@"FROM PRODUTOS A 
                                                LEFT JOIN MATERIAIS_COMPOSICAO B ON A.COMPOSICAO = B.COMPOSICAO 
                                                LEFT JOIN COLECOES COL ON A.COLECAO = COL.COLECAO 
                                                LEFT JOIN PRODUTOS_CATEGORIA CAT ON A.COD_CATEGORIA = CAT.COD_CATEGORIA 
                                                LEFT JOIN PRODUTOS_SUBCATEGORIA SUBCAT ON A.COD_CATEGORIA = SUBCAT.COD_CATEGORIA AND A.COD_SUBCATEGORIA = SUBCAT.COD_SUBCATEGORIA 
                                                WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' {(parameter.Sync.ManagerUser.IsCompanyByProduct ? "" : parameter.IsValidCompanySelectValue() ? $"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? $" AND A.EMPRESA = CONVERT(INT, '{parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value?.Replace("'", "''")}')" : $" AND A.REDE_LOJAS = '{parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim().Replace("'", "''")}'")}" : "")}";
            }
            // The custom filter goes directly on the product alias. For example, Item1 GRIFFE and
            // Item2 'ABC' append " AND A.GRIFFE = 'ABC'".
            if (!String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1))
            {
                query += $" AND A.{parameter.Sync.ManagerUser.ProductCustomQuery.Item1 + " = " + parameter.Sync.ManagerUser.ProductCustomQuery.Item2}";
            }
            return query;
        }
    }
}
