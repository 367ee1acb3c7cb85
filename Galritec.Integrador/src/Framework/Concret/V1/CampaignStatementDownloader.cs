/*
 * Upserts activated-campaign statement rows held in _list into GALRITEC_CAMPANHA_ATIVADA. A row is
 * identified by store code, ticket, sale date and campaign id. SignalizeToDownload starts the
 * matching export on the service client and records its id in StatsId. Load reuses one
 * parameterised command over one connection. For each row it logs the sale number and a readable
 * script built by GenerateScriptLogStatisticsCampaignStatement, then executes the command. A
 * failure while building the log text or while executing is logged, and Load goes on with the next
 * row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galritec.Cloud.Model;
using Galritec.Integrador.Framework.Concret.V1;
using Galritec.Model;
using Galritec.ServiceClient;

namespace Galritec.Integrador.Framework.Concret.V1
{
    /// <summary>
    /// Writes activated-campaign statement rows, one per sale and campaign, into
    /// GALRITEC_CAMPANHA_ATIVADA, one upsert per row.
    /// </summary>
    internal class CampaignStatementDownloader : BaseDownloader<StatisticsCampaignStatement>
    {
        /// <summary>
        /// Passes the user, logger and client to BaseDownloader and only sets _name, the label of
        /// this download.
        /// </summary>
        public CampaignStatementDownloader(ManagerUserModel managerUser, ILogAppender logger, GalritecServiceClient client) :
            base(managerUser, logger, client)
        {
            this._name = "extrato de Campanhas Ativadas";
        }

        public override void Load()
        {
            using (SqlConnection sqlConnection = new SqlConnection(ConnectionString))
            {
                // If the connection is not Open after the helper call, Load returns without
                // touching the table or the list.
                SqlHelper.OpenConnection(sqlConnection);

                if (sqlConnection == null || sqlConnection.State != ConnectionState.Open)
                    return;

                // KeepOpen is set while the rows are written and cleared after the loop; an
                // exception that escapes Load before that point leaves it set.
                SqlHelper.KeepOpen = true;

                // The existence check and the UPDATE use the same four key columns, so sending the
                // same sale and campaign twice updates the name, NSU, points and discount in place
                // instead of adding a second row. With ANSI_WARNINGS OFF, SQL Server truncates
                // over-long strings rather than failing the statement.
                string cmd = @"SET ANSI_WARNINGS OFF
                                                IF NOT EXISTS (SELECT TOP 1 1 
                                                                 FROM GALRITEC_CAMPANHA_ATIVADA 
                                                                WHERE CODIGO_FILIAL = @CodigoFilial 
                                                                  AND TICKET = @Ticket 
                                                                  AND DATA_VENDA = @DataVenda 
                                                                  AND ID_CAMPANHA = @IdCampanha
                                                                ) 
                                                                INSERT INTO GALRITEC_CAMPANHA_ATIVADA 
                                                                            (CODIGO_FILIAL, 
                                                                            TICKET, 
                                                                            DATA_VENDA, 
                                                                            ID_CAMPANHA, 
                                                                            NOME_CAMPANHA, 
                                                                            NSU, 
                                                                            PONTOS_ADICIONAIS, 
                                                                            VALOR_DESCONTO) 
                                                                    VALUES (@CodigoFilial, 
                                                                            @Ticket, 
                                                                            @DataVenda, 
                                                                            @IdCampanha, 
                                                                            @NomeCampanha, 
                                                                            @Nsu, 
                                                                            @PontosAdicionais, 
                                                                            @ValorDesconto
                                                                            ) 
                                                ELSE
                                                    UPDATE GALRITEC_CAMPANHA_ATIVADA 
                                                       SET NOME_CAMPANHA = @NomeCampanha, 
                                                           NSU = @Nsu, 
                                                           PONTOS_ADICIONAIS = @PontosAdicionais, 
                                                           VALOR_DESCONTO = @ValorDesconto 
                                                     WHERE CODIGO_FILIAL = @CodigoFilial 
                                                       AND TICKET = @Ticket 
                                                       AND DATA_VENDA = @DataVenda 
                                                       AND ID_CAMPANHA = @IdCampanha";

                // A single command is reused; parameters are added once and only their values are
                // replaced per item.
                using (SqlCommand command = new SqlCommand(cmd, sqlConnection))
                {
                    // Values are set by position below, so this order is part of the contract:
                    // index 0 is @CodigoFilial and index 7 is @ValorDesconto.
                    command.Parameters.Add(new SqlParameter("@CodigoFilial", SqlDbType.VarChar));
                    command.Parameters.Add(new SqlParameter("@Ticket", SqlDbType.VarChar));
                    command.Parameters.Add(new SqlParameter("@DataVenda", SqlDbType.DateTime));
                    command.Parameters.Add(new SqlParameter("@IdCampanha", SqlDbType.Int));
                    command.Parameters.Add(new SqlParameter("@NomeCampanha", SqlDbType.VarChar));
                    command.Parameters.Add(new SqlParameter("@Nsu", SqlDbType.VarChar));
                    command.Parameters.Add(new SqlParameter("@PontosAdicionais", SqlDbType.Decimal));
                    command.Parameters.Add(new SqlParameter("@ValorDesconto", SqlDbType.Decimal));

                    // Each item is written in its own round trip. An item that fails does not stop
                    // the rest, because the execution is wrapped per row.
                    foreach (StatisticsCampaignStatement item in this._list)
                    {
                        // The sale number is logged before any parameter is set, so the log shows
                        // which row was reached even if a later step fails.
                        _logger.Info($"item.SaleNumber=>{item.SaleNumber}");
                        command.Parameters[0].Value = item.StoreCode;
                        command.Parameters[1].Value = item.SaleNumber;
                        command.Parameters[2].Value = item.SaleDateTime;
                        command.Parameters[3].Value = item.CampaignId;
                        // A null campaign name or NSU has to be sent as DBNull.Value, because a
                        // parameter whose Value is null is not sent as SQL NULL.
                        command.Parameters[4].Value = (object)item.CampaignName ?? DBNull.Value;
                        command.Parameters[5].Value = (object)item.Nsu ?? DBNull.Value;
                        command.Parameters[6].Value = item.AdditionalPoints;
                        command.Parameters[7].Value = item.DiscountValue;




                        // Building the log script has its own try, so an error while formatting
                        // the text is logged and does not prevent the real insert or update.
                        try
                        {
                            _logger.Info($"ComandSQL:{this.GenerateScriptLogStatisticsCampaignStatement(item)}");
                        }
                        catch (Exception err)
                        {
                            _logger.Info($"Erro ComandSQL: {err.ToString()}");
                        }
                        try
                        {
                            // Executes the upsert with the values assigned above. The log script
                            // is not executed; it only mirrors this statement for reading.
                            command.ExecuteNonQuery();
                        }
                        catch (Exception err)
                        {
                            // Only the most recent failure survives in LastError; earlier failures
                            // of the same run remain only in the log.
                            LastError = err;
                            _logger.Info($"Error xx116: {err.ToString()}");
                        }
                    }
                }

                SqlHelper.KeepOpen = false;
                sqlConnection.Close();
            }
        }

        /// <summary>
        /// Starts the activated-campaign export on the client from query.DateTime, passing 15 as
        /// given, and keeps the returned id in StatsId.
        /// </summary>
        public override int SignalizeToDownload(SignalizationArguments query)
        {
            this.StatsId = _client.StartCampaignStatement(query.DateTime, 15);
            return StatsId;
        }

        /// <summary>
        /// Produces a stand-alone T-SQL text of the upsert with the item's values written into
        /// DECLARE statements. A reader can see, or run by hand, what was sent for that row. On
        /// error it records the message through TrackingLog and returns an empty string.
        /// </summary>
        private string GenerateScriptLogStatisticsCampaignStatement(StatisticsCampaignStatement item)
        {
            string script = string.Empty;

            try
            {
                // Values are placed by string interpolation, each under the current culture's
                // formatting. A null CampaignName or Nsu becomes an empty quoted string (''), not
                // NULL, and SaleDateTime appears in the format of DateTime.ToString. The DECLARE
                // sizes, VARCHAR(60), VARCHAR(100), VARCHAR(30) and DECIMAL(14,2), are only in
                // this text; the executed command's parameters carry no size or precision.
                script = $@"SET ANSI_WARNINGS OFF

                                                        
					                                        DECLARE 
						                                           @CodigoFilial VARCHAR(60)= '{item.StoreCode}',
                                                                   @Ticket VARCHAR(60) = '{item.SaleNumber}',
                                                                   @DataVenda DateTime = '{item.SaleDateTime}',
                                                                   @IdCampanha INT = {item.CampaignId},
                                                                   @NomeCampanha VARCHAR(100) = '{item.CampaignName}',
                                                                   @Nsu VARCHAR(30) = '{item.Nsu}',
                                                                   @PontosAdicionais DECIMAL(14,2) = {item.AdditionalPoints},
                                                                   @ValorDesconto DECIMAL(14,2) = {item.DiscountValue}
                                                        

                                                        IF NOT EXISTS (SELECT TOP 1 1 
                                                                         FROM GALRITEC_CAMPANHA_ATIVADA 
                                                                        WHERE CODIGO_FILIAL = @CodigoFilial 
                                                                          AND TICKET = @Ticket 
                                                                          AND DATA_VENDA = @DataVenda 
                                                                          AND ID_CAMPANHA = @IdCampanha
                                                                        ) 
                                                                        INSERT INTO GALRITEC_CAMPANHA_ATIVADA 
                                                                                    (CODIGO_FILIAL, 
                                                                                    TICKET, 
                                                                                    DATA_VENDA, 
                                                                                    ID_CAMPANHA, 
                                                                                    NOME_CAMPANHA, 
                                                                                    NSU, 
                                                                                    PONTOS_ADICIONAIS, 
                                                                                    VALOR_DESCONTO) 
                                                                            VALUES (@CodigoFilial, 
                                                                                    @Ticket, 
                                                                                    @DataVenda, 
                                                                                    @IdCampanha, 
                                                                                    @NomeCampanha, 
                                                                                    @Nsu, 
                                                                                    @PontosAdicionais, 
                                                                                    @ValorDesconto
                                                                                    ) 
                                                        ELSE
                                                            UPDATE GALRITEC_CAMPANHA_ATIVADA 
                                                               SET NOME_CAMPANHA = @NomeCampanha, 
                                                                   NSU = @Nsu, 
                                                                         PONTOS_ADICIONAIS = @PontosAdicionais, 
                                                                         VALOR_DESCONTO = @ValorDesconto 
                                                             WHERE CODIGO_FILIAL = @CodigoFilial 
                                                               AND TICKET = @Ticket 
                                                               AND DATA_VENDA = @DataVenda 
                                                               AND ID_CAMPANHA = @IdCampanha";

            }
            catch (Exception ex)
            {

                // A failure here goes to TrackingLog with the user, not to _logger. The caller
                // then logs the empty string that is returned.
                TrackingLog.SaveLog(ManagerUser, $"Erro ao gerar o script GenerateScriptLogStatisticsCampaignStatement {ex.GetCompleteExceptionMessage()} ");
            }

            return script;
        }
    }
}
