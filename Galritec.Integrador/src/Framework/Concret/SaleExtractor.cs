/*
 * Builds and runs the SQL that exports store sales to Sale.csv in the working folder. BuildQuery
 * opens a connection, checks once whether LOJA_VENDA has an ID_INTEGRACAO_ZENRATIX column, then
 * assembles a two-part UNION ALL query and keeps it in the query field. Extract runs that stored
 * text, so BuildQuery must be called first on the same instance. The first part gives one row per
 * sale (SaleType 1); the second gives a row for the exchanged goods of a sale (SaleType 2).
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Galritec.Integrador.Framework.Concret
{
    internal class SaleExtractor : IExtractor
    {
        /// <summary>
        /// SQL text set by BuildQuery and read by Extract; if BuildQuery returns early, it stays
        /// null or keeps the text from an earlier call.
        /// </summary>
        private string query;
        /// <summary>
        /// True when LOJA_VENDA has an ID_INTEGRACAO_ZENRATIX column; SaleNumber then uses that
        /// value and falls back to TICKET where it is NULL.
        /// </summary>
        private bool colunaIdIntegracaoZenratixExists;

        /// <summary>
        /// How many months back the date filter reaches; as a byte it ranges from 0 to 255, and 0
        /// means from day 1 of the current month.
        /// </summary>
        private byte saleMonths;
        private bool updateSalePoints;

        public SaleExtractor(byte saleMonths, bool updateSalePoints)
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

            // Discount and Increase split the net of A.DESCONTO + B.DESCONTO_PGTO by sign, so at
            // most one of them is nonzero. For example, DESCONTO 5 and DESCONTO_PGTO -8 sum to -3,
            // which gives Discount 0, Increase 3 and Total = VALOR_VENDA_BRUTA + 3. LoyaltyTotal
            // also subtracts VALOR_TROCA. The inner joins drop sales that lack a payment row or a
            // store in LOJAS_VAREJO and FILIAIS. The left join keeps sales without a customer, and
            // their CustomerDocument is NULL.
            this.query = @"SELECT 
                            1 AS SaleType, 
                            FB.CGC_CPF AS StoreDocument, 
                            A.CODIGO_FILIAL AS StoreCode, 
                            A.TERMINAL AS TerminalCode, 
                            B.SERIE_NF AS SerieNumber,
                            C.CPF_CGC AS CustomerDocument, " + (colunaIdIntegracaoZenratixExists ? "RTRIM(ISNULL(A.ID_INTEGRACAO_ZENRATIX,A.TICKET)) AS SaleNumber, " : "RTRIM(A.TICKET) AS SaleNumber, ") + @"
                            A.OPERACAO_VENDA AS SaleCategoryCode, 
                            A.QTDE_TOTAL AS TotalQuantity, 
                            A.VALOR_VENDA_BRUTA AS Subtotal, 
                            CASE WHEN (A.DATA_HORA_CANCELAMENTO IS NULL) THEN 0 ELSE 1 END AS Cancel, A.DATA_DIGITACAO AS DateTime, A.DATA_VENDA AS SaleDate, 
                            CASE WHEN A.DESCONTO + B.DESCONTO_PGTO > 0 THEN A.DESCONTO + B.DESCONTO_PGTO ELSE 0 END AS Discount, 
                            CASE WHEN A.DESCONTO + B.DESCONTO_PGTO < 0 THEN ABS(A.DESCONTO + B.DESCONTO_PGTO) ELSE 0 END AS Increase, 
                            A.VALOR_VENDA_BRUTA - A.DESCONTO - B.DESCONTO_PGTO AS Total, 
                            A.VALOR_VENDA_BRUTA - A.DESCONTO - B.DESCONTO_PGTO - A.VALOR_TROCA AS LoyaltyTotal, 
                            CONVERT(BIT, CASE WHEN EXISTS(SELECT 1 FROM LOJA_VENDA_PARCELAS WHERE CODIGO_FILIAL = B.CODIGO_FILIAL AND TERMINAL = B.TERMINAL AND LANCAMENTO_CAIXA = B.LANCAMENTO_CAIXA AND TIPO_PGTO = '\\') THEN 1 ELSE 0 END) AS GalritecVitrineSale,
                            A.Vendedor AS SalesmanCode
                    FROM LOJA_VENDA A 
                    INNER JOIN LOJA_VENDA_PGTO B 
                         ON A.CODIGO_FILIAL_PGTO = B.CODIGO_FILIAL AND 
                            A.TERMINAL_PGTO = B.TERMINAL AND 
                            A.LANCAMENTO_CAIXA = B.LANCAMENTO_CAIXA 
                    LEFT JOIN CLIENTES_VAREJO C ON A.CODIGO_CLIENTE = C.CODIGO_CLIENTE 
                    INNER JOIN LOJAS_VAREJO FA ON A.CODIGO_FILIAL = FA.CODIGO_FILIAL 
                    INNER JOIN FILIAIS FB ON FA.FILIAL = FB.FILIAL 
                    OUTER APPLY (SELECT TOP 1 ISNULL(FATOR_VENDA_LIQ, 0) AS FATOR_VENDA_LIQ, ISNULL(FATOR_DESCONTO_VENDA, 0) AS FATOR_DESCONTO_VENDA FROM LOJA_VENDA_PRODUTO WHERE CODIGO_FILIAL = A.CODIGO_FILIAL AND TICKET = A.TICKET AND DATA_VENDA = A.DATA_VENDA) G
                    WHERE A.DATA_VENDA >= CONVERT(DATETIME, CONVERT(VARCHAR, YEAR(DATEADD(M, -" + this.saleMonths.ToString() + ", GETDATE()))) + '-' + CONVERT(VARCHAR, MONTH(DATEADD(M, -" + this.saleMonths.ToString() + ", GETDATE()))) + '-1') AND A.DATA_PARA_TRANSFERENCIA >= '" + parameter.StartTime.ToString() + "' " + (!parameter.IsValidCompanySelectValue() ? "" : string.Format("{0}", (parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? " AND FB.EMPRESA = CONVERT(INT, '" + (parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value ?? "").Replace("'", "''") + "')" : " AND FB.REDE_LOJAS = '" + parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim().Replace("'", "''") + "'"))) + (parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue == null || string.IsNullOrEmpty(parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value) ? "" : " AND FB.TIPO_FILIAL IN (" + parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value + ")");

            // SaleCustomQuery follows directly after the first part's WHERE conditions, so it must
            // read as a continuation of that clause, for example starting with AND. A null value
            // adds nothing.
            this.query += parameter.Sync.ManagerUser.SaleCustomQuery;

            // The second part adds QTDE_TROCA_TOTAL > 0, so only sales with exchanged goods yield
            // a SaleType 2 row. That row's number gets a '-D' suffix and it is valued by
            // VALOR_TROCA with no discount or increase. In both parts the date filter starts at
            // day 1 of the month saleMonths back: with saleMonths 3 in month 5, DATEADD gives
            // month 2, and the text 'year-2-1' converts to that month's first day. StartTime goes
            // in as its ToString text, so its format follows the process culture.
            this.query += @"     UNION ALL 
                    SELECT 2 AS SaleType, 
                            FB.CGC_CPF AS StoreDocument, 
                            A.CODIGO_FILIAL AS StoreCode, 
                            A.TERMINAL AS TerminalCode, 
                            B.SERIE_NF AS SerieNumber,
                            C.CPF_CGC AS CustomerDocument, " + (colunaIdIntegracaoZenratixExists ? "RTRIM(ISNULL(A.ID_INTEGRACAO_ZENRATIX,A.TICKET)) + '-D' AS SaleNumber, " : "RTRIM(A.TICKET) + '-D' AS SaleNumber, ") + @"
                            A.OPERACAO_VENDA AS SaleCategoryCode, 
                            A.QTDE_TROCA_TOTAL AS TotalQuantity, 
                            A.VALOR_TROCA AS Subtotal, 
                            CASE WHEN (A.DATA_HORA_CANCELAMENTO IS NULL) THEN 0 ELSE 1 END AS Cancel, 
                            A.DATA_DIGITACAO AS DateTime, 
                            A.DATA_VENDA AS SaleDate, 0 AS Discount, 0 AS Increase, 
                            A.VALOR_TROCA AS Total, 0 AS LoyaltyTotal, 
                            CONVERT(BIT, CASE WHEN EXISTS(SELECT 1 FROM LOJA_VENDA_PARCELAS WHERE CODIGO_FILIAL = B.CODIGO_FILIAL AND TERMINAL = B.TERMINAL AND LANCAMENTO_CAIXA = B.LANCAMENTO_CAIXA AND TIPO_PGTO = '\\') THEN 1 ELSE 0 END) AS GalritecVitrineSale,
                            A.Vendedor AS SalesmanCode
                        FROM LOJA_VENDA A 
                INNER JOIN LOJA_VENDA_PGTO B 
                     ON A.CODIGO_FILIAL_PGTO = B.CODIGO_FILIAL AND 
                        A.TERMINAL_PGTO = B.TERMINAL AND 
                        A.LANCAMENTO_CAIXA = B.LANCAMENTO_CAIXA 
                INNER JOIN LOJAS_VAREJO FA ON A.CODIGO_FILIAL = FA.CODIGO_FILIAL 
                INNER JOIN FILIAIS FB ON FA.FILIAL = FB.FILIAL 
                LEFT JOIN CLIENTES_VAREJO C ON A.CODIGO_CLIENTE = C.CODIGO_CLIENTE 
                WHERE A.DATA_VENDA >= CONVERT(DATETIME, CONVERT(VARCHAR, YEAR(DATEADD(M, -" + this.saleMonths.ToString() + ", GETDATE()))) + '-' + CONVERT(VARCHAR, MONTH(DATEADD(M, -" + this.saleMonths.ToString() + ", GETDATE()))) + '-1') AND A.DATA_PARA_TRANSFERENCIA >= '" + parameter.StartTime.ToString() + "' " + (!parameter.IsValidCompanySelectValue() ? "" : string.Format("{0}", (parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? " AND FB.EMPRESA = CONVERT(INT, '" + (parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value ?? "").Replace("'", "''") + "')" : " AND FB.REDE_LOJAS = '" + parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim().Replace("'", "''") + "'"))) + (parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue == null || string.IsNullOrEmpty(parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value) ? "" : " AND FB.TIPO_FILIAL IN (" + parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value + ")") + "AND A.QTDE_TROCA_TOTAL > 0";

            // When IsValidCompanySelectValue holds, both parts filter on FB.EMPRESA as an integer
            // if LstMultiCompanySelectValue is "1". Otherwise they filter on FB.REDE_LOJAS with
            // the trimmed value. Single quotes are doubled in either case.
            // LstOptTypeStoreSelectValue is placed inside IN (...) as given, so it must already be
            // a SQL list.
            this.query += parameter.Sync.ManagerUser.SaleCustomQuery;

            return new List<string>() { this.query };
        }

        /// <summary>
        /// Runs the stored query with the same connection string, writes the rows to Sale.csv under
        /// WorkingFolder and returns what SqlTableDumper.DumpTableToFile returns.
        /// </summary>
        public int Extract(ExtractionParameter parameter)
        {
            return SqlTableDumper.DumpTableToFile(parameter.ConnectionString, this.query, string.Format("{0}\\{1}", parameter.WorkingFolder, "Sale.csv"));
        }
    }
}
