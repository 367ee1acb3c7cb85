/*
 * Builds the sale price of every active product barcode changed since StartTime and writes the
 * prices to ProductSalePrice.csv. BuildQuery opens no connection; it only composes the SQL text
 * into the query field for Extract to run. The price-table code fixed at construction is used in
 * both price joins.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Galritec.Integrador.Framework.Concret
{
    class SalePriceExtractor : IExtractor
    {
        string query;
        string salePriceTable;

        public SalePriceExtractor(string salePriceTable)
        {
            // Quotes are doubled once here because the code is placed inside two SQL string
            // literals.
            this.salePriceTable = salePriceTable?.Replace("'", "''");
        }

        public IList<string> BuildQuery(ExtractionParameter parameter)
        {

            // The character at position TAMANHO of PONTEIRO_PRECO_TAM chooses PRECO1 to PRECO4.
            // With '1122' and TAMANHO 3, PRECO2 is used, and any other character gives a NULL
            // price. When VARIA_PRECO_COR = 1, prices come from the per-color table D; otherwise
            // they come from C. PROMOCAO_DESCONTO is applied as a percentage, with NULL counted as
            // 0, before rounding to two places. LEFT JOINs keep barcodes that have no price row.
            // The company filter is skipped when IsCompanyByProduct is set.
            query = $@"SELECT 
                                                   A.PRODUTO AS ProductCode, 
                                                   A.CODIGO_BARRA AS ProductBarcode, 
                                                   SalePrice = CONVERT(NUMERIC(14, 2), ROUND(CASE SUBSTRING(B.PONTEIRO_PRECO_TAM, A.TAMANHO, 1) 
                                                   WHEN '1' THEN CASE WHEN B.VARIA_PRECO_COR = 1 THEN D.PRECO1 ELSE C.PRECO1 END WHEN '2' THEN CASE WHEN B.VARIA_PRECO_COR = 1 THEN D.PRECO2 ELSE C.PRECO2 END 
                                                   WHEN '3' THEN CASE WHEN B.VARIA_PRECO_COR = 1 THEN D.PRECO3 ELSE C.PRECO3 END WHEN '4' THEN CASE WHEN B.VARIA_PRECO_COR = 1 THEN D.PRECO4 ELSE C.PRECO4 END 
                                                   END * (1 - (ISNULL(CASE WHEN B.VARIA_PRECO_COR = 1 THEN D.PROMOCAO_DESCONTO ELSE C.PROMOCAO_DESCONTO END, 0) / 100)), 2)) 
                                              FROM PRODUTOS_BARRA A 
                                        INNER JOIN PRODUTOS B ON A.PRODUTO = B.PRODUTO 
                                         LEFT JOIN PRODUTOS_PRECOS C ON C.CODIGO_TAB_PRECO = '{salePriceTable}' AND A.PRODUTO = C.PRODUTO 
                                         LEFT JOIN PRODUTOS_PRECO_COR D ON D.CODIGO_TAB_PRECO = '{salePriceTable}' AND A.PRODUTO = D.PRODUTO AND A.COR_PRODUTO = D.COR_PRODUTO 
                                             WHERE B.INATIVO = 0 AND (A.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' OR C.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' OR D.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}') { $"{(parameter.Sync.ManagerUser.IsCompanyByProduct ? "" : parameter.IsValidCompanySelectValue() ? $"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? $" AND B.EMPRESA = CONVERT(INT, '{parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value?.Replace("'", "''")}')" : $" AND B.REDE_LOJAS = '{parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim().Replace("'", "''")}'")}" : "" )}"}";

            return new List<string>() { query };
        }

        public int Extract(ExtractionParameter parameter)
        {
            // Runs the stored text into ProductSalePrice.csv inside WorkingFolder.
            return SqlTableDumper.DumpTableToFile(parameter.ConnectionString, query, $@"{parameter.WorkingFolder}\{"ProductSalePrice.csv"}");
        }
    }
}
