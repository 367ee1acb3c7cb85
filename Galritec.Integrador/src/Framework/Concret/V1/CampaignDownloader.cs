/*
 * Upserts campaign master records held in _list into GALRITEC_CAMPANHA, keyed by campaign id.
 * SignalizeToDownload asks the service client to start a campaign export and keeps the id it
 * returns in StatsId. Load opens one connection and prepares one parameterised command, then runs
 * it once per item: it inserts when the id is absent and updates otherwise. A row that fails to
 * execute is logged and stored in LastError, and the loop goes on with the next item.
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
    /// Writes campaign master data into GALRITEC_CAMPANHA, upserting by campaign id.
    /// </summary>
    internal class CampaignDownloader : BaseDownloader<StatisticsCampaignDetail>
    {
        /// <summary>
        /// Hands the user, logger and client to BaseDownloader and only sets _name, the label of
        /// this download.
        /// </summary>
        public CampaignDownloader(ManagerUserModel managerUser, ILogAppender logger, GalritecServiceClient client) :
            base(managerUser, logger, client)
        {
            this._name = "Extrato de Campanhas";
        }

        public override void Load()
        {
            using (SqlConnection sqlConnection = new SqlConnection(ConnectionString))
            {
                // The helper's result is judged from the connection's State; if it is not Open,
                // Load returns without writing anything.
                SqlHelper.OpenConnection(sqlConnection);

                if (sqlConnection == null || sqlConnection.State != ConnectionState.Open)
                    return;

                // KeepOpen is set for the duration of the loop and cleared after it; an exception
                // that leaves Load earlier leaves it set.
                SqlHelper.KeepOpen = true;

                // With ANSI_WARNINGS OFF, SQL Server truncates strings that are too long for a
                // column instead of failing the statement. The UPDATE branch does not touch
                // DATA_CRIACAO, so the creation date is written only on the first insert. For
                // example, a campaign first stored with creation date A and later resent with B
                // keeps A.
                string cmd = @"SET ANSI_WARNINGS OFF
                                                IF NOT EXISTS (SELECT TOP 1 1 FROM GALRITEC_CAMPANHA WHERE ID_CAMPANHA = @CampaignId) 
                                                    INSERT INTO GALRITEC_CAMPANHA (ID_CAMPANHA, NOME_CAMPANHA, DATA_CRIACAO, DATA_INICIO, DATA_FIM, LIMITE_USO_CLIENTE, PERCENTUAL_DESCONTO, VALOR_DESCONTO, DESCRICAO_COMERCIAL) VALUES (@CampaignId, @CampaignName, @CreationDate, @StartDate, @EndDate, @CustomerActivationQty, @DiscountPercent, @DiscountValue, @CommercialDescription) 
                                                ELSE 
                                                    UPDATE GALRITEC_CAMPANHA SET NOME_CAMPANHA = @CampaignName, DATA_INICIO = @StartDate, DATA_FIM = @EndDate, LIMITE_USO_CLIENTE = @CustomerActivationQty, PERCENTUAL_DESCONTO = @DiscountPercent, VALOR_DESCONTO = @DiscountValue, DESCRICAO_COMERCIAL = @CommercialDescription WHERE ID_CAMPANHA = @CampaignId";

                // One command serves every item; its parameters are created once and only their
                // values change per row.
                using (SqlCommand command = new SqlCommand(cmd, sqlConnection))
                {
                    // Values are assigned by index below, so these Add calls must keep this order,
                    // from index 0 (@CampaignId) to index 8 (@CommercialDescription).
                    command.Parameters.Add(new SqlParameter("@CampaignId", SqlDbType.Int));
                    command.Parameters.Add(new SqlParameter("@CampaignName", SqlDbType.VarChar));
                    command.Parameters.Add(new SqlParameter("@CreationDate", SqlDbType.DateTime));
                    command.Parameters.Add(new SqlParameter("@StartDate", SqlDbType.DateTime));
                    command.Parameters.Add(new SqlParameter("@EndDate", SqlDbType.DateTime));
                    command.Parameters.Add(new SqlParameter("@CustomerActivationQty", SqlDbType.Int));
                    command.Parameters.Add(new SqlParameter("@DiscountPercent", SqlDbType.Decimal));
                    command.Parameters.Add(new SqlParameter("@DiscountValue", SqlDbType.Decimal));
                    command.Parameters.Add(new SqlParameter("@CommercialDescription", SqlDbType.VarChar));

                    foreach (StatisticsCampaignDetail item in this._list)
                    {
                        command.Parameters[0].Value = item.CampaignId;
                        // Trim on a null CampaignName throws here, outside the per-row try, so the
                        // exception leaves Load and the remaining items are not written.
                        command.Parameters[1].Value = item.CampaignName.Trim();
                        command.Parameters[2].Value = item.CreationDate;
                        // Missing dates are replaced by wide bounds rather than NULL. A null
                        // StarDate is stored as 1900-01-01 and a null EndDate as 2100-12-31, so
                        // the campaign is open-ended on that side.
                        command.Parameters[3].Value = item.StarDate ?? new DateTime(1900, 1, 1);
                        command.Parameters[4].Value = item.EndDate ?? new DateTime(2100, 12, 31);
                        command.Parameters[5].Value = item.CustomerActivationQty;
                        command.Parameters[6].Value = item.DiscountPercent;
                        command.Parameters[7].Value = item.DiscountValue;
                        // A null description is stored as an empty string.
                        command.Parameters[8].Value = (item.CommercialDescription ?? "").Trim();

                        // Failures are handled per row: the row is skipped and the error is logged
                        // and kept in LastError. LastError therefore holds only the last failure
                        // of the run.
                        try
                        {
                            command.ExecuteNonQuery();
                        }
                        catch (Exception err)
                        {
                            LastError = err;
                            _logger.Info($"Error xx115: {err.ToString()}");
                        }
                    }
                }

                SqlHelper.KeepOpen = false;
                sqlConnection.Close();
            }
        }

        /// <summary>
        /// Starts the campaign export on the client from query.DateTime, passing 15 through as
        /// given, and stores the returned id in StatsId before returning it.
        /// </summary>
        public override int SignalizeToDownload(SignalizationArguments query)
        {
            this.StatsId = _client.StartCampaigns(query.DateTime, 15);
            return StatsId;
        }

        private string GenerateScriptLogStatisticsCampaignStatementItem(StatisticsCampaignStatementItem item)
        {
            string script = string.Empty;

            try
            {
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
            return script;
        }
    }
}
