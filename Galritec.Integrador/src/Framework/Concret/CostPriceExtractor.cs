/*
 * Builds and runs one query that gives each barcode of an active product its cost price from a
 * configured price table, writing ProductCostPrice.csv. BuildQuery caches the SQL and Extract runs
 * it, so BuildQuery must be called first.
 */
using System.Collections.Generic;

namespace Galritec.Integrador.Framework.Concret
{
    internal class CostPriceExtractor : IExtractor
    {
        string query;
        string costPriceTable;

        public CostPriceExtractor(string costPriceTable)
        {
            this.costPriceTable = costPriceTable;
        }

        private static string EscapeSql(object value)
        {
            return value?.ToString()?.Replace("'", "''");
        }

        public IList<string> BuildQuery(ExtractionParameter parameter)
        {
            // The price slot is chosen per barcode from PONTEIRO_PRECO_TAM at position TAMANHO,
            // reading colour table D when VARIA_PRECO_COR = 1 and table C otherwise. The discount
            // comes from the same table and is applied as a percentage: 50 with 10 gives 45.00. A
            // missing price row or an unmatched slot character leaves CostPrice NULL. Rows are
            // limited to changes at or after StartTime and to the selected company or store
            // network.
            query =
                $@"SELECT 
                                                   A.PRODUTO AS ProductCode, 
                                                   A.CODIGO_BARRA AS ProductBarcode, 
                                                   CostPrice = CONVERT(NUMERIC(14, 2), ROUND(CASE SUBSTRING(B.PONTEIRO_PRECO_TAM, A.TAMANHO, 1) 
                                                   WHEN '1' THEN CASE WHEN B.VARIA_PRECO_COR = 1 THEN D.PRECO1 ELSE C.PRECO1 END WHEN '2' THEN CASE WHEN B.VARIA_PRECO_COR = 1 THEN D.PRECO2 ELSE C.PRECO2 END 
                                                   WHEN '3' THEN CASE WHEN B.VARIA_PRECO_COR = 1 THEN D.PRECO3 ELSE C.PRECO3 END WHEN '4' THEN CASE WHEN B.VARIA_PRECO_COR = 1 THEN D.PRECO4 ELSE C.PRECO4 END 
                                                   END * (1 - (ISNULL(CASE WHEN B.VARIA_PRECO_COR = 1 THEN D.PROMOCAO_DESCONTO ELSE C.PROMOCAO_DESCONTO END, 0) / 100)), 2)) 
                                               FROM PRODUTOS_BARRA A INNER JOIN PRODUTOS B ON A.PRODUTO = B.PRODUTO 
                                          LEFT JOIN PRODUTOS_PRECOS C ON C.CODIGO_TAB_PRECO = '{EscapeSql(costPriceTable)}' AND A.PRODUTO = C.PRODUTO 
                                          LEFT JOIN PRODUTOS_PRECO_COR D 
                                                 ON D.CODIGO_TAB_PRECO = '{EscapeSql(costPriceTable)}' AND A.PRODUTO = D.PRODUTO AND A.COR_PRODUTO = D.COR_PRODUTO 
                                              WHERE B.INATIVO = 0 
                                                AND (A.DATA_PARA_TRANSFERENCIA >= '{EscapeSql(parameter.StartTime)}' OR C.DATA_PARA_TRANSFERENCIA >= '{EscapeSql(parameter.StartTime)}' OR D.DATA_PARA_TRANSFERENCIA >= '{EscapeSql(parameter.StartTime)}') {(
                                                            parameter.Sync.ManagerUser.IsCompanyByProduct
                                                                ? ""
                                                                : !parameter.IsValidCompanySelectValue()
                                                                    ? ""
                                                                    : $"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? $" AND B.EMPRESA = CONVERT(INT, '{EscapeSql(parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value)}')" : $" AND B.REDE_LOJAS = '{EscapeSql(parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim())}'")}"
                                                                )}";

            return new List<string> { query };
        }

        /// <summary>
        /// Uses the SQL cached by the last BuildQuery and returns SqlTableDumper's result as is.
        /// </summary>
        public int Extract(ExtractionParameter parameter)
        {
            var result = SqlTableDumper.DumpTableToFile(parameter.ConnectionString, query, $"{parameter.WorkingFolder}\\{"ProductCostPrice.csv"}");
            return result;
        }
    }
}
