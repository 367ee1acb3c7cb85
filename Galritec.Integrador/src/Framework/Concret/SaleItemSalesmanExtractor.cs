/*
 * Extracts the salesman credited on each sale line, for both sold and exchanged items, into a CSV
 * file. BuildQuery opens a connection only to check whether LOJA_VENDA has the
 * ID_INTEGRACAO_ZENRATIX column. It then builds one SQL text of two UNION ALL branches and keeps
 * it in the query field. Extract later runs that stored text, so BuildQuery must be called first
 * on the same instance.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Galritec.Integrador.Framework.Concret
{
    class SaleItemSalesmanExtractor : IExtractor
    {
        /// <summary>
        /// Holds the SQL text built by BuildQuery and read by Extract. It keeps the last built
        /// value until BuildQuery next succeeds.
        /// </summary>
        string query;
        /// <summary>
        /// Result of the schema check. When true, SaleNumber falls back from ID_INTEGRACAO_ZENRATIX
        /// to TICKET; when false, it uses TICKET alone.
        /// </summary>
        bool colunaIdIntegracaoZenratixExists;
        /// <summary>
        /// Number of months to look back. As a byte it ranges from 0 to 255, and 0 keeps only the
        /// current month.
        /// </summary>
        byte saleMonths;
        bool updateSalePoints;

        public SaleItemSalesmanExtractor(byte saleMonths, bool updateSalePoints)
        {
            this.saleMonths = saleMonths;
            this.updateSalePoints = updateSalePoints;
        }

        public IList<string> BuildQuery(ExtractionParameter parameter)
        {

            // The connection serves only the schema check, and the using block disposes of it
            // before the query text is built.
            using (SqlConnection connection = new SqlConnection(parameter.ConnectionString))
            {
                SqlHelper.OpenConnection(connection);

                // If opening failed, the method returns null and the query field keeps its earlier
                // text.
                if (connection == null || connection.State != System.Data.ConnectionState.Open)
                    return null;

                // Sets a static SqlHelper flag that all callers share; it is not reset here.
                SqlHelper.KeepOpen = true;
                // The count is above 0 only when some LOJA_VENDA table has the column, so every
                // call re-reads the target database's schema.
                colunaIdIntegracaoZenratixExists = (SqlHelper.ExecuteScalar<int>(connection, @"SELECT COUNT(1) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'LOJA_VENDA' AND COLUMN_NAME = 'ID_INTEGRACAO_ZENRATIX'") > 0);
            }

            // The first branch returns one row per LOJA_VENDA_PRODUTO line, with the salesman
            // matched through ID_VENDEDOR. The date bound is day 1 of the month saleMonths back:
            // in month 5 with saleMonths 3, rows from day 1 of month 2 pass.
            // DATA_PARA_TRANSFERENCIA must also be at or after StartTime. If the company selection
            // is valid, the value "1" filters FB.EMPRESA and any other value filters
            // FB.REDE_LOJAS. A non-empty store-type value becomes the IN list for TIPO_FILIAL.
            query = $@"SELECT 
                            FB.CGC_CPF AS StoreDocument, 
                            A.CODIGO_FILIAL AS StoreCode, {(colunaIdIntegracaoZenratixExists ? $" RTRIM(ISNULL(B.ID_INTEGRACAO_ZENRATIX,B.TICKET)) AS SaleNumber, " : $" RTRIM(B.TICKET) AS SaleNumber,  ")}A.DATA_VENDA AS SaleDate, 
                            A.ITEM AS ItemNumber, 
                            C.VENDEDOR AS SalesmanCode,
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
                        INNER JOIN LOJA_VENDA_VENDEDORES C 
                            ON A.CODIGO_FILIAL = C.CODIGO_FILIAL AND 
                               A.TICKET = C.TICKET AND 
                               A.DATA_VENDA = C.DATA_VENDA AND 
                               A.ID_VENDEDOR = C.ID_VENDEDOR  
                        INNER JOIN LOJAS_VAREJO FA ON A.CODIGO_FILIAL = FA.CODIGO_FILIAL 
                        INNER JOIN FILIAIS FB ON FA.FILIAL = FB.FILIAL WHERE B.DATA_VENDA >= CONVERT(DATETIME, CONVERT(VARCHAR, YEAR(DATEADD(M, -{saleMonths}, GETDATE()))) + '-' + CONVERT(VARCHAR, MONTH(DATEADD(M, -{saleMonths}, GETDATE()))) + '-1') AND B.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' {$"{(parameter.IsValidCompanySelectValue() ? $"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? $" AND FB.EMPRESA = CONVERT(INT, '{parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value?.Replace("'", "''")}')" : $" AND FB.REDE_LOJAS = '{parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim().Replace("'", "''")}'")}" : "")}"}{$"{(parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue != null && !string.IsNullOrEmpty(parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value) ? $" AND FB.TIPO_FILIAL IN ({parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value})" : "" )}"}";

            // The custom text lands right after the first branch's filters and before UNION ALL,
            // so it acts on that branch only.
            query += parameter.Sync.ManagerUser.SaleItemSalesmanCustomQuery;

            // The second branch repeats the same joins and filters over LOJA_VENDA_TROCA. It
            // suffixes SaleNumber with '-D', so exchanged lines differ from sold lines of the same
            // ticket.
            query += $@"UNION ALL 
                SELECT FB.CGC_CPF AS StoreDocument, 
                    A.CODIGO_FILIAL AS StoreCode, {(colunaIdIntegracaoZenratixExists ? $"RTRIM(ISNULL(B.ID_INTEGRACAO_ZENRATIX,B.TICKET)) + '-D' AS SaleNumber," : $"RTRIM(B.TICKET) + '-D' AS SaleNumber,")}A.DATA_VENDA AS SaleDate, 
                    A.ITEM AS ItemNumber, 
                    C.VENDEDOR AS SalesmanCode, 
                    B.TERMINAL AS TerminalCode, 
                    PGTO.SERIE_NF AS SerieNumber 
                FROM LOJA_VENDA_TROCA A 
                INNER JOIN LOJA_VENDA B 
                     ON A.CODIGO_FILIAL = B.CODIGO_FILIAL AND 
                        A.TICKET = B.TICKET AND 
                        A.DATA_VENDA = B.DATA_VENDA
                INNER JOIN LOJA_VENDA_PGTO PGTO 
                     ON B.CODIGO_FILIAL_PGTO = PGTO.CODIGO_FILIAL AND 
                        B.TERMINAL_PGTO = PGTO.TERMINAL AND 
                        B.LANCAMENTO_CAIXA = PGTO.LANCAMENTO_CAIXA 
                INNER JOIN LOJA_VENDA_VENDEDORES C 
                     ON A.CODIGO_FILIAL = C.CODIGO_FILIAL AND 
                        A.TICKET = C.TICKET AND 
                        A.DATA_VENDA = C.DATA_VENDA AND 
                        A.ID_VENDEDOR = C.ID_VENDEDOR 
                INNER JOIN LOJAS_VAREJO FA ON A.CODIGO_FILIAL = FA.CODIGO_FILIAL 
                INNER JOIN FILIAIS FB ON FA.FILIAL = FB.FILIAL WHERE B.DATA_VENDA >= CONVERT(DATETIME, CONVERT(VARCHAR, YEAR(DATEADD(M, -{saleMonths}, GETDATE()))) + '-' + CONVERT(VARCHAR, MONTH(DATEADD(M, -{saleMonths}, GETDATE()))) + '-1') AND B.DATA_PARA_TRANSFERENCIA >= '{parameter.StartTime}' {$"{(!parameter.IsValidCompanySelectValue() ? "" : $"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? $" AND FB.EMPRESA = CONVERT(INT, '{parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value?.Replace("'", "''")}')" : $" AND FB.REDE_LOJAS = '{parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim().Replace("'", "''")}'")}")}"}{$"{(parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue != null && !string.IsNullOrEmpty(parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value) ? $" AND FB.TIPO_FILIAL IN ({parameter.Sync.ManagerUser.LstOptTypeStoreSelectValue.Value})" : "")}"}";

            // Appending the custom text again applies it to the second branch's filters as well.
            query += parameter.Sync.ManagerUser.SaleItemSalesmanCustomQuery;

            return new List<string>() { query };
        }

        public int Extract(ExtractionParameter parameter)
        {
            // Runs the text stored by BuildQuery and writes SaleItemSalesman.csv inside
            // WorkingFolder, then returns the dumper's result.
            return SqlTableDumper.DumpTableToFile(parameter.ConnectionString, query, $@"{parameter.WorkingFolder}\{"SaleItemSalesman.csv"}");
        }
    }
}
