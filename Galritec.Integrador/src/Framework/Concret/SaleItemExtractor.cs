/*
 * Builds and runs the SQL that exports sale line items to SaleItem.csv in the working folder, on
 * the same pattern as the sale export. BuildQuery checks LOJA_VENDA for an ID_INTEGRACAO_ZENRATIX
 * column, assembles a two-part UNION ALL query and stores it; Extract runs the stored text, so
 * BuildQuery must come first. The first part reads sold items from LOJA_VENDA_PRODUTO, and the
 * second reads exchanged items from LOJA_VENDA_TROCA. Both take SaleNumber from the LOJA_VENDA
 * header, adding '-D' in the exchange part, so the item rows carry the same numbers as the
 * SaleType 1 and SaleType 2 rows of Sale.csv.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Galritec.Integrador.Framework.Concret
{
    internal class SaleItemExtractor : IExtractor
    {
        /// <summary>
        /// SQL text set by BuildQuery and read by Extract; if BuildQuery returns early, it stays
        /// null or keeps the text from an earlier call.
        /// </summary>
        private string query;
        /// <summary>
        /// Checked on LOJA_VENDA, the header aliased B, because SaleNumber is built from the header
        /// columns rather than the item columns.
        /// </summary>
        private bool colunaIdIntegracaoZenratixExists;

        /// <summary>
        /// How many months back the header date filter reaches; as a byte it ranges from 0 to 255,
        /// and 0 means from day 1 of the current month.
        /// </summary>
        private byte saleMonths;
        private bool updateSalePoints;

        public SaleItemExtractor(byte saleMonths, bool updateSalePoints)
        {
            this.saleMonths = saleMonths;
            this.updateSalePoints = updateSalePoints;
        }

        /// <summary>
        /// Returns a one-element list holding the query, or null when the connection is not open
        /// after OpenConnection.
        /// </summary>
        public IList<string> BuildQuery(ExtractionParameter parameter)
        {
            using (SqlConnection connection = new SqlConnection(parameter.ConnectionString))
            {
                SqlHelper.OpenConnection(connection);
                if (connection == null || connection.State != ConnectionState.Open)
                    return null;

                SqlHelper.KeepOpen = true;
                colunaIdIntegracaoZenratixExists = SqlHelper.ExecuteScalar<int>(connection, "SELECT COUNT(1) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'LOJA_VENDA' AND COLUMN_NAME = 'ID_INTEGRACAO_ZENRATIX'") > 0;
            }

            // Items are filtered by their header's DATA_VENDA and DATA_PARA_TRANSFERENCIA rather
            // than by item columns, so every item of a selected sale comes along. ItemValue is
            // QTDE * PRECO_LIQUIDO; for example, 2 units at 49.90 give 99.80. ItemRepresentation
            // and EffectiveValue are always 0. The inner join to PRODUTOS drops items whose
            // product code has no PRODUTOS row, and the join to LOJA_VENDA_PGTO drops items whose
            // header has no payment row.
            this.query = @"SELECT 
                              FB.CGC_CPF AS StoreDocument, 
                              A.CODIGO_FILIAL AS StoreCode, " + (colunaIdIntegracaoZenratixExists ? @"RTRIM(ISNULL(B.ID_INTEGRACAO_ZENRATIX,B.TICKET)) AS SaleNumber, " : "RTRIM(B.TICKET) AS SaleNumber, ") + @"
                              A.ITEM AS ItemNumber, 
                              LVV.VENDEDOR AS SalesmanCode, 
                              A.QTDE AS Quantity, A.PRECO_LIQUIDO AS Price, 
                              CASE WHEN (B.DATA_HORA_CANCELAMENTO IS NULL) THEN 0 ELSE 1 END AS Cancel, 0 AS ItemRepresentation, 
                              A.QTDE * A.PRECO_LIQUIDO AS ItemValue, 
                              0 AS EffectiveValue, 
                              A.PRODUTO AS ProductCode, 
                              C.CLASSIF_FISCAL AS ProductClassification, 
                              A.DATA_VENDA AS SaleDate, 
                              A.CODIGO_BARRA AS ProductBarcode,
                              B.TERMINAL AS TerminalCode, 
                              PGTO.SERIE_NF AS SerieNumber
                         FROM LOJA_VENDA_PRODUTO A 
                   INNER JOIN LOJA_VENDA B 
                            ON A.CODIGO_FILIAL = B.CODIGO_FILIAL AND 
                               A.TICKET = B.TICKET AND
                               A.DATA_VENDA = B.DATA_VENDA 
                   INNER JOIN LOJA_VENDA_PGTO PGTO 
                            ON B.CODIGO_FILIAL_PGTO = PGTO.CODIGO_FILIAL AND 
                               B.TERMINAL_PGTO = PGTO.TERMINAL AND 
                               B.LANCAMENTO_CAIXA = PGTO.LANCAMENTO_CAIXA 
                   INNER JOIN PRODUTOS C ON A.PRODUTO = C.PRODUTO 
                   INNER JOIN LOJAS_VAREJO FA ON A.CODIGO_FILIAL = FA.CODIGO_FILIAL INNER JOIN FILIAIS FB ON FA.FILIAL = FB.FILIAL 
                   OUTER APPLY (SELECT TOP 1 CASE WHEN B.VENDEDOR = VENDEDOR THEN B.VENDEDOR ELSE VENDEDOR END AS VENDEDOR FROM LOJA_VENDA_VENDEDORES WHERE CODIGO_FILIAL = B.CODIGO_FILIAL AND TICKET = B.TICKET AND DATA_VENDA = B.DATA_VENDA AND  ID_VENDEDOR = A.ID_VENDEDOR AND (VENDEDOR = B.VENDEDOR OR VENDEDOR != B.VENDEDOR) ORDER BY CASE WHEN VENDEDOR = B.VENDEDOR THEN 1 ELSE 2 END) LVV
                        WHERE B.DATA_VENDA >= CONVERT(DATETIME, CONVERT(VARCHAR, YEAR(DATEADD(M, -" + this.saleMonths.ToString() + ", GETDATE()))) + '-' + CONVERT(VARCHAR, MONTH(DATEADD(M, -" + this.saleMonths.ToString() + ", GETDATE()))) + '-1') AND B.DATA_PARA_TRANSFERENCIA >= '" + parameter.StartTime.ToString() + "' " + (!parameter.IsValidCompanySelectValue() ? "" : string.Format("{0}", (parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? " AND FB.EMPRESA = CONVERT(INT, '" + (parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value ?? "").Replace("'", "''") + "')" : " AND FB.REDE_LOJAS = '" + parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim().Replace("'", "''") + "'"))) + (parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue == null || string.IsNullOrEmpty(parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value) ? "" : " AND FB.TIPO_FILIAL IN (" + parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value + ")");

            // SaleItemCustomQuery follows directly after the first part's WHERE conditions, so it
            // must continue that clause, for example starting with AND. A null value adds nothing.
            this.query += parameter.Sync.ManagerUser.SaleItemCustomQuery;

            // In both parts, LVV picks one salesman per item from LOJA_VENDA_VENDEDORES rows with
            // the same ticket and the item's ID_VENDEDOR. The CASE yields the row's VENDEDOR in
            // either branch, and the ORDER BY puts the header's own VENDEDOR first when it is
            // among them. A row where either VENDEDOR is NULL fails both comparisons and is
            // skipped. If no row remains, SalesmanCode is NULL.
            this.query += @"   UNION ALL 
                                    SELECT FB.CGC_CPF AS StoreDocument, 
                                           A.CODIGO_FILIAL AS StoreCode, " + (colunaIdIntegracaoZenratixExists ? "RTRIM(ISNULL(B.ID_INTEGRACAO_ZENRATIX,B.TICKET)) + '-D' AS SaleNumber, " : "RTRIM(B.TICKET) + '-D' AS SaleNumber, ") + @"
                                           A.ITEM AS ItemNumber, 
                                           LVV.VENDEDOR AS SalesmanCode, 
                                           A.QTDE AS Quantity, 
                                           A.PRECO_LIQUIDO AS Price, 
                                           CASE WHEN (B.DATA_HORA_CANCELAMENTO IS NULL) THEN 0 ELSE 1 END AS Cancel, 0 AS ItemRepresentation, 
                                           A.QTDE * A.PRECO_LIQUIDO AS ItemValue, 
                                           0 AS EffectiveValue, 
                                           A.PRODUTO AS ProductCode, 
                                           C.CLASSIF_FISCAL AS ProductClassification, 
                                           A.DATA_VENDA AS SaleDate, 
                                           A.CODIGO_BARRA AS ProductBarcode,
                                           B.TERMINAL AS TerminalCode, 
                                           PGTO.SERIE_NF AS SerieNumber
                                      FROM LOJA_VENDA_TROCA A 
                                INNER JOIN LOJA_VENDA B ON A.CODIGO_FILIAL = B.CODIGO_FILIAL 
                                       AND A.TICKET = B.TICKET AND A.DATA_VENDA = B.DATA_VENDA
                                INNER JOIN LOJA_VENDA_PGTO PGTO 
                                            ON B.CODIGO_FILIAL_PGTO = PGTO.CODIGO_FILIAL AND 
                                               B.TERMINAL_PGTO = PGTO.TERMINAL AND 
                                               B.LANCAMENTO_CAIXA = PGTO.LANCAMENTO_CAIXA 
                                INNER JOIN PRODUTOS C ON A.PRODUTO = C.PRODUTO 
                                INNER JOIN LOJAS_VAREJO FA ON A.CODIGO_FILIAL = FA.CODIGO_FILIAL 
                                INNER JOIN FILIAIS FB ON FA.FILIAL = FB.FILIAL 
                                OUTER APPLY (SELECT TOP 1 CASE WHEN B.VENDEDOR = VENDEDOR THEN B.VENDEDOR ELSE VENDEDOR END AS VENDEDOR FROM LOJA_VENDA_VENDEDORES WHERE CODIGO_FILIAL = B.CODIGO_FILIAL AND TICKET = B.TICKET AND DATA_VENDA = B.DATA_VENDA AND  ID_VENDEDOR = A.ID_VENDEDOR AND (VENDEDOR = B.VENDEDOR OR VENDEDOR != B.VENDEDOR) ORDER BY CASE WHEN VENDEDOR = B.VENDEDOR THEN 1 ELSE 2 END) LVV
                                     WHERE B.DATA_VENDA >= CONVERT(DATETIME, CONVERT(VARCHAR, YEAR(DATEADD(M, -" + this.saleMonths.ToString() + ", GETDATE()))) + '-' + CONVERT(VARCHAR, MONTH(DATEADD(M, -" + this.saleMonths.ToString() + ", GETDATE()))) + '-1') AND B.DATA_PARA_TRANSFERENCIA >= '" + parameter.StartTime.ToString() + "' " + (!parameter.IsValidCompanySelectValue() ? "" : string.Format("{0}", (parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? " AND FB.EMPRESA = CONVERT(INT, '" + (parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value ?? "").Replace("'", "''") + "')" : " AND FB.REDE_LOJAS = '" + parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim().Replace("'", "''") + "'"))) + (parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue == null || string.IsNullOrEmpty(parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value) ? "" : " AND FB.TIPO_FILIAL IN (" + parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value + ")");

            // The exchange part repeats the date, company and store-type filters, including the
            // month-start date: with saleMonths 3 in month 5, the filter starts at day 1 of month
            // 2. It has no quantity condition, so a row appears for each LOJA_VENDA_TROCA item
            // whose header passes the filters.
            this.query += parameter.Sync.ManagerUser.SaleItemCustomQuery;

            // The same query text stays in the query field for Extract.
            return new List<string>() { this.query };
        }

        /// <summary>
        /// Runs the stored query with the same connection string, writes the rows to SaleItem.csv
        /// under WorkingFolder and returns what SqlTableDumper.DumpTableToFile returns.
        /// </summary>
        public int Extract(ExtractionParameter parameter)
        {
            return SqlTableDumper.DumpTableToFile(parameter.ConnectionString, this.query, string.Format("{0}\\{1}", parameter.WorkingFolder, "SaleItem.csv"));
        }
    }
}
