/*
 * Prepares the goal tables, the control tables and a script-defined procedure on the target
 * database, runs that procedure, then exports recently changed goal rows to three CSV files. All
 * of this work happens on one connection opened in Extract. BuildQuery only resets a field and
 * returns a list holding one empty string, so nothing from it feeds the export. Each setup step
 * sits inside catch blocks that discard errors, so a failed step is skipped and the run goes on to
 * the procedure call and the dumps. The returned value adds up what each dump reports, and it
 * stays 0 when the connection is not open.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;

namespace Galritec.Integrador.Framework.Concret
{
    class SalesGoalExtractor : IExtractor
    {
        #region Private vars

        /// <summary>
        /// Holds only the empty string set by BuildQuery, because Extract builds its own queries.
        /// </summary>
        string salesmanQuery;

        #endregion

        #region Public methods

        public IList<string> BuildQuery(ExtractionParameter parameter)
        {
            salesmanQuery = String.Empty;

            return new List<string> { salesmanQuery };
        }

        public int Extract(ExtractionParameter parameter)
        {
            // Accumulates the values returned by the three dumps below; a dump that is skipped or
            // throws adds nothing.
            int result = 0;

            // The using block disposes the connection only after setup, the procedure call and the
            // dumps, which all share it.
            using (SqlConnection conn = new SqlConnection(parameter.ConnectionString))
            {
                SqlHelper.OpenConnection(conn);

                // Everything below needs an open connection; when the state is not Open, the
                // method returns 0 without running any statement.
                if (conn != null && conn.State == System.Data.ConnectionState.Open)
                {
                    SqlHelper.KeepOpen = true;

                    string query = "";
                    try
                    {
                        // The code treats a DBNull.Value result from OBJECT_ID as a missing
                        // object, so each CREATE runs only when its table is absent.
                        if (SqlHelper.ExecuteScalar(conn, "SELECT OBJECT_ID('LOJAS_PREVISAO_VENDAS_MENSAL')") == DBNull.Value)
                        {
                            try
                            {
                                // The monthly goal table is keyed on store and month date, so it
                                // holds at most one row per store per month.
                                SqlHelper.ExecuteNonQuery(conn, "CREATE TABLE dbo.LOJAS_PREVISAO_VENDAS_MENSAL (FILIAL varchar(25) NOT NULL, DATA_VENDA datetime NOT NULL, PREVISAO_QTDE int NULL, PREVISAO_VALOR numeric(14, 2) NULL, DATA_VENDA_MENSAL datetime NOT NULL, CONSTRAINT XPKLOJAS_PREVISAO_VENDAS_MENSAL PRIMARY KEY CLUSTERED (FILIAL, DATA_VENDA_MENSAL))");
                            }
                            catch
                            {
                            }
                        }

                        if (SqlHelper.ExecuteScalar(conn, "SELECT OBJECT_ID('LOJAS_PREVISAO_VENDAS_VENDEDOR')") == DBNull.Value)
                        {
                            try
                            {
                                // The per-salesman goal table is keyed on store, month date,
                                // salesman code and salesman name.
                                SqlHelper.ExecuteNonQuery(conn, "CREATE TABLE dbo.LOJAS_PREVISAO_VENDAS_VENDEDOR (FILIAL varchar(25) NOT NULL, DATA_VENDA datetime NOT NULL, VENDEDOR char(4) NOT NULL, NOME_VENDEDOR varchar(40) NOT NULL, PREVISAO_QTDE int NULL, PREVISAO_VALOR numeric(14, 2) NULL, DATA_VENDA_MENSAL datetime NOT NULL, CONSTRAINT XPKLOJAS_PREVISAO_VENDAS_VENDEDOS PRIMARY KEY CLUSTERED (FILIAL, DATA_VENDA_MENSAL, VENDEDOR, NOME_VENDEDOR))");
                            }
                            catch
                            {
                            }
                        }

                        if (SqlHelper.ExecuteScalar(conn, "SELECT OBJECT_ID('GalritecDailySaleGoalControl')") == DBNull.Value)
                        {
                            try
                            {
                                // Creates the daily control table, then its primary key on store
                                // and sale date, then read access for all users. Once the table
                                // exists, later runs skip all three statements, so the key and
                                // grant are applied only on the run that creates the table.
                                SqlHelper.ExecuteNonQuery(conn, "CREATE TABLE dbo.GalritecDailySaleGoalControl (StoreName varchar(25) NOT NULL, SaleDate datetime NOT NULL, GoalQuantity int NULL, GoalValue numeric(14, 2) NULL, ChangedDate datetime NOT NULL)");
                                SqlHelper.ExecuteNonQuery(conn, "ALTER TABLE dbo.GalritecDailySaleGoalControl ADD CONSTRAINT PK_GalritecDailySaleGoalControl PRIMARY KEY CLUSTERED (StoreName, SaleDate)");
                                SqlHelper.ExecuteNonQuery(conn, "GRANT SELECT ON dbo.GalritecDailySaleGoalControl TO public");
                            }
                            catch 
                            {
                            }
                        }

                        if (SqlHelper.ExecuteScalar(conn, "SELECT OBJECT_ID('GalritecMonthlySaleGoalControl')") == DBNull.Value)
                        {
                            try
                            {
                                // The monthly control table is keyed on store and month date
                                // rather than on sale date.
                                SqlHelper.ExecuteNonQuery(conn, "CREATE TABLE dbo.GalritecMonthlySaleGoalControl (StoreName varchar(25) NOT NULL, SaleDate datetime NOT NULL, MonthDate datetime NOT NULL, GoalQuantity int NULL, GoalValue numeric(14, 2) NULL, ChangedDate datetime NOT NULL)");
                                SqlHelper.ExecuteNonQuery(conn, "ALTER TABLE dbo.GalritecMonthlySaleGoalControl ADD CONSTRAINT PK_GalritecMonthlySaleGoalControl PRIMARY KEY CLUSTERED (StoreName, MonthDate)");
                                SqlHelper.ExecuteNonQuery(conn, "GRANT SELECT ON dbo.GalritecMonthlySaleGoalControl TO public");
                            }
                            catch
                            {
                            }
                        }

                        if (SqlHelper.ExecuteScalar(conn, "SELECT OBJECT_ID('GalritecSalesmanSaleGoalControl')") == DBNull.Value)
                        {
                            try
                            {
                                // The salesman control table is keyed on store, month date and
                                // salesman code; unlike the per-salesman goal table, the name is
                                // not part of its key.
                                SqlHelper.ExecuteNonQuery(conn, "CREATE TABLE dbo.GalritecSalesmanSaleGoalControl (StoreName varchar(25) NOT NULL, SaleDate datetime NOT NULL, MonthDate datetime NOT NULL, SalesmanCode varchar(4) NOT NULL, SalesmanName varchar(100) NOT NULL, GoalQuantity int NULL, GoalValue numeric(14, 2) NULL, ChangedDate datetime NOT NULL)");
                                SqlHelper.ExecuteNonQuery(conn, "ALTER TABLE dbo.GalritecSalesmanSaleGoalControl ADD CONSTRAINT PK_GalritecSalesmanSaleGoalControl PRIMARY KEY CLUSTERED (StoreName, MonthDate, SalesmanCode)");
                                SqlHelper.ExecuteNonQuery(conn, "GRANT SELECT ON dbo.GalritecSalesmanSaleGoalControl TO public");
                            }
                            catch
                            {
                            }
                        }

                        // Reads the procedure script embedded in this assembly. If that resource
                        // is absent, the stream is null and the StreamReader constructor throws;
                        // the outer catch absorbs this and leaves any existing procedure as it is.
                        using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Galritec.Integrador.Framework.GalritecSaleGoalUpdate.sql"))
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                // A missing procedure gets the script as written. An existing one
                                // is redefined by running the same script with CREATE PROCEDURE
                                // swapped for ALTER PROCEDURE, so the definition is refreshed on
                                // every run. The swap is a case-sensitive text match, so the
                                // script must spell that phrase exactly.
                                if (SqlHelper.ExecuteScalar(conn, "SELECT OBJECT_ID('GalritecSaleGoalUpdate')") == DBNull.Value)
                                {
                                    try
                                    {
                                        SqlHelper.ExecuteNonQuery(conn, reader.ReadToEnd());
                                        SqlHelper.ExecuteNonQuery(conn, "GRANT EXECUTE ON dbo.GalritecSaleGoalUpdate TO public");
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        SqlHelper.ExecuteNonQuery(conn, reader.ReadToEnd().Replace("CREATE PROCEDURE", "ALTER PROCEDURE"));
                                        SqlHelper.ExecuteNonQuery(conn, "GRANT EXECUTE ON dbo.GalritecSaleGoalUpdate TO public");
                                    }
                                    catch 
                                    {
                                    }
                                }
                            }
                        }
                    }
                    catch
                    { 
                    }

                    // Runs after setup whether or not setup succeeded, but only if the procedure
                    // exists. Any error from it is discarded, and the exports still run.
                    try
                    {
                        if (SqlHelper.ExecuteScalar(conn, "SELECT OBJECT_ID('GalritecSaleGoalUpdate')") != DBNull.Value)
                        {
                            using (SqlCommand command = conn.CreateCommand())
                            {
                                // 7200 seconds lets the procedure run for up to two hours before
                                // the command times out.
                                command.CommandTimeout = 7200;
                                command.CommandType = System.Data.CommandType.StoredProcedure;
                                command.CommandText = "GalritecSaleGoalUpdate";
                                // The baseline is the time of the call, not parameter.StartTime.
                                command.Parameters.Add(new SqlParameter("@Baseline", DateTimeBrazil.Now));
                                command.ExecuteNonQuery();
                            }
                        }
                    }
                    catch
                    {
                    }

                    // Each export first checks that its control table exists. These checks sit
                    // outside the try blocks, so an error raised by one of them leaves the method
                    // instead of being discarded.
                    if (SqlHelper.ExecuteScalar(conn, "SELECT OBJECT_ID('GalritecDailySaleGoalControl')") != DBNull.Value)
                    {
                        try
                        {
                            // Selects daily goals whose ChangedDate is on or after StartTime,
                            // which is placed as text between quotes. The rows are written to
                            // StoreDailySaleGoal.csv over the connection that is already open.
                            query = @"SELECT 
                                                   A.StoreName, 
                                                   A.SaleDate, 
                                                   A.GoalQuantity, A.GoalValue 
                                              FROM GalritecDailySaleGoalControl A 
                                             WHERE A.ChangedDate >= '" + parameter.StartTime + "'";
                            result += SqlTableDumper.DumpTableToFile(conn, query, String.Format(@"{0}\{1}", parameter.WorkingFolder, "StoreDailySaleGoal.csv"));
                        }
                        catch
                        { 
                        }
                    }

                    if (SqlHelper.ExecuteScalar(conn, "SELECT OBJECT_ID('GalritecMonthlySaleGoalControl')") != DBNull.Value)
                    {
                        try
                        {
                            // Applies the same filter to the monthly control table, adds
                            // MonthDate, and writes the rows to StoreMonthlySaleGoal.csv.
                            query = @"SELECT 
                                                   A.StoreName, 
                                                   A.SaleDate, 
                                                   A.MonthDate, 
                                                   A.GoalQuantity, A.GoalValue 
                                              FROM GalritecMonthlySaleGoalControl A 
                                              WHERE A.ChangedDate >= '" + parameter.StartTime + "'";
                            result += SqlTableDumper.DumpTableToFile(conn, query, String.Format(@"{0}\{1}", parameter.WorkingFolder, "StoreMonthlySaleGoal.csv"));
                        }
                        catch
                        {
                        }
                    }

                    if (SqlHelper.ExecuteScalar(conn, "SELECT OBJECT_ID('GalritecSalesmanSaleGoalControl')") != DBNull.Value)
                    {
                        try
                        {
                            // Salesman goals carry the salesman code and name alongside the month
                            // and are written to StoreSalesmanSaleGoal.csv.
                            query = @"SELECT 
                                                  A.StoreName, 
                                                  A.SaleDate, 
                                                  A.MonthDate, 
                                                  A.SalesmanCode, 
                                                  A.SalesmanName, 
                                                  A.GoalQuantity, 
                                                  A.GoalValue 
                                             FROM GalritecSalesmanSaleGoalControl A 
                                            WHERE A.ChangedDate >= '" + parameter.StartTime + "'";
                            result += SqlTableDumper.DumpTableToFile(conn, query, String.Format(@"{0}\{1}", parameter.WorkingFolder, "StoreSalesmanSaleGoal.csv"));
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // Sum of the three dump results: for example, dumps returning 5, 2 and 0 give 7, and a
            // run with no open connection gives 0.
            return result;
        }

        #endregion
    }
}
