/*
 * Loads downloaded loyalty statement sales with one upsert per item over a single SQL connection.
 * SignalizeToDownload asks the service to start the statement export from the sync date and keeps
 * the returned id in StatsId. StatsManager later calls Extract and then Load, which reads _list
 * from BaseDownloader. Row failures are logged and stored in LastError rather than ending the
 * load.
 */
using System;
using System.Data.SqlClient;
using Galritec.Cloud.Model;
using Galritec.Model;
using Galritec.ServiceClient;

namespace Galritec.Integrador.Framework.Concret.V1
{
    /// <summary>
    /// Downloads the loyalty program statement (sales with points earned and redeemed) and upserts
    /// each sale into GALRITEC_FIDELIDADE_MOVIMENTO.
    /// </summary>
    internal class ProgramStatementDownloader : BaseDownloader<StatisticsProgramStatement>
    {
        public ProgramStatementDownloader(ManagerUserModel managerUser, ILogAppender logger, GalritecServiceClient client) : base(managerUser, logger, client) {
            _name = "Extrato de programa de fidelidade";
        }

        /// <summary>
        /// Unlike the balance loader, this method does not call CreateDatabase. If the target table
        /// is missing, each row fails and is logged. StatsManager checks the table before any
        /// download.
        /// </summary>
        public override void Load()
        {
            using (var sqlConn = new SqlConnection(ConnectionString))
            {
                SqlHelper.OpenConnection(sqlConn);
                // This returns before KeepOpen is set when the connection could not be opened, so
                // nothing is loaded and LastError is left unchanged.
                if (sqlConn == null || (sqlConn.State != System.Data.ConnectionState.Open))
                    return;

                SqlHelper.KeepOpen = true;

                // The row key is CODIGO_FILIAL, TICKET, DATA_VENDA and ID_PROGRAMA. A new key is
                // inserted, and an existing key has every other column overwritten, so reloading
                // the same statement gives the same rows.
                const string insertQuery = @"SET ANSI_WARNINGS OFF
                                                IF NOT EXISTS (SELECT 1 FROM GALRITEC_FIDELIDADE_MOVIMENTO WHERE CODIGO_FILIAL = @CodigoFilial AND TICKET = @Ticket AND DATA_VENDA = @DataVenda AND ID_PROGRAMA = @IdPrograma) 
                                                    INSERT INTO GALRITEC_FIDELIDADE_MOVIMENTO (CODIGO_FILIAL, TICKET, DATA_VENDA, ID_PROGRAMA, PROGRAMA_FIDELIDADE, DOCUMENTO, CLASSIFICACAO_CLIENTE, VALOR_VENDA_BRUTA, VALOR_PAGO, PONTO_GERADO, SALDO_GERADO, PONTO_RESGATADO, SALDO_RESGATADO) VALUES (@CodigoFilial, @Ticket, @DataVenda, @IdPrograma, @ProgramaFidelidade, @Documento, @ClassificacaoCliente, @ValorVendaBruta, @ValorPago, @PontoGerado, @SaldoGerado, @PontoResgatado, @SaldoResgatado) 
                                                ELSE
                                                    UPDATE GALRITEC_FIDELIDADE_MOVIMENTO SET PROGRAMA_FIDELIDADE = @ProgramaFidelidade, DOCUMENTO = @Documento, CLASSIFICACAO_CLIENTE = @ClassificacaoCliente, VALOR_VENDA_BRUTA = @ValorVendaBruta, VALOR_PAGO = @ValorPago, PONTO_GERADO = @PontoGerado, SALDO_GERADO = @SaldoGerado, PONTO_RESGATADO = @PontoResgatado, SALDO_RESGATADO = @SaldoResgatado WHERE CODIGO_FILIAL = @CodigoFilial AND TICKET = @Ticket AND DATA_VENDA = @DataVenda AND ID_PROGRAMA = @IdPrograma";
                using (var cmd = new SqlCommand(insertQuery, sqlConn))
                {
                    // These are created once and reused; the indexes in the loop follow this Add
                    // order, with ID_PROGRAMA sent as Int here rather than VarChar.
                    cmd.Parameters.Add(new SqlParameter("@CodigoFilial", System.Data.SqlDbType.VarChar));
                    cmd.Parameters.Add(new SqlParameter("@Ticket", System.Data.SqlDbType.VarChar));
                    cmd.Parameters.Add(new SqlParameter("@DataVenda", System.Data.SqlDbType.DateTime));
                    cmd.Parameters.Add(new SqlParameter("@IdPrograma", System.Data.SqlDbType.Int));
                    cmd.Parameters.Add(new SqlParameter("@ProgramaFidelidade", System.Data.SqlDbType.VarChar));
                    cmd.Parameters.Add(new SqlParameter("@Documento", System.Data.SqlDbType.VarChar));
                    cmd.Parameters.Add(new SqlParameter("@ClassificacaoCliente", System.Data.SqlDbType.VarChar));
                    cmd.Parameters.Add(new SqlParameter("@ValorVendaBruta", System.Data.SqlDbType.Decimal));
                    cmd.Parameters.Add(new SqlParameter("@ValorPago", System.Data.SqlDbType.Decimal));
                    cmd.Parameters.Add(new SqlParameter("@PontoGerado", System.Data.SqlDbType.Decimal));
                    cmd.Parameters.Add(new SqlParameter("@SaldoGerado", System.Data.SqlDbType.Decimal));
                    cmd.Parameters.Add(new SqlParameter("@PontoResgatado", System.Data.SqlDbType.Decimal));
                    cmd.Parameters.Add(new SqlParameter("@SaldoResgatado", System.Data.SqlDbType.Decimal));

                    foreach (var item in _list)
                    {
                        // Text values are trimmed so that padded source strings match existing
                        // keys. A null in any trimmed field throws here, outside the row try, and
                        // the exception leaves Load.
                        cmd.Parameters[0].Value = item.StoreCode.Trim();
                        // Sale numbers are cut to their first eight characters after trimming: "
                        // 1234567890 " becomes "12345678", while "4521" stays "4521". Two sale
                        // numbers sharing those eight characters share one row key.
                        cmd.Parameters[1].Value = item.SaleNumber.Trim().Length > 8 ? item.SaleNumber.Trim().Substring(0, 8) : item.SaleNumber.Trim();
                        cmd.Parameters[2].Value = item.SaleDateTime;
                        cmd.Parameters[3].Value = item.LoyaltyProgramId;
                        cmd.Parameters[4].Value = item.LoyaltyProgramName.Trim();
                        cmd.Parameters[5].Value = item.Document.Trim();
                        cmd.Parameters[6].Value = item.Category.Trim();
                        // Subtotal and Total fill the gross and paid sale values; the Credit pair
                        // fills points and value earned, and the Debit pair fills points and value
                        // redeemed.
                        cmd.Parameters[7].Value = item.Subtotal;
                        cmd.Parameters[8].Value = item.Total;
                        cmd.Parameters[9].Value = item.CreditPoints;
                        cmd.Parameters[10].Value = item.CreditValue;
                        cmd.Parameters[11].Value = item.DebitPoints;
                        cmd.Parameters[12].Value = item.DebitValue;
                        // A failing row is logged with its full exception text and kept as
                        // LastError, and the loop continues with the next item.
                        try
                        {
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            _logger.Info($"Error xx114: {e.ToString()}");
                            LastError = e;
                        }
                    }
                }

                // KeepOpen goes back to false only on this path, after every item has been tried.
                SqlHelper.KeepOpen = false;
                sqlConn.Close();
            }
        }

        public override int SignalizeToDownload(SignalizationArguments param)
        {
            // The sync date and a fixed 15 are sent to the service. The returned id is kept for
            // StatsManager, which treats values above zero as accepted and -5 as a time when the
            // run is not allowed.
            StatsId = _client.StartProgramStatement(param.DateTime , 15);
            return StatsId;
        }
    }
}
