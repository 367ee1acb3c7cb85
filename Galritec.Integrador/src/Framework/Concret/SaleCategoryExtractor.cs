/*
 * Exports sale operation codes and descriptions changed since the start time to SaleCategory.csv
 * in the working folder. BuildQuery keeps the SQL in a field that Extract then runs, so BuildQuery
 * must be called first.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Integrador.Framework.Concret
{
    class SaleCategoryExtractor : IExtractor
    {
        #region Private vars

        string query;

        #endregion

        #region Public methods

        public IList<string> BuildQuery(ExtractionParameter parameter)
        {
            // A row qualifies when its transfer date is on or after StartTime; the string form of
            // StartTime is placed between the quotes.
            query = @"SELECT 
                            A.OPERACAO_VENDA AS Code, 
                            A.DESC_OPERACAO_VENDA AS Description 
                        FROM LOJA_OPERACOES_VENDA A 
                        WHERE A.DATA_PARA_TRANSFERENCIA >= '" + parameter.StartTime + "'";

            return new List<String> { query };
        }

        public int Extract(ExtractionParameter parameter)
        {
            return SqlTableDumper.DumpTableToFile(parameter.ConnectionString, query, String.Format(@"{0}\{1}", parameter.WorkingFolder, "SaleCategory.csv"));
        }

        #endregion
    }
}
