/*
 * Upserts the per-item activated-campaign rows held in _list into GALRITEC_CAMPANHA_ITEM_ATIVADA.
 * A row is identified by store code, ticket, sale date, item number and campaign id.
 * SignalizeToDownload starts the item-level export on the service client and keeps its id in
 * StatsId. Load reuses one parameterised command over one connection. Each parameter assignment is
 * wrapped so that a failure names the field that caused it. A failing execution is logged,
 * together with a readable script from GenerateScriptLogStatisticsCampaignStatementItem, and
 * stored in LastError, and Load goes on with the next row.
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
    /// Writes the per-item activated-campaign statement rows held in _list into
    /// GALRITEC_CAMPANHA_ITEM_ATIVADA, one upsert per row, over a single connection.
    /// </summary>
    internal class CampaignStatementItemDownloader : BaseDownloader<StatisticsCampaignStatementItem>
    {
        /// <inheritdoc />
        /// <param name="managerUser">usuario que fez a consulta </param>
        public CampaignStatementItemDownloader(ManagerUserModel managerUser, ILogAppender logger, GalritecServiceClient client) :
            base(managerUser, logger, client)
        {
            // Only sets _name, the label of this download; the arguments are kept by
            // BaseDownloader.
            this._name = "Extrato de campanhas ativadas (items)";
        }

        /// <summary>
        /// carrega os dados no banco de dados
        /// </summary>
        public override void Load()
        {
            using (SqlConnection sqlConnection = new SqlConnection(ConnectionString))
            {
                // Whether the helper opened the connection is read back from State; if it is not
                // Open, Load returns and nothing is written.
                SqlHelper.OpenConnection(sqlConnection);

                if (sqlConnection == null || sqlConnection.State != ConnectionState.Open)
                    return;                

                // KeepOpen stays set while the rows are written and is cleared after the loop. A
                // rethrown assignment error below leaves Load before that reset.
                SqlHelper.KeepOpen = true;

                // Compared with the campaign-level statement, ITEM is part of the key, so the same
                // sale and campaign can hold one row per item number. Name, NSU, points and
                // discount are overwritten when the key already exists. ANSI_WARNINGS OFF lets SQL
                // Server truncate over-long strings instead of failing the statement.
                string cmd = @"SET ANSI_WARNINGS OFF
                                                IF NOT EXISTS (SELECT TOP 1 1 
                                                                 FROM GALRITEC_CAMPANHA_ITEM_ATIVADA 
                                                                WHERE CODIGO_FILIAL = @CodigoFilial 
                                                                  AND TICKET = @Ticket 
                                                                  AND DATA_VENDA = @DataVenda 
                                                                  AND ITEM = @Item 
                                                                  AND ID_CAMPANHA = @IdCampanha
                                                                ) 
                                                    INSERT INTO GALRITEC_CAMPANHA_ITEM_ATIVADA 
                                                                                            (CODIGO_FILIAL, 
                                                                                             TICKET, 
                                                                                             DATA_VENDA, 
                                                                                             ITEM, 
                                                                                             ID_CAMPANHA, 
                                                                                             NOME_CAMPANHA, 
                                                                                             NSU, 
                                                                                             PONTOS_ADICIONAIS, 
                                                                                             VALOR_DESCONTO
                                                                                             ) 
                                                                                    VALUES  (@CodigoFilial, 
                                                                                             @Ticket, 
                                                                                             @DataVenda, 
                                                                                             @Item, 
                                                                                             @IdCampanha, 
                                                                                             @NomeCampanha, 
                                                                                             @Nsu, 
                                                                                             @PontosAdicionais, 
                                                                                             @ValorDesconto) 
                                                     ELSE 
                                                        UPDATE GALRITEC_CAMPANHA_ITEM_ATIVADA 
                                                           SET NOME_CAMPANHA = @NomeCampanha, 
                                                               NSU = @Nsu, 
                                                               PONTOS_ADICIONAIS = @PontosAdicionais, 
                                                               VALOR_DESCONTO = @ValorDesconto 
                                                         WHERE CODIGO_FILIAL = @CodigoFilial 
                                                           AND TICKET = @Ticket 
                                                           AND DATA_VENDA = @DataVenda 
                                                           AND ITEM = @Item 
                                                           AND ID_CAMPANHA = @IdCampanha ";
                // One command is prepared for the whole list; each loop pass only replaces
                // parameter values.
                using (SqlCommand command = new SqlCommand(cmd, sqlConnection))
                {
                    // Values are assigned by index below, so this Add order must match: 0 store
                    // code, 1 ticket, 2 sale date, 3 item, 4 campaign id, 5 name, 6 NSU, 7 points,
                    // 8 discount.
                    command.Parameters.Add(new SqlParameter("@CodigoFilial", SqlDbType.VarChar));
                    command.Parameters.Add(new SqlParameter("@Ticket", SqlDbType.VarChar));
                    command.Parameters.Add(new SqlParameter("@DataVenda", SqlDbType.DateTime));
                    // @Item is SmallInt, so the value sent has to fit that type's range of -32768
                    // to 32767.
                    command.Parameters.Add(new SqlParameter("@Item", SqlDbType.SmallInt));
                    command.Parameters.Add(new SqlParameter("@IdCampanha", SqlDbType.Int));
                    command.Parameters.Add(new SqlParameter("@NomeCampanha", SqlDbType.VarChar));
                    command.Parameters.Add(new SqlParameter("@Nsu", SqlDbType.VarChar));
                    command.Parameters.Add(new SqlParameter("@PontosAdicionais", SqlDbType.Decimal));
                    command.Parameters.Add(new SqlParameter("@ValorDesconto", SqlDbType.Decimal));

                    // A failure while executing a row is contained and the loop continues. A
                    // failure while assigning a value is rethrown and ends Load.
                    foreach (StatisticsCampaignStatementItem item in this._list)
                    {
                        // Each assignment has its own try so that the new exception's message
                        // names the exact parameter and property. A getter that throws, for
                        // example, is reported as "command.Parameters[0].Value = item.StoreCode"
                        // followed by the full inner message.
                        try
                        {
                            command.Parameters[0].Value = item.StoreCode;
                        }
                        catch (Exception err)
                        {
                            // The rethrown exception is not caught anywhere in Load. It leaves the
                            // method, the remaining items are not written, and the using blocks
                            // dispose the command and connection.
                            throw new Exception($"command.Parameters[0].Value = item.StoreCode {err.GetCompleteExceptionMessage()}");
                        }

                        try
                        {
                            command.Parameters[1].Value = item.SaleNumber;
                        }
                        catch (Exception err)
                        {
                            throw new Exception($"command.Parameters[1].Value = item.SaleNumber; {err.GetCompleteExceptionMessage()}");
                        }
                        try
                        {
                            command.Parameters[2].Value = item.SaleDateTime;
                        }
                        catch (Exception err)
                        {
                            throw new Exception($"command.Parameters[2].Value = item.SaleDateTime;  {err.GetCompleteExceptionMessage()}");
                        }
                        try
                        {
                            command.Parameters[3].Value = item.ItemNumber;
                        }
                        catch (Exception err)
                        {
                            throw new Exception($"command.Parameters[3].Value = item.ItemNumber;  {err.GetCompleteExceptionMessage()}");
                        }
                        try
                        {
                            command.Parameters[4].Value = item.CampaignId;
                        }
                        catch (Exception err)
                        {
                            throw new Exception($"command.Parameters[4].Value = item.CampaignId;  {err.GetCompleteExceptionMessage()}");
                        }
                        try
                        {
                            // Null name and NSU are turned into DBNull.Value so the columns
                            // receive SQL NULL.
                            command.Parameters[5].Value = (object)item.CampaignName ?? DBNull.Value;
                        }
                        catch (Exception err)
                        {
                            throw new Exception($"command.Parameters[5].Value = item.CampaignName; {err.GetCompleteExceptionMessage()}");
                        }
                        try
                        {
                            command.Parameters[6].Value = (object)item.Nsu ?? DBNull.Value;
                        }
                        catch (Exception err)
                        {
                            throw new Exception($"command.Parameters[6].Value = item.Nsu; {err.GetCompleteExceptionMessage()}");
                        }
                        try
                        {
                            command.Parameters[7].Value = item.AdditionalPoints;
                        }
                        catch (Exception err)
                        {
                            throw new Exception($"command.Parameters[7].Value = item.AdditionalPoints; {err.GetCompleteExceptionMessage()}");
                        }
                        try
                        {
                            command.Parameters[8].Value = item.DiscountValue;
                        }
                        catch (Exception err)
                        {
                            throw new Exception($"command.Parameters[8].Value = item.DiscountValue; {err.GetCompleteExceptionMessage()}");
                        }

                        // Execution errors, such as a constraint or conversion error from SQL
                        // Server, are kept per row and do not stop the loop.
                        try
                        {
                            command.ExecuteNonQuery();
                        }
                        catch (Exception err)
                        {
                            // LastError is overwritten by each failure, so after Load it reflects
                            // only the last row that failed.
                            LastError = err;
                            // The script is generated only when execution fails, so successful
                            // rows add nothing to the log.
                            _logger.Info($"Error command.ExecuteNonQuery() xx117 SQL:{this.GenerateScriptLogStatisticsCampaignStatementItem(item)}");
                            _logger.Info($"Error xx116: {err.ToString()}");
                        }
                    }
                }
                SqlHelper.KeepOpen = false;
                sqlConnection.Close();
            }
        }

        /// <summary>
        /// Starts the item-level export on the client from query.DateTime, passing 15 as given, and
        /// stores the returned id in StatsId before returning it.
        /// </summary>
        public override int SignalizeToDownload(SignalizationArguments query)
        {
            this.StatsId = _client.StartCampaignStatementItem(query.DateTime, 15);
            return StatsId;
        }

        /// <summary>
        /// Builds a readable T-SQL text for a failed row. The row's values are interpolated
        /// straight into the VALUES list, while the existence check and the UPDATE branch keep the
        /// parameter names. On error it logs through TrackingLog and returns an empty string.
        /// </summary>
        private string GenerateScriptLogStatisticsCampaignStatementItem(StatisticsCampaignStatementItem item)
        {
            string script = string.Empty;

            try
            {
                // Interpolation uses each value's default ToString without quotes. A null
                // CampaignName or Nsu leaves an empty slot in the VALUES list. The text is only
                // written to the log and is never executed.
                script = $@"SET ANSI_WARNINGS OFF
                                IF NOT EXISTS (SELECT TOP 1 1 FROM GALRITEC_CAMPANHA_ITEM_ATIVADA WHERE CODIGO_FILIAL = @CodigoFilial AND TICKET = @Ticket AND DATA_VENDA = @DataVenda AND ITEM = @Item AND ID_CAMPANHA = @IdCampanha) 
                                               INSERT INTO GALRITEC_CAMPANHA_ITEM_ATIVADA 
                                                            (CODIGO_FILIAL, 
                                                             TICKET, 
                                                             DATA_VENDA, 
                                                             ITEM, 
                                                             ID_CAMPANHA, 
                                                             NOME_CAMPANHA, 
                                                             NSU, 
                                                             PONTOS_ADICIONAIS, 
                                                             VALOR_DESCONTO) 
                                                      VALUES ({item.StoreCode}, 
                                                              {item.SaleNumber}, 
                                                              {item.SaleDateTime}, 
                                                              {item.ItemNumber}, 
                                                              {item.CampaignId}, 
                                                              {item.CampaignName}, 
                                                              {item.Nsu}, 
                                                              {item.AdditionalPoints}, 
                                                              {item.DiscountValue}
                                                             ) 
                                                ELSE 
                                                    UPDATE GALRITEC_CAMPANHA_ITEM_ATIVADA 
                                                       SET NOME_CAMPANHA = @NomeCampanha, 
                                                           NSU = @Nsu, 
                                                           PONTOS_ADICIONAIS = @PontosAdicionais, 
                                                           VALOR_DESCONTO = @ValorDesconto 
                                                     WHERE CODIGO_FILIAL = @CodigoFilial 
                                                       AND TICKET = @Ticket 
                                                       AND DATA_VENDA = @DataVenda 
                                                       AND ITEM = @Item AND ID_CAMPANHA = @IdCampanha";
            }
            catch (Exception ex)
            {

                TrackingLog.SaveLog(ManagerUser, $"Erro ao gerar o script GenerateScriptLogStatisticsCampaignStatementItem {ex.GetCompleteExceptionMessage()} ");
            }

            // The empty initial value is what the caller logs when building the text failed.
            return script;
        }
    }
}
