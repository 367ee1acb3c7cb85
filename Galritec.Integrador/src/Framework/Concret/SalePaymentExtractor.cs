/*
 * Extracts the payments of each sale into SalePayment.csv through one SQL text with three UNION
 * ALL branches. The first branch gives recorded installments. The second gives a sale's exchange
 * credit as a single row, and the third spreads that credit across the sale's installments under a
 * '-D' sale number. BuildQuery checks LOJA_VENDA for the ID_INTEGRACAO_ZENRATIX column to choose
 * the SaleNumber expression, then stores the text in the query field. Extract runs the stored
 * text, so BuildQuery must run first on the same instance.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Galritec.Integrador.Framework.Concret
{
    class SalePaymentExtractor : IExtractor
    {
        /// <summary>
        /// Holds the SQL text built by BuildQuery; Extract reads it later.
        /// </summary>
        string query;
        /// <summary>
        /// Set by the schema check in BuildQuery. All three branches use it to choose how
        /// SaleNumber is built.
        /// </summary>
        bool colunaIdIntegracaoZenratixExists;
        /// <summary>
        /// Months to look back. The bound is day 1 of the month that many months before the current
        /// one, and 0 keeps only the current month.
        /// </summary>
        byte saleMonths;
        bool updateSalePoints;

        public SalePaymentExtractor(byte saleMonths, bool updateSalePoints)
        {
            this.saleMonths = saleMonths;
            this.updateSalePoints = updateSalePoints;
        }

        public IList<string> BuildQuery(ExtractionParameter parameter)
        {
            // This connection exists only for the column check; it is disposed before the query
            // text is composed.
            using (SqlConnection connection = new SqlConnection(parameter.ConnectionString))
            {
                SqlHelper.OpenConnection(connection);

                // When opening fails, the method returns null and the query field still holds
                // whatever an earlier call built.
                if (connection == null || connection.State != System.Data.ConnectionState.Open)
                    return null;

                // Sets a static flag shared through SqlHelper; this class never clears it.
                SqlHelper.KeepOpen = true;
                // COUNT above 0 means some LOJA_VENDA table has the column, and each call checks
                // again.
                colunaIdIntegracaoZenratixExists = (SqlHelper.ExecuteScalar<int>(connection, @"SELECT COUNT(1) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'LOJA_VENDA' AND COLUMN_NAME = 'ID_INTEGRACAO_ZENRATIX'") > 0);
            }


            // The first branch returns one row per LOJA_VENDA_PARCELAS entry. Each entry joins its
            // sale by CODIGO_FILIAL, TERMINAL_PGTO and LANCAMENTO_CAIXA rather than by ticket. The
            // CASE maps TIPO_PGTO to a numeric PaymentType, and any unlisted code gives 7. The raw
            // code is kept as SourcePaymentCode. The date window, StartTime, company and
            // store-type filters are built the same way in all three branches.
            query = $@"SELECT 
                            FB.CGC_CPF AS StoreDocument, 
                            A.CODIGO_FILIAL AS StoreCode, {(colunaIdIntegracaoZenratixExists ? "RTRIM(ISNULL(B.ID_INTEGRACAO_ZENRATIX,B.TICKET)) AS SaleNumber, " : "RTRIM(B.TICKET) AS SaleNumber, ")}
                            CASE A.TIPO_PGTO WHEN 'D' THEN 1 WHEN 'C' THEN 2 WHEN 'P' THEN 2 WHEN 'A' THEN 3 WHEN 'B' THEN 3 WHEN 'E' THEN 3 WHEN 'I' THEN 3 WHEN 'K' THEN 3 WHEN 'X' THEN 4 WHEN '&' THEN 5 WHEN '@' THEN 5 WHEN 'F' THEN 27 ELSE 7 END AS PaymentType, 
                            A.VENCIMENTO AS Date, 
                            A.VALOR AS Value, 
                            B.DATA_VENDA AS SaleDate,
                            A.TIPO_PGTO AS SourcePaymentCode,
                            B.TERMINAL AS TerminalCode, 
                            PGTO.SERIE_NF AS SerieNumber
                    FROM LOJA_VENDA_PARCELAS A 
                    INNER JOIN LOJA_VENDA B 
                         ON A.CODIGO_FILIAL = B.CODIGO_FILIAL AND
                            A.TERMINAL = B.TERMINAL_PGTO AND
                            A.LANCAMENTO_CAIXA = B.LANCAMENTO_CAIXA 
                    INNER JOIN LOJA_VENDA_PGTO PGTO 
                         ON B.CODIGO_FILIAL_PGTO = PGTO.CODIGO_FILIAL AND 
                            B.TERMINAL_PGTO = PGTO.TERMINAL AND 
                            B.LANCAMENTO_CAIXA = PGTO.LANCAMENTO_CAIXA 
                    INNER JOIN LOJAS_VAREJO FA  ON B.CODIGO_FILIAL = FA.CODIGO_FILIAL 
                    INNER JOIN FILIAIS FB ON FA.FILIAL = FB.FILIAL 
                    WHERE B.DATA_VENDA >= CONVERT(DATETIME, CONVERT(VARCHAR, YEAR(DATEADD(M, -{saleMonths}, GETDATE()))) + '-' + CONVERT(VARCHAR, MONTH(DATEADD(M, -{saleMonths}, GETDATE()))) + '-1') AND B.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' {$"{(!parameter.IsValidCompanySelectValue() ? "" : $"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? $" AND FB.EMPRESA = CONVERT(INT, '{parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value?.Replace("'", "''")}')" : $" AND FB.REDE_LOJAS = '{parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim().Replace("'", "''")}'")}")}"}{$"{(parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue != null && !string.IsNullOrEmpty(parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value) ? $" AND FB.TIPO_FILIAL IN ({parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value})" : "" )}"}";

            // The custom text follows this branch's filters directly, ahead of the next UNION ALL,
            // so it narrows the first branch only.
            query += parameter.Sync.ManagerUser.SalePaymentCustomQuery;

            // The second branch returns one row per sale, with VALOR_TROCA as Value, fixed
            // PaymentType 6 and source code 'T'. Only sales with no DATA_HORA_CANCELAMENTO and a
            // QTDE_TROCA_TOTAL above 0 are returned.
            query += $@"   UNION ALL 
                    SELECT 
                            FB.CGC_CPF AS StoreDocument, 
                            B.CODIGO_FILIAL AS StoreCode, {(colunaIdIntegracaoZenratixExists ? "RTRIM(ISNULL(B.ID_INTEGRACAO_ZENRATIX,B.TICKET)) AS SaleNumber, " : "RTRIM(B.TICKET) AS SaleNumber, ")}
                            6 AS PaymentType, 
                            B.DATA_VENDA AS Date, 
                            B.VALOR_TROCA AS Value, 
                            B.DATA_VENDA AS SaleDate,
                            'T' AS SourcePaymentCode,
                            B.TERMINAL AS TerminalCode, 
                            PGTO.SERIE_NF AS SerieNumber
                        FROM LOJA_VENDA B 
                        INNER JOIN LOJAS_VAREJO FA ON B.CODIGO_FILIAL = FA.CODIGO_FILIAL 
                        INNER JOIN FILIAIS FB ON FA.FILIAL = FB.FILIAL 
                        INNER JOIN LOJA_VENDA_PGTO PGTO 
                             ON B.CODIGO_FILIAL_PGTO = PGTO.CODIGO_FILIAL AND 
                                B.TERMINAL_PGTO = PGTO.TERMINAL AND 
                                B.LANCAMENTO_CAIXA = PGTO.LANCAMENTO_CAIXA 
                        WHERE B.DATA_VENDA >= CONVERT(DATETIME, CONVERT(VARCHAR, YEAR(DATEADD(M, -{saleMonths}, GETDATE()))) + '-' + CONVERT(VARCHAR, MONTH(DATEADD(M, -{saleMonths}, GETDATE()))) + '-1') AND B.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' {$"{(!parameter.IsValidCompanySelectValue() ? "" : $"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? $" AND FB.EMPRESA = CONVERT(INT, '{parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value?.Replace("'", "''")}')" : $" AND FB.REDE_LOJAS = '{parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim().Replace("'", "''")}'")}")}"}{$"{(parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue != null && !string.IsNullOrEmpty(parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value) ? $" AND FB.TIPO_FILIAL IN ({parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value})" : "")}AND B.DATA_HORA_CANCELAMENTO IS NULL AND B.QTDE_TROCA_TOTAL > 0"}";

            // The second copy of the custom text narrows the exchange-credit branch.
            query += parameter.Sync.ManagerUser.SalePaymentCustomQuery;

            // The third branch shares VALOR_TROCA among the sale's installments in proportion to
            // each VALOR over their sum. With VALOR_TROCA 30 and installments of 60 and 40, the
            // rows get 18 and 12. A sum of 0 becomes NULL through NULLIF, and ISNULL then puts the
            // full VALOR_TROCA on every row. TIPO_PGTO is mapped by the same CASE as in the first
            // branch, and SaleNumber carries the '-D' suffix.
            query += $@"   UNION ALL 
                    SELECT 
                            FB.CGC_CPF AS StoreDocument, 
                            B.CODIGO_FILIAL AS StoreCode, {(colunaIdIntegracaoZenratixExists ? "RTRIM(ISNULL(B.ID_INTEGRACAO_ZENRATIX, B.TICKET)) + '-D' AS SaleNumber, " : "RTRIM(B.TICKET) + '-D' AS SaleNumber, ")}
                            CASE C.TIPO_PGTO WHEN 'D' THEN 1 WHEN 'C' THEN 2 WHEN 'P' THEN 2 WHEN 'A' THEN 3 WHEN 'B' THEN 3 WHEN 'E' THEN 3 WHEN 'I' THEN 3 WHEN 'K' THEN 3 WHEN 'X' THEN 4 WHEN '&' THEN 5 WHEN '@' THEN 5 WHEN 'F' THEN 27 ELSE 7 END AS PaymentType, 
                            B.DATA_VENDA AS Date, 
                            ISNULL(B.VALOR_TROCA * C.VALOR / NULLIF((SELECT SUM(X.VALOR) FROM LOJA_VENDA_PARCELAS X WHERE X.CODIGO_FILIAL = C.CODIGO_FILIAL AND X.TERMINAL = C.TERMINAL AND X.LANCAMENTO_CAIXA = C.LANCAMENTO_CAIXA), 0), B.VALOR_TROCA) AS Value, 
                            B.DATA_VENDA AS SaleDate,
                            C.TIPO_PGTO AS SourcePaymentCode,
                            B.TERMINAL AS TerminalCode, 
                            PGTO.SERIE_NF AS SerieNumber
                    FROM LOJA_VENDA B 
                    INNER JOIN LOJAS_VAREJO FA ON B.CODIGO_FILIAL = FA.CODIGO_FILIAL 
                    INNER JOIN FILIAIS FB ON FA.FILIAL = FB.FILIAL 
                    INNER JOIN LOJA_VENDA_PARCELAS C 
                         ON C.CODIGO_FILIAL = B.CODIGO_FILIAL AND 
                            C.TERMINAL = B.TERMINAL_PGTO AND 
                            C.LANCAMENTO_CAIXA = B.LANCAMENTO_CAIXA 
                    INNER JOIN LOJA_VENDA_PGTO PGTO 
                         ON B.CODIGO_FILIAL_PGTO = PGTO.CODIGO_FILIAL AND 
                            B.TERMINAL_PGTO = PGTO.TERMINAL AND 
                            B.LANCAMENTO_CAIXA = PGTO.LANCAMENTO_CAIXA 
                    WHERE B.DATA_VENDA >= CONVERT(DATETIME, CONVERT(VARCHAR, YEAR(DATEADD(M, -{saleMonths}, GETDATE()))) + '-' + CONVERT(VARCHAR, MONTH(DATEADD(M, -{saleMonths}, GETDATE()))) + '-1') AND B.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' {$"{(!parameter.IsValidCompanySelectValue() ? "" : $"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? $" AND FB.EMPRESA = CONVERT(INT, '{parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value?.Replace("'", "''")}')" : $" AND FB.REDE_LOJAS = '{parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim().Replace("'", "''")}'")}")}"}{$"{(parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue != null && !string.IsNullOrEmpty(parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value) ? $" AND FB.TIPO_FILIAL IN ({parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value})" : "")}"}AND B.QTDE_TROCA_TOTAL > 0";

            // The third copy of the custom text closes the whole statement and applies to the last
            // branch.
            query += parameter.Sync.ManagerUser.SalePaymentCustomQuery;
            
            // The whole extraction is one statement in a one-element list.
            return new List<string>() { query };
        }

        public int Extract(ExtractionParameter parameter)
        {
            // Runs the stored text and writes SalePayment.csv inside WorkingFolder, then returns
            // the dumper's result.
            return SqlTableDumper.DumpTableToFile(parameter.ConnectionString, query, $@"{parameter.WorkingFolder}\{"SalePayment.csv"}");
        }
    }
}
