/*
 * Exports stores and their terminals changed since the start time to Store.csv and
 * StoreTerminal.csv. BuildQuery builds both queries with the same company and store-type filters
 * and appends the manager user's custom fragment to each. It keeps both queries in fields and
 * returns them in store-then-terminal order. Extract runs both from those fields, so BuildQuery
 * must run first. The result is the sum of the two dump results.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Integrador.Framework.Concret
{
    class StoreExtractor : IExtractor
    {
        #region Private vars

        /// <summary>
        /// Set by BuildQuery and read by the private extract methods; both are null until
        /// BuildQuery runs.
        /// </summary>
        string storeQuery, terminalQuery;

        #endregion

        #region Public methods

        public IList<string> BuildQuery(ExtractionParameter parameter)
        {
            storeQuery = String.Empty; terminalQuery = String.Empty;

            // Store rows join the branch and registry tables. Active is 0 only when the inactive
            // flag is 1, and NULL or any other value gives 1. The filters work as in the salesman
            // export but target the branch table's alias B. A multi-company value of "1" filters
            // by company number, and anything else filters by the trimmed store group. A non-empty
            // store-type value goes into an IN list as written.
            storeQuery = @"
                                            SELECT 
                                                   B.CGC_CPF AS Document, 
                                                   A.CODIGO_FILIAL AS StoreCode, 
                                                   A.FILIAL AS StoreName, 
                                                   C.CEP AS ZipCode, 
                                                   C.ENDERECO AS Address, 
                                                   C.NUMERO AS Number, 
                                                   C.COMPLEMENTO AS AdditionalInfo, 
                                                   C.BAIRRO AS Address2, 
                                                   C.CIDADE AS City, 
                                                   C.UF AS State, 
                                                   C.PAIS AS Country, 
                                                   CONVERT(BIT, CASE C.INATIVO WHEN 1 THEN 0 ELSE 1 END) AS Active,                                                      
                                                   B.EMPRESA AS SourceCompanyId, 
                                                   B.REDE_LOJAS AS SourceStoreGroupId, 
                                                   B.MATRIZ AS HeadOffice, 
                                                   C.EMAIL AS Email, 
                                                   C.DDD1 AS AreaCode, 
                                                   C.TELEFONE1 AS PhoneNumber, 
                                                   C.RG_IE AS StateDocument, 
                                                   C.IM AS LocalDocument 
                                              FROM LOJAS_VAREJO A 
                                        INNER JOIN FILIAIS B ON A.FILIAL = B.FILIAL 
                                        INNER JOIN CADASTRO_CLI_FOR C ON B.COD_FILIAL = C.COD_CLIFOR 
                                             WHERE A.DATA_PARA_TRANSFERENCIA >= '" + parameter.StartTime + "' " +
                                           String.Format("{0}", !parameter.IsValidCompanySelectValue() ? "" :
                                                            String.Format("{0}", parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? " AND B.EMPRESA = CONVERT(INT, '" + parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value + "')" : " AND B.REDE_LOJAS = '" + parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim() + "'")) +
                                           String.Format("{0}", parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue == null || String.IsNullOrEmpty(parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value) ? "" : String.Format(" AND B.TIPO_FILIAL IN ({0})", parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value));

            // The custom fragment is appended after the filters with no separator, so it must
            // continue the WHERE clause, for example by starting with a space and AND. A null
            // fragment leaves the query unchanged, because string concatenation treats null as
            // empty.
            storeQuery += parameter.Sync.ManagerUser.StoreCustomQuery;

            // Terminal rows are deduplicated with DISTINCT, and every terminal reports Active as 1
            // with no host name or host address. The NOLOCK hint reads the terminal table without
            // waiting on shared locks. Here the branch table is alias C, so the same filters
            // target C.
            terminalQuery = @"                                              
										Select 
	                                                   DISTINCT 
                                                       StoreCode = A.CODIGO_FILIAL, 
	                                                   Active = 1,
	                                                   HostName = Null,
	                                                   HostAddress = Null,
	                                                   TerminalCode = TERMINAL
                                                  From LOJA_TERMINAIS A (Nolock) 
                                            INNER JOIN LOJAS_VAREJO B ON A.CODIGO_FILIAL = B.CODIGO_FILIAL INNER JOIN FILIAIS C ON B.FILIAL = C.FILIAL
                                                 WHERE A.DATA_PARA_TRANSFERENCIA >= '" + parameter.StartTime + "' " +
                                           String.Format("{0}", !parameter.IsValidCompanySelectValue() ? "" :
                                                            String.Format("{0}", parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? " AND C.EMPRESA = CONVERT(INT, '" + parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value + "')" : " AND C.REDE_LOJAS = '" + parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim() + "'")) +
                                           String.Format("{0}", parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue == null || String.IsNullOrEmpty(parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value) ? "" : String.Format(" AND C.TIPO_FILIAL IN ({0})", parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value));

            // Appended the same way as the store fragment, so the same continuation rule applies.
            terminalQuery += parameter.Sync.ManagerUser.StoreTerminalCustomQuery;

            return new List<string> { storeQuery, terminalQuery };
        }

        public int Extract(ExtractionParameter parameter)
        {
            int result = 0;

            // The store export runs before the terminal export; if it throws, the terminal export
            // does not run.
            result += ExtractStore(parameter);

            result += ExtractTerminal(parameter);

            return result;
        }

        #endregion

        #region Private methods

        private int ExtractTerminal(ExtractionParameter parameter)
        {
            return SqlTableDumper.DumpTableToFile(parameter.ConnectionString, terminalQuery, String.Format(@"{0}\{1}", parameter.WorkingFolder, "StoreTerminal.csv"));
        }

        private int ExtractStore(ExtractionParameter parameter)
        {
            return SqlTableDumper.DumpTableToFile(parameter.ConnectionString, storeQuery, String.Format(@"{0}\{1}", parameter.WorkingFolder, "Store.csv"));
        }

        #endregion
    }
}
