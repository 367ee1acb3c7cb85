/*
 * Builds one SQL Server query that lists the color variations and size variations of active
 * products changed since a start time, then dumps the query's rows to a CSV file. BuildQuery
 * composes the text from the parameter's user settings and keeps it in an instance field. Extract
 * later reads that field and passes it, with a connection string and output path, to
 * SqlTableDumper. Callers must call BuildQuery before Extract on the same instance. The company
 * filter and an optional custom column match are read from parameter.Sync.ManagerUser and repeated
 * in every branch of the query.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Integrador.Framework.Concret
{
    /// <summary>
    /// Implements IExtractor as a two-step exchange: BuildQuery produces and caches the query, and
    /// Extract runs it. The only state is the query field, so an instance holds one built query at
    /// a time. Each new BuildQuery call replaces the cached text, and Extract always dumps the text
    /// that was built last, whatever parameter is later passed to Extract. Interleaving calls for
    /// different parameters on one shared instance therefore mixes one call's filters with another
    /// call's connection string and folder.
    /// </summary>
    internal class ProductVariationExtractor : IExtractor
    {
        #region Atributos
        /// <summary>
        /// Holds the query text from the latest BuildQuery call, and Extract reads it. It stays
        /// null from construction until BuildQuery assigns it. The two methods share nothing else,
        /// so this field is the only thing that carries the built filters from the build step over
        /// to the extraction step.
        /// </summary>
        private string query;
        #endregion

        #region Construtores
        /// <summary>
        /// Does no setup, because every input arrives through the ExtractionParameter given to each
        /// call. After construction the query field is still null, so BuildQuery has to run before
        /// Extract does anything useful.
        /// </summary>
        public ProductVariationExtractor()
        {
            //Vazio
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Returns a list that always has exactly one entry, the full UNION query, and caches the
        /// same text in the query field as a side effect. Nothing is executed here; the database is
        /// reached only when Extract runs. The method reads parameter.Sync.ManagerUser and
        /// parameter.StartTime with no null checks, so a null Sync or ManagerUser raises a
        /// NullReferenceException before anything is cached. In that case the field keeps whatever
        /// an earlier call stored.
        /// </summary>
        public IList<string> BuildQuery(ExtractionParameter parameter)
        {
            // Assigning the field before returning is what lets a later Extract call see this
            // query. If the value were only returned, Extract would run the previous text or null.
            query = BuildProductVariation(parameter);
            // A new list is built on every call. Changing or clearing the returned list therefore
            // leaves the cached string untouched, and Extract still runs the full query.
            return new List<string> { query };
        }

        /// <summary>
        /// Runs the cached query against parameter.ConnectionString and writes the rows to
        /// ProductVariation.csv under parameter.WorkingFolder. Only those two properties of this
        /// parameter are read. StartTime, company and custom filters are already fixed in the text
        /// built by the earlier BuildQuery call, so changing them on the parameter now has no
        /// effect. The integer from SqlTableDumper.DumpTableToFile comes back to the caller
        /// unchanged.
        /// </summary>
        public int Extract(ExtractionParameter parameter)
        {
            // Joins the path with a literal backslash. For example, WorkingFolder "C:\work" gives
            // "C:\work\ProductVariation.csv", and a folder that already ends in a backslash gives
            // a doubled separator. The file name is fixed, so every extraction aimed at the same
            // folder targets the same file name.
            int result = SqlTableDumper.DumpTableToFile(parameter.ConnectionString, query, string.Format(@"{0}\{1}", parameter.WorkingFolder, "ProductVariation.csv"));
            // Returns the dumper's result without inspecting it. There is no try or catch here, so
            // any exception thrown while dumping reaches the caller of Extract unchanged.
            return result;
        }

        /// <summary>
        /// Assembles the text from a color branch and 48 size branches, one for each column from
        /// TAMANHO_1 to TAMANHO_48, joined with UNION. Each branch repeats INATIVO = 0, the company
        /// clause and the custom match, so a change to filtering must be copied into all 49
        /// branches. The custom match is added only when ProductCustomQuery is non-null and its
        /// Item1 is not blank. It renders " AND A.&lt;Item1&gt; = &lt;Item2&gt;" with Item2 left
        /// unquoted, so Item2 must already be valid SQL. For example, ("COL", "3") gives " AND
        /// A.COL = 3".
        /// </summary>
        private String BuildProductVariation(ExtractionParameter parameter)
        {
            // Placeholder only. The single assignment below replaces it on every path, so the
            // method never returns an empty string.
            String queryReturn = "";

            // Empty when IsCompanyByProduct is true or IsValidCompanySelectValue() returns false.
            // Otherwise LstMultiCompanySelectValue.Value picks the form: "1" gives " AND A.EMPRESA
            // = CONVERT(INT, '...')" and any other value gives " AND A.REDE_LOJAS = '...'". Both
            // forms double single quotes in LstTypeMultiCompanySelectValue.Value so the value
            // stays inside its SQL literal. Only the REDE_LOJAS form trims whitespace, and in the
            // EMPRESA form a null value leaves the quotes empty. For example, selector "1" with
            // value "12" gives " AND A.EMPRESA = CONVERT(INT, '12')". The leading space separates
            // the clause from the condition before it.
            String companyClause = $"{(parameter.Sync.ManagerUser.IsCompanyByProduct ? "" : !parameter.IsValidCompanySelectValue() ? "" : $"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? " AND A.EMPRESA = CONVERT(INT, '" + parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value?.Replace("'", "''") + "')" : " AND A.REDE_LOJAS = '" + parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim().Replace("'", "''") + "'")}")}";

            // The first branch emits one row per product color, with VariationId 1. Its Order is
            // ROW_NUMBER over the colors of that product that pass WHERE, sorted by COR_PRODUTO. A
            // color passes if either the product or the color row has DATA_PARA_TRANSFERENCIA on
            // or after StartTime. For example, take an old product with colors '01' and '05' where
            // only '05' is new: this yields one row, '05' with Order 1. The size branches emit
            // VariationId 2, one row per non-empty TAMANHO_n slot of the product's GRADE, with
            // Order fixed to n. They check only the product's own date, and StartTime is spliced
            // in as quoted text.
            queryReturn = $"SELECT A.PRODUTO AS ProductCode, 1 AS VariationId, B.COR_PRODUTO AS Code, B.DESC_COR_PRODUTO AS Description, ROW_NUMBER() OVER(PARTITION BY A.PRODUTO ORDER BY B.COR_PRODUTO) AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTO_CORES B ON A.PRODUTO = B.PRODUTO " +
                          $" WHERE A.INATIVO = 0 AND (A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' OR B.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}') { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_1 AS Code, B.TAMANHO_1 AS Description, 1 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_1, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_2 AS Code, B.TAMANHO_2 AS Description, 2 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_2, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_3 AS Code, B.TAMANHO_3 AS Description, 3 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_3, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_4 AS Code, B.TAMANHO_4 AS Description, 4 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_4, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_5 AS Code, B.TAMANHO_5 AS Description, 5 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_5, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_6 AS Code, B.TAMANHO_6 AS Description, 6 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_6, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_7 AS Code, B.TAMANHO_7 AS Description, 7 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_7, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_8 AS Code, B.TAMANHO_8 AS Description, 8 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_8, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_9 AS Code, B.TAMANHO_9 AS Description, 9 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_9, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_10 AS Code, B.TAMANHO_10 AS Description, 10 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_10, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_11 AS Code, B.TAMANHO_11 AS Description, 11 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_11, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_12 AS Code, B.TAMANHO_12 AS Description, 12 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_12, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_13 AS Code, B.TAMANHO_13 AS Description, 13 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_13, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_14 AS Code, B.TAMANHO_14 AS Description, 14 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_14, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_15 AS Code, B.TAMANHO_15 AS Description, 15 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_15, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_16 AS Code, B.TAMANHO_16 AS Description, 16 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_16, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_17 AS Code, B.TAMANHO_17 AS Description, 17 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_17, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_18 AS Code, B.TAMANHO_18 AS Description, 18 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_18, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_19 AS Code, B.TAMANHO_19 AS Description, 19 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_19, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_20 AS Code, B.TAMANHO_20 AS Description, 20 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_20, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_21 AS Code, B.TAMANHO_21 AS Description, 21 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_21, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_22 AS Code, B.TAMANHO_22 AS Description, 22 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_22, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_23 AS Code, B.TAMANHO_23 AS Description, 23 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_23, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_24 AS Code, B.TAMANHO_24 AS Description, 24 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_24, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_25 AS Code, B.TAMANHO_25 AS Description, 25 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_25, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_26 AS Code, B.TAMANHO_26 AS Description, 26 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_26, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_27 AS Code, B.TAMANHO_27 AS Description, 27 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_27, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_28 AS Code, B.TAMANHO_28 AS Description, 28 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_28, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_29 AS Code, B.TAMANHO_29 AS Description, 29 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_29, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_30 AS Code, B.TAMANHO_30 AS Description, 30 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_30, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_31 AS Code, B.TAMANHO_31 AS Description, 31 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_31, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_32 AS Code, B.TAMANHO_32 AS Description, 32 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_32, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_33 AS Code, B.TAMANHO_33 AS Description, 33 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_33, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_34 AS Code, B.TAMANHO_34 AS Description, 34 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_34, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_35 AS Code, B.TAMANHO_35 AS Description, 35 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_35, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_36 AS Code, B.TAMANHO_36 AS Description, 36 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_36, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_37 AS Code, B.TAMANHO_37 AS Description, 37 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_37, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_38 AS Code, B.TAMANHO_38 AS Description, 38 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_38, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_39 AS Code, B.TAMANHO_39 AS Description, 39 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_39, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_40 AS Code, B.TAMANHO_40 AS Description, 40 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_40, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_41 AS Code, B.TAMANHO_41 AS Description, 41 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_41, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_42 AS Code, B.TAMANHO_42 AS Description, 42 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_42, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_43 AS Code, B.TAMANHO_43 AS Description, 43 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_43, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_44 AS Code, B.TAMANHO_44 AS Description, 44 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_44, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_45 AS Code, B.TAMANHO_45 AS Description, 45 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_45, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_46 AS Code, B.TAMANHO_46 AS Description, 46 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_46, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_47 AS Code, B.TAMANHO_47 AS Description, 47 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_47, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"UNION " +
                          $"SELECT A.PRODUTO AS ProductCode, 2 AS VariationId, B.TAMANHO_48 AS Code, B.TAMANHO_48 AS Description, 48 AS [Order] " +
                          $" FROM PRODUTOS A INNER JOIN PRODUTOS_TAMANHOS B ON A.GRADE = B.GRADE " +
                          $" WHERE A.INATIVO = 0 AND A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' AND ISNULL(B.TAMANHO_48, '') != '' { companyClause } { (String.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND A.{ parameter.Sync.ManagerUser.ProductCustomQuery.Item1 } = { parameter.Sync.ManagerUser.ProductCustomQuery.Item2 }") } " +
                          $"ORDER BY 1, 2, 5";

            // UNION removes rows that match in all five columns, and ORDER BY 1, 2, 5 sorts by
            // ProductCode, VariationId, then Order. Each product's colors therefore precede its
            // sizes, and the sizes follow slot order. For example, a grade whose slots 1 to 3 hold
            // 'S', 'M', 'L', with the rest empty or NULL, yields size rows with Order 1, 2 and 3
            // after that product's colors. A size repeated in two slots stays as two rows because
            // their Order values differ. The column names in the output come from the aliases of
            // the first branch.
            return queryReturn;
        }
        #endregion
    }
}
