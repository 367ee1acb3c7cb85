/*
 * Extracts customer rows into Customer.csv in the working folder, in one of two modes chosen by
 * IsProcedureCustomCustomer. Procedure mode calls a stored procedure with four parameters. The
 * other mode runs an inline SELECT over the customer table that finds each customer's source store
 * with an OUTER APPLY over sales. BuildQuery stores the SQL in a field that Extract reads in the
 * SELECT mode, so BuildQuery must run first on the same instance, as ExtractAll does. The returned
 * count is the number of rows SqlTableDumper reports.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Galritec.Integrador.Framework.Concret
{
    internal class CustomerExtractor : IExtractor
    {
        /// <summary>
        /// Written by BuildQuery and read by Extract in SELECT mode.
        /// </summary>
        private string query;

        public CustomerExtractor()
        {
        }

        public IList<string> BuildQuery(ExtractionParameter parameter)
        {
            #region Query
            // In procedure mode this text is only what goes to the preview Queries.txt; Extract
            // calls the procedure with SqlParameters instead.
            if (parameter.Sync.ManagerUser.IsProcedureCustomCustomer)
            {
                query = "GalritecGetCustomCustomer" + " '" + parameter.StartTime + "' " + parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value
                    + " " + parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value + " " + parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value;
            }
            else
            {
                // Gender becomes 1 for M, 2 for F and 0 otherwise. Inactive is 1 only when STATUS
                // is '2'. SourceStoreCode is the lowest store code among the customer's sales that
                // pass the filters, or '' when there are none. When a company is selected, "1"
                // filters on EMPRESA and any other value filters on the trimmed REDE_LOJAS value,
                // with single quotes doubled. The store-type value goes into IN (...) as given.
                // Only customers with a non-null CPF_CGC and a transfer date on or after StartTime
                // are returned.
                query =
                        @"SELECT
                                A.CPF_CGC AS Document,
                                A.CLIENTE_VAREJO AS CustomerName,
                                A.RG_IE AS CustomerDocument2,
                                A.ANIVERSARIO AS BirthDate,
                                CASE A.SEXO WHEN 'M' THEN 1 WHEN 'F' THEN 2 ELSE 0 END AS Gender,
                                A.ESTADO_CIVIL AS MaritalState,
                                A.CADASTRAMENTO AS CreationDate,
                                A.CEP AS ZipCode,
                                A.ENDERECO AS Address,
                                A.NUMERO AS Number,
                                A.COMPLEMENTO AS AdditionalInfo,
                                A.BAIRRO AS Address2,
                                A.CIDADE AS City,
                                A.UF AS State,
                                A.PAIS AS Country,
                                A.EMAIL AS EmailAddress,
                                A.DDD AS AreaCode,
                                A.DDD_CELULAR AS MobileAreaCode,
                                A.TELEFONE AS PhoneNumber,
                                A.CELULAR AS MobilePhoneNumber,
                                A.CARTAO_AFINIDADE AS LoyaltyNumber,
                                ISNULL(L.CODIGO_FILIAL,'') AS SourceStoreCode,
                                A.TIPO_VAREJO AS CustomerCategory,
                                A.CONCEITO AS CustomerRating,
                                CASE WHEN ISNULL(A.STATUS, '') = '2' THEN 1 ELSE 0 END AS Inactive,
                                A.PROFISSAO AS Job
                        FROM CLIENTES_VAREJO A WITH (NOLOCK)
                        OUTER APPLY(
                            SELECT MIN(B.CODIGO_FILIAL) AS CODIGO_FILIAL
                            FROM LOJA_VENDA B
                            LEFT JOIN LOJAS_VAREJO C WITH (NOLOCK) ON B.CODIGO_FILIAL = C.CODIGO_FILIAL
                            LEFT JOIN FILIAIS FB WITH(NOLOCK) ON C.FILIAL = FB.FILIAL
                            WHERE B.CODIGO_CLIENTE = A.CODIGO_CLIENTE "
                            + $"{(!parameter.IsValidCompanySelectValue() ? "" : $"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? " AND FB.EMPRESA = CONVERT(INT, '" + parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value?.Replace("'", "''") + "')" : " AND FB.REDE_LOJAS = '" + parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim().Replace("'", "''") + "'")}")}"
                            + $"{(parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue == null || string.IsNullOrEmpty(parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value) ? "" : $" AND FB.TIPO_FILIAL IN ({parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value})")}"
                            + @" ) L WHERE A.DATA_PARA_TRANSFERENCIA >= '" + parameter.StartTime + @"' AND A.CPF_CGC IS NOT NULL ";
            }
            // Appended as is in both modes; in SELECT mode text that starts with AND extends the
            // WHERE clause.
            query += parameter.Sync.ManagerUser.CustomerCustomQuery;
            #endregion
            // Always a list with one query.
            return new List<string>() { query };

        }

        /// <summary>
        /// Returns the number of rows written to WorkingFolder\Customer.csv.
        /// </summary>
        public int Extract(ExtractionParameter parameter)
        {
            int rowsAffected = 0;

            if (!parameter.Sync.ManagerUser.IsProcedureCustomCustomer)
                rowsAffected += SqlTableDumper.DumpTableToFile(parameter.ConnectionString, query,
                                                            $"{parameter.WorkingFolder}\\{"Customer.csv"}");
            else
            {
                // Procedure failures are logged and swallowed, so zero is returned; failures in
                // SELECT mode propagate to the uploader.
                try
                {
                    rowsAffected += SqlTableDumper.DumpTableToFile(parameter.ConnectionString, CommandType.StoredProcedure, "GalritecGetCustomCustomer",
                                                                $"{parameter.WorkingFolder}\\{"Customer.csv"}",
                                                                new SqlParameter("@StartTime", parameter.StartTime),
                                                                new SqlParameter("@LstMultiCompanySelectValue", parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value),
                                                                new SqlParameter("@LstTypeMultiCompanySelectValue", parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value),
                                                                new SqlParameter("@TypeStoreValue", parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value)
                        );
                }
                catch (Exception e)
                {
                    TrackingLog.SaveLog(parameter.Sync.ManagerUser, $"Error x82 : {e.GetCompleteExceptionMessage()}", false);

                }
            }
            return rowsAffected;
        }
    }
}
