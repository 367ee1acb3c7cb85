/*
 * Loads downloaded loyalty program balances into the local SQL Server database, keeping one
 * current row per program and document and moving replaced values into a history table.
 * BaseDownloader supplies the connection string, the parsed items in _list, the logger, the
 * service client and LastError. SignalizeToDownload asks the service to start the balance export
 * and keeps the returned id in StatsId. StatsManager calls Load after Extract, and row failures
 * end up in LastError instead of stopping the load.
 */
using System;
using System.Data.SqlClient;
using Galritec.Cloud.Model;
using Galritec.Model;
using Galritec.ServiceClient;

namespace Galritec.Integrador.Framework.Concret.V1
{
    internal class ProgramBalanceDownloader : BaseDownloader<StatisticsProgramBalance>
    {
        public ProgramBalanceDownloader(ManagerUserModel managerUser, ILogAppender logger,
            GalritecServiceClient client) : base(managerUser, logger, client)
        {
            // Display name that StatsManager writes into its log lines for this handler.
            _name = "Saldo de programa de fidelidade";
        }

        public override int SignalizeToDownload(SignalizationArguments param)
        {
            // The signalization arguments are not used here; the returned id is kept in StatsId so
            // StatsManager can match this handler to its ready file.
            StatsId = _client.StartProgramBalance();
            return StatsId;
        }

        public override void Load()
        {
            using (var sqlConn = new SqlConnection(ConnectionString))
            {
                SqlHelper.OpenConnection(sqlConn);
                // KeepOpen stays set for the whole load and is put back to false after the item
                // loop.
                SqlHelper.KeepOpen = true;
                try
                {
                    // A failure to create the database objects is only logged, and the load still
                    // goes on with the open connection.
                    CreateDatabase(ConnectionString);
                }
                catch (Exception e)
                {
                    _logger.Info(string.Format("{0}Error: {1}", ManagerUser, e.GetExceptionMessages()));
                }

                // When the connection did not open, Load returns without touching any row.
                if (sqlConn == null || (sqlConn.State != System.Data.ConnectionState.Open))
                    return;

                _logger.Info("Inicio processo 4 ");

                // ANSI_WARNINGS OFF makes SQL Server truncate over-long strings instead of raising
                // an error. With no row for the program and document, a new one is inserted. When
                // a row exists and any date or amount differs, the current row is first copied to
                // the history table, unless history already holds that program, document and
                // DATA_SALDO, and then overwritten. Identical data does nothing. Example: current
                // 100 points dated day 1 and incoming 150 dated day 2 puts the 100/day 1 row in
                // history and leaves 150/day 2 as current. ISNULL to a fixed date lets two null
                // expirations compare equal.
                const string insertQuery = @"SET ANSI_WARNINGS OFF
                                                IF NOT EXISTS (SELECT TOP 1 1 FROM GALRITEC_FIDELIDADE_SALDO WHERE ID_PROGRAMA = @IdPrograma AND DOCUMENTO = @Documento) 
                                                BEGIN
                                                    INSERT INTO GALRITEC_FIDELIDADE_SALDO 
                                                        (ID_PROGRAMA, PROGRAMA_FIDELIDADE, DOCUMENTO, DATA_SALDO, PRIMEIRO_VENCIMENTO, PONTOS_RESERVADO, TOTAL_PONTOS, SALDO_RESERVADO, SALDO_TOTAL) 
                                                    VALUES 
                                                        (@IdPrograma, @ProgramaFidelidade, @Documento, @DataSaldo, @PrimeiroVencimento, @PontosReservado, @TotalPontos, @SaldoReservado, @SaldoTotal) 
                                                END
                                                ELSE 
                                                BEGIN
                                                    IF NOT EXISTS (SELECT TOP 1 1 FROM GALRITEC_FIDELIDADE_SALDO WHERE ID_PROGRAMA = @IdPrograma AND DOCUMENTO = @Documento AND DATA_SALDO = @DataSaldo AND ISNULL(PRIMEIRO_VENCIMENTO, '19000101') = ISNULL(@PrimeiroVencimento, '19000101') AND PONTOS_RESERVADO = @PontosReservado AND TOTAL_PONTOS = @TotalPontos AND SALDO_RESERVADO = @SaldoReservado AND SALDO_TOTAL = @SaldoTotal)
                                                    BEGIN
                                                        INSERT INTO GALRITEC_FIDELIDADE_SALDO_HISTORICO 
                                                            (ID_PROGRAMA, PROGRAMA_FIDELIDADE, DOCUMENTO, DATA_SALDO, PRIMEIRO_VENCIMENTO, PONTOS_RESERVADO, TOTAL_PONTOS, SALDO_RESERVADO, SALDO_TOTAL) 
                                                        SELECT TOP 1 
                                                            A.ID_PROGRAMA, A.PROGRAMA_FIDELIDADE, A.DOCUMENTO, A.DATA_SALDO, A.PRIMEIRO_VENCIMENTO, A.PONTOS_RESERVADO, A.TOTAL_PONTOS, A.SALDO_RESERVADO, A.SALDO_TOTAL
                                                        FROM 
                                                            GALRITEC_FIDELIDADE_SALDO A
                                                        WHERE 
                                                            A.ID_PROGRAMA = @IdPrograma AND A.DOCUMENTO = @Documento 
                                                            AND NOT EXISTS (SELECT TOP 1 1 FROM GALRITEC_FIDELIDADE_SALDO_HISTORICO WHERE ID_PROGRAMA = @IdPrograma AND DOCUMENTO = @Documento AND DATA_SALDO = A.DATA_SALDO) 

                                                        UPDATE GALRITEC_FIDELIDADE_SALDO SET DATA_SALDO = @DataSaldo, PRIMEIRO_VENCIMENTO = @PrimeiroVencimento, PONTOS_RESERVADO = @PontosReservado, TOTAL_PONTOS = @TotalPontos, SALDO_RESERVADO = @SaldoReservado, SALDO_TOTAL = @SaldoTotal WHERE ID_PROGRAMA = @IdPrograma AND DOCUMENTO = @Documento
                                                    END
                                                END";
                using (var cmd = new SqlCommand(insertQuery, sqlConn))
                {
                    // The parameters are created once and reused for every item; the positional
                    // indexes in the loop depend on this Add order.
                    cmd.Parameters.Add(new SqlParameter("@IdPrograma", System.Data.SqlDbType.VarChar));
                    cmd.Parameters.Add(new SqlParameter("@ProgramaFidelidade", System.Data.SqlDbType.VarChar));
                    cmd.Parameters.Add(new SqlParameter("@Documento", System.Data.SqlDbType.VarChar));
                    cmd.Parameters.Add(new SqlParameter("@DataSaldo", System.Data.SqlDbType.DateTime));
                    cmd.Parameters.Add(new SqlParameter("@PrimeiroVencimento", System.Data.SqlDbType.DateTime) {IsNullable = true});
                    cmd.Parameters.Add(new SqlParameter("@PontosReservado", System.Data.SqlDbType.Decimal));
                    cmd.Parameters.Add(new SqlParameter("@TotalPontos", System.Data.SqlDbType.Decimal));
                    cmd.Parameters.Add(new SqlParameter("@SaldoReservado", System.Data.SqlDbType.Decimal));
                    cmd.Parameters.Add(new SqlParameter("@SaldoTotal", System.Data.SqlDbType.Decimal));

                    // Each item runs one command on the shared connection; an empty _list executes
                    // nothing.
                    foreach (var item in _list)
                    {
                        cmd.Parameters[0].Value = item.LoyaltyProgramId;
                        cmd.Parameters[1].Value = item.LoyaltyProgramName;
                        cmd.Parameters[2].Value = item.Document;
                        cmd.Parameters[3].Value = item.BalanceDate;
                        // A missing first expiration is sent as DBNull so the column stores NULL.
                        cmd.Parameters[4].Value = item.FirstExpiration.HasValue ? (object)item.FirstExpiration : DBNull.Value;
                        cmd.Parameters[5].Value = item.ReservedBalance;
                        // Only total points are capped. For example, 1250000.00 is stored as
                        // 999999.99, while 5000.00 passes through unchanged.
                        cmd.Parameters[6].Value = item.TotalBalance > 999999.99m ? 999999.99m : item.TotalBalance;
                        cmd.Parameters[7].Value = item.ReservedValue;
                        cmd.Parameters[8].Value = item.TotalValue;
                        // A failing row is logged and kept as LastError, and the loop moves on to
                        // the next item. Only the last failure survives, and StatsManager reads it
                        // through CheckLastError after Load.
                        try
                        {
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            _logger.Info(string.Format("{0} Error: {1}", ManagerUser, e.GetExceptionMessages()));
                            LastError = e;
                        }
                    }
                }

                SqlHelper.KeepOpen = false;
                sqlConn.Close();
            }
        }
    }
}
