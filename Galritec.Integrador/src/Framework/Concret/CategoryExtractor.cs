/*
 * Extracts the ERP's product category lists, one query and one CSV file per configured category
 * type name. BuildQuery turns each name into a SELECT over that type's lookup table and stores the
 * results in the queries field, which Extract then consumes, so BuildQuery must run first. Outside
 * preview mode, Extract first sends up to five type names to the server client and only then dumps
 * each query over one shared connection. Each listed category value must be referenced by a
 * product changed since the start time that also passes the company and custom product filters.
 */
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data;
using System;

namespace Galritec.Integrador.Framework.Concret
{
    internal class CategoryExtractor : IExtractor
    {
        /// <summary>
        /// Category type names in the order configured. A name's position decides both its numbered
        /// CSV file and its slot in SendCategoriesNames.
        /// </summary>
        IList<string> _categoriesTypesName;

        /// <summary>
        /// Rebuilt on every BuildQuery call. It starts empty, so an Extract before any BuildQuery
        /// writes no files.
        /// </summary>
        List<string> queries;
        /// <summary>
        /// When true, Extract skips sending the category names to the server and only writes the
        /// files.
        /// </summary>
        private readonly bool isPreview;

        public CategoryExtractor(bool preview, IList<string> categoriesName)
        {
            isPreview = preview;
            _categoriesTypesName = categoriesName;
            queries = new List<string>();
        }
        /// <summary>
        /// Produces one entry per type name, in the same order. An unrecognised name yields an
        /// empty string instead of being dropped, which keeps positions aligned with
        /// _categoriesTypesName.
        /// </summary>
        public IList<string> BuildQuery(ExtractionParameter parameter)
        {
            queries = new List<string>();
            foreach (var categoryTypeName in _categoriesTypesName)
            {
                var query = BuildERPCategoryQuery(categoryTypeName, parameter);
                queries.Add(query);
            }

            return queries;
        }

        /// <summary>
        /// Sends the names first and extracts regardless of the outcome, because
        /// SendCategoriesNames reports its own failures through Sync.OnError instead of throwing.
        /// </summary>
        public int Extract(ExtractionParameter parameter)
        {
            if (!isPreview)
            {
                SendCategoriesNames(parameter.Sync.ManagerUser.ClientToken.ClientId, parameter);
            }

            return ExtractCategories(parameter);
        }

        /// <summary>
        /// Opens one connection for every query and sums SqlTableDumper's results. If the
        /// connection does not reach the Open state, no file is written and 0 is returned.
        /// </summary>
        private int ExtractCategories(ExtractionParameter parameter)
        {
            var result = 0;
            using (var connection = new SqlConnection(parameter.ConnectionString))
            {
                SqlHelper.OpenConnection(connection);
                if (connection != null && connection.State == ConnectionState.Open)
                {
                    SqlHelper.KeepOpen = true;
                    int count = 0;
                    foreach (var query in queries)
                    {
                        // The counter is incremented before the empty check, so file numbers
                        // follow list positions. For names ["GRUPO", "X", "LINHA"], Category1.csv
                        // and Category3.csv are written and Category2.csv is not.
                        count++;
                        if (string.IsNullOrWhiteSpace(query))
                        {                            
                            continue;                            
                        }
                        // Uses the overload that takes the already open connection, so all
                        // category files share it instead of each opening its own.
                        result += SqlTableDumper.DumpTableToFile(connection, query, $"{parameter.WorkingFolder}\\{"Category" + count + ".csv"}");
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal. Null stays null and
        /// interpolates as an empty string.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value?.ToString()?.Replace("'", "''");
        }

        /// <summary>
        /// Matching trims and upper-cases the name, so " grupo " selects the GRUPO case. A null
        /// name matches no case and falls through to the empty-query log. Every case applies the
        /// same product-side filter: an EXISTS on PRODUTOS P linked by the type's column, with a
        /// transfer date at or after StartTime, the company filter on P, and the optional custom
        /// condition on P.
        /// </summary>
        private string BuildERPCategoryQuery(string categoryTypeName, ExtractionParameter parameter)
        {
            var query = "";
            switch (categoryTypeName?.Trim()?.ToUpper())
            {
                // GRUPO uses the group name itself as both Code and Description.
                case "GRUPO":
                    query =
                    $@"SELECT DISTINCT 
                                              A.GRUPO_PRODUTO AS Code, 
                                              A.GRUPO_PRODUTO AS Description 
                                              FROM PRODUTOS_GRUPO A 
                                              WHERE (EXISTS(SELECT TOP 1 PRODUTO FROM PRODUTOS P WHERE P.GRUPO_PRODUTO = A.GRUPO_PRODUTO AND P.DATA_PARA_TRANSFERENCIA >= '{EscapeSql(parameter.StartTime)}'{(
                                                            parameter.Sync.ManagerUser.IsCompanyByProduct
                                                                ? ""
                                                                : !parameter.IsValidCompanySelectValue()
                                                                    ? ""
                                                                    : $"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? $" AND P.EMPRESA = CONVERT(INT, '{EscapeSql(parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value)}')" : $" AND P.REDE_LOJAS = '{EscapeSql(parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim())}'")}"
                                                                )}{(string.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND P.{parameter.Sync.ManagerUser.ProductCustomQuery.Item1} = {parameter.Sync.ManagerUser.ProductCustomQuery.Item2}")}))";
                    break;
                // SUBGRUPO describes each subgroup together with its group: group "SHIRTS " and
                // subgroup "SHORT" become "SHIRTS - SHORT", because RTRIM drops the group's
                // trailing spaces.
                case "SUBGRUPO":
                    query =
                    $@"SELECT DISTINCT 
                                               A.SUBGRUPO_PRODUTO AS Code, 
                                               RTRIM(A.GRUPO_PRODUTO) + ' - ' + A.SUBGRUPO_PRODUTO AS Description 
                                               FROM PRODUTOS_SUBGRUPO A 
                                               WHERE (EXISTS(SELECT TOP 1 PRODUTO FROM PRODUTOS P WHERE P.SUBGRUPO_PRODUTO = A.SUBGRUPO_PRODUTO AND P.DATA_PARA_TRANSFERENCIA >= '{EscapeSql(parameter.StartTime)}'{(
                                                            parameter.Sync.ManagerUser.IsCompanyByProduct
                                                                ? ""
                                                                : !parameter.IsValidCompanySelectValue()
                                                                    ? ""
                                                                    : $"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? $" AND P.EMPRESA = CONVERT(INT, '{EscapeSql(parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value)}')" : $" AND P.REDE_LOJAS = '{EscapeSql(parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim())}'")}"
                                                                )}{(string.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND P.{parameter.Sync.ManagerUser.ProductCustomQuery.Item1} = {parameter.Sync.ManagerUser.ProductCustomQuery.Item2}")}))";
                    break;
                // GRIFE reads the PRODUTOS_GRIFFES table and its GRIFFE column, spelt with a
                // double F.
                case "GRIFE":
                    query =
                    $@"SELECT DISTINCT 
                                               A.GRIFFE AS Code, 
                                               A.GRIFFE AS Description 
                                               FROM PRODUTOS_GRIFFES A 
                                               WHERE (EXISTS(SELECT TOP 1 PRODUTO FROM PRODUTOS P WHERE P.GRIFFE = A.GRIFFE AND P.DATA_PARA_TRANSFERENCIA >= '{EscapeSql(parameter.StartTime)}'{(
                                                            parameter.Sync.ManagerUser.IsCompanyByProduct
                                                                ? ""
                                                                : !parameter.IsValidCompanySelectValue()
                                                                    ? ""
                                                                    : $"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? $" AND P.EMPRESA = CONVERT(INT, '{EscapeSql(parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value)}')" : $" AND P.REDE_LOJAS = '{EscapeSql(parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim())}'")}"
                                                                )}{(string.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND P.{parameter.Sync.ManagerUser.ProductCustomQuery.Item1} = {parameter.Sync.ManagerUser.ProductCustomQuery.Item2}")}))";
                    break;
                case "TIPO":
                    query =
                    $@"SELECT DISTINCT 
                                               A.TIPO_PRODUTO AS Code, 
                                               A.TIPO_PRODUTO AS Description 
                                               FROM PRODUTOS_TIPOS A 
                                               WHERE (EXISTS(SELECT TOP 1 PRODUTO FROM PRODUTOS P WHERE P.TIPO_PRODUTO = A.TIPO_PRODUTO AND P.DATA_PARA_TRANSFERENCIA >= '{EscapeSql(parameter.StartTime)}'{(
                                                            parameter.Sync.ManagerUser.IsCompanyByProduct
                                                                ? ""
                                                                : !parameter.IsValidCompanySelectValue()
                                                                    ? ""
                                                                    : $"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? $" AND P.EMPRESA = CONVERT(INT, '{EscapeSql(parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value)}')" : $" AND P.REDE_LOJAS = '{EscapeSql(parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim())}'")}"
                                                                )}{(string.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND P.{parameter.Sync.ManagerUser.ProductCustomQuery.Item1} = {parameter.Sync.ManagerUser.ProductCustomQuery.Item2}")}))";
                    break;
                // The label includes Ç and Ã, so upper-casing must turn "coleção" into "COLEÇÃO"
                // to match. Unlike the other cases, Description comes from a separate DESC_COLECAO
                // column.
                case "COLEÇÃO":
                    query =
                    $@"SELECT DISTINCT 
                                                   A.COLECAO AS Code, 
                                                   DESC_COLECAO AS Description  
                                                   FROM COLECOES A 
                                                   WHERE (EXISTS(SELECT TOP 1 PRODUTO FROM PRODUTOS P WHERE P.COLECAO = A.COLECAO AND P.DATA_PARA_TRANSFERENCIA >= '{EscapeSql(parameter.StartTime)}'{(
                                                            parameter.Sync.ManagerUser.IsCompanyByProduct
                                                                ? ""
                                                                : !parameter.IsValidCompanySelectValue()
                                                                    ? ""
                                                                    : $"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? $" AND P.EMPRESA = CONVERT(INT, '{EscapeSql(parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value)}')" : $" AND P.REDE_LOJAS = '{EscapeSql(parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim())}'")}"
                                                                )}{(string.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND P.{parameter.Sync.ManagerUser.ProductCustomQuery.Item1} = {parameter.Sync.ManagerUser.ProductCustomQuery.Item2}")}))";
                    break;
                case "LINHA":
                    query =
                    $@"SELECT DISTINCT 
                                               A.LINHA AS Code, 
                                               A.LINHA AS Description 
                                               FROM PRODUTOS_LINHAS A 
                                               WHERE (EXISTS(SELECT TOP 1 PRODUTO FROM PRODUTOS P WHERE P.LINHA = A.LINHA AND P.DATA_PARA_TRANSFERENCIA >= '{EscapeSql(parameter.StartTime)}'{(
                                                            parameter.Sync.ManagerUser.IsCompanyByProduct
                                                                ? ""
                                                                : !parameter.IsValidCompanySelectValue()
                                                                    ? ""
                                                                    : $"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? $" AND P.EMPRESA = CONVERT(INT, '{EscapeSql(parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value)}')" : $" AND P.REDE_LOJAS = '{EscapeSql(parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim())}'")}"
                                                                )}{(string.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND P.{parameter.Sync.ManagerUser.ProductCustomQuery.Item1} = {parameter.Sync.ManagerUser.ProductCustomQuery.Item2}")}))";
                    break;
                // CATEGORIA uses a numeric-style code column (COD_CATEGORIA) as Code and the
                // category name as Description.
                case "CATEGORIA":
                    query =
                    $@"SELECT DISTINCT 
                                               A.COD_CATEGORIA AS Code, 
                                               A.CATEGORIA_PRODUTO AS Description 
                                               FROM PRODUTOS_CATEGORIA A 
                                               WHERE (EXISTS(SELECT TOP 1 PRODUTO FROM PRODUTOS P WHERE P.COD_CATEGORIA = A.COD_CATEGORIA AND P.DATA_PARA_TRANSFERENCIA >= '{EscapeSql(parameter.StartTime)}'{(
                                                            parameter.Sync.ManagerUser.IsCompanyByProduct
                                                                ? ""
                                                                : !parameter.IsValidCompanySelectValue()
                                                                    ? ""
                                                                    : $"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? $" AND P.EMPRESA = CONVERT(INT, '{EscapeSql(parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value)}')" : $" AND P.REDE_LOJAS = '{EscapeSql(parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim())}'")}"
                                                                )}{(string.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND P.{parameter.Sync.ManagerUser.ProductCustomQuery.Item1} = {parameter.Sync.ManagerUser.ProductCustomQuery.Item2}")}))";
                    break;
                // SUBCATEGORIA is the only case that joins a second lookup table, which it needs
                // to prefix the parent category name. Subcategories whose category is missing from
                // PRODUTOS_CATEGORIA are left out by the INNER JOIN.
                case "SUBCATEGORIA":
                    query =
                    $@"SELECT DISTINCT 
                                               A.COD_SUBCATEGORIA AS Code, 
                                               RTRIM(B.CATEGORIA_PRODUTO) + ' - ' + A.SUBCATEGORIA_PRODUTO AS Description 
                                               FROM PRODUTOS_SUBCATEGORIA A  
                                               INNER JOIN PRODUTOS_CATEGORIA B ON A.COD_CATEGORIA = B.COD_CATEGORIA
                                               WHERE (EXISTS(SELECT TOP 1 PRODUTO FROM PRODUTOS P WHERE P.COD_SUBCATEGORIA = A.COD_SUBCATEGORIA AND P.DATA_PARA_TRANSFERENCIA >= '{EscapeSql(parameter.StartTime)}'{(
                                                            parameter.Sync.ManagerUser.IsCompanyByProduct
                                                                ? ""
                                                                : !parameter.IsValidCompanySelectValue()
                                                                    ? ""
                                                                    : $"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? $" AND P.EMPRESA = CONVERT(INT, '{EscapeSql(parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value)}')" : $" AND P.REDE_LOJAS = '{EscapeSql(parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim())}'")}"
                                                                )}{(string.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1) ? "" : $" AND P.{parameter.Sync.ManagerUser.ProductCustomQuery.Item1} = {parameter.Sync.ManagerUser.ProductCustomQuery.Item2}")}))";
                    break;
            }

            // An empty query is still returned and later skipped by ExtractCategories. The log
            // call is wrapped so that a logging failure cannot stop the remaining categories from
            // being built.
            if (string.IsNullOrWhiteSpace(query))
            {
                try
                {
                    parameter?.Sync?.SaveLogTracking($"Erro. Não foi possível obter a query para a categoria: {categoryTypeName}");
                }
                catch
                {
                    //ignored
                }
            }
            return query;
        }

        /// <summary>
        /// Maps the first five type names to five positional slots, with null for each missing one;
        /// names beyond the fifth are not sent. A false response or a thrown exception is reported
        /// through Sync.OnError with isTerminating set to false, and nothing propagates to the
        /// caller.
        /// </summary>
        protected void SendCategoriesNames(string clientId, ExtractionParameter parameter)
        {
            string category1TypeName = _categoriesTypesName.Count >= 1 ? _categoriesTypesName[0] : null;
            string category2TypeName = _categoriesTypesName.Count >= 2 ? _categoriesTypesName[1] : null;
            string category3TypeName = _categoriesTypesName.Count >= 3 ? _categoriesTypesName[2] : null;
            string category4TypeName = _categoriesTypesName.Count >= 4 ? _categoriesTypesName[3] : null;
            string category5TypeName = _categoriesTypesName.Count >= 5 ? _categoriesTypesName[4] : null;

            try
            {
                var response = parameter.Sync.Client.SetProductCategories(category1TypeName, category2TypeName, category3TypeName, category4TypeName, category5TypeName, clientId);
                if (!response.Result)
                {
                    parameter.Sync.OnError(new UnhandledExceptionEventArgs(new Exception($"Não foi possível concluir o download do arquivo:\r\n{response.Message}"), false));
                }
            }
            catch (Exception ex)
            {
                parameter.Sync.OnError(new UnhandledExceptionEventArgs(ex, false));
            }
        }
    }
}
