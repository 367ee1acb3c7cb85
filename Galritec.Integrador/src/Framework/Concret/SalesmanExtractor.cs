/*
 * Exports salesmen changed since the start time, with their store, commission figures and activity
 * dates, to Salesman.csv. BuildQuery composes the SQL from the parameter's company and store-type
 * selections and keeps it in a field that Extract runs, so BuildQuery must come first.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Galritec.Integrador.Framework.Concret
{
    class SalesmanExtractor : IExtractor
    {
        #region Private vars

        string salesmanQuery;

        #endregion

        #region Public methods

        /// <summary>
        /// Extra filters are appended after the date condition. When IsValidCompanySelectValue is
        /// true, a multi-company value of "1" filters by company number, and any other value
        /// filters by the trimmed store group. A non-empty store-type value is placed raw into an
        /// IN list, so it must already be valid SQL: for example, 'A','B' gives AND C.TIPO_FILIAL
        /// IN ('A','B').
        /// </summary>
        public IList<string> BuildQuery(ExtractionParameter parameter)
        {
            salesmanQuery = String.Empty;

            // Both gift commission columns come from the parameters table, joined by parameter
            // name alone, so every row gets the same value. A missing or non-numeric value becomes
            // 0 as NUMERIC(5,2). Manager is 1 only when the manager flag is '1', and NULL is
            // treated as '0'.
            salesmanQuery = @"
                            SELECT 
                                    A.VENDEDOR AS Code, 
                                    A.NOME_VENDEDOR AS Name, 
                                    A.CPF AS Document, 
                                    A.DESC_CARGO AS Job, 
                                    A.CEP AS ZipCode, 
                                    A.ENDERECO AS Address, 
                                    A.COMPLEMENTO AS AdditionalInfo, 
                                    A.CIDADE AS City, 
                                    A.UF AS State, 
                                    A.CODIGO_FILIAL AS StoreCode, 
                                    A.COMISSAO AS Commission, 
                                    CASE ISNUMERIC(D.VALOR_ATUAL) WHEN 1 THEN CONVERT(NUMERIC(5, 2), D.VALOR_ATUAL) ELSE CONVERT(NUMERIC(5, 2), 0) END AS GiftLoadCommission, 
                                    CASE ISNUMERIC(E.VALOR_ATUAL) WHEN 1 THEN CONVERT(NUMERIC(5, 2), E.VALOR_ATUAL) ELSE CONVERT(NUMERIC(5, 2), 0) END AS GiftRedeemCommission, 
                                    A.Email, CONVERT(BIT, CASE ISNULL(A.GERENTE, '0') WHEN '1' THEN 1 ELSE 0 END) AS Manager, 
                                    A.OPERA_CAIXA AS CashOperator,
                                    A.DATA_ATIVACAO AS ActiveStartDate,
									A.DATA_DESATIVACAO AS ActiveEndDate
                                FROM LOJA_VENDEDORES A 
                        INNER JOIN LOJAS_VAREJO B ON A.CODIGO_FILIAL = B.CODIGO_FILIAL 
                        INNER JOIN FILIAIS C ON B.FILIAL = C.FILIAL 
                        LEFT JOIN PARAMETROS D ON D.PARAMETRO = 'GIFT_COMISSAO_CARGA' 
                        LEFT JOIN PARAMETROS E ON E.PARAMETRO = 'GIFT_COMISSAO_RESGATE' 
                            WHERE A.DATA_PARA_TRANSFERENCIA >= '" + parameter.StartTime + "'" +
                                       String.Format("{0}", !parameter.IsValidCompanySelectValue() ? "" :
                                                            String.Format("{0}", parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? " AND C.EMPRESA = CONVERT(INT, '" + parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value + "')" : " AND C.REDE_LOJAS = '" + parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim() + "'")) +
                                       String.Format("{0}", parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue == null || String.IsNullOrEmpty(parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value) ? "" : String.Format(" AND C.TIPO_FILIAL IN ({0})", parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value));

            return new List<string> { salesmanQuery };
        }

        public int Extract(ExtractionParameter parameter)
        {
            // Runs the query kept by the most recent BuildQuery call.
            return SqlTableDumper.DumpTableToFile(parameter.ConnectionString, salesmanQuery, String.Format(@"{0}\{1}", parameter.WorkingFolder, "Salesman.csv"));
        }

        #endregion
    }
}
