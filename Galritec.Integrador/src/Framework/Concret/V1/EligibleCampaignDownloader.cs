/*
 * Replaces campaign-eligibility rows with the list that the inherited Extract reads from
 * Statistics\Statistics.json. Inside one transaction, it first deletes the existing rows of each
 * campaign present in the list, then bulk-copies the list in chunks of 5000. It commits only when
 * LastError is null and otherwise rolls back. Rows of campaigns absent from the list are kept.
 */
#region usings 

using System;
using System.Data;
using System.Linq;
using Galritec.Catalog;
using Galritec.Cloud.Model;
using Galritec.Model;
using Galritec.ServiceClient;
#endregion

namespace Galritec.Integrador.Framework.Concret.V1
{
  internal class EligibleCampaignDownloader : BaseDownloader<StatisticsCampaignEligibility>
  {
    public EligibleCampaignDownloader(ManagerUserModel managerUser, ILogAppender logger, GalritecServiceClient client)
      : base(managerUser, logger, client)
    {
      _name = "Clientes elegíveis";
    }

    /// <summary>
    /// LastError is not cleared here, so an error already stored on this instance also causes the
    /// rollback at the end.
    /// </summary>
    public override void Load()
    {
      using (var connection = new System.Data.SqlClient.SqlConnection(ConnectionString))
      {
        SqlHelper.OpenConnection(connection);

        if (connection == null || connection.State != ConnectionState.Open)
          return;

        SqlHelper.KeepOpen = true;
        var transaction = connection.BeginTransaction();

        #region TRUNCATE SQL

        // Distinct gives one DELETE per campaign. With an empty list, nothing is deleted or
        // copied, and the empty transaction commits.
        var ids = _list.Select(it => it.CampaignId).Distinct();

        foreach (var Id in ids)
        {
          using (var command = connection.CreateCommand())
          {
            // The id is formatted into the SQL text, which fits a numeric CampaignId. The deletes
            // and the bulk copies share one transaction, so a failed batch brings the deleted
            // rows back.
            command.Transaction = transaction;
            command.CommandText = string.Format("DELETE FROM GALRITEC_CAMPANHA_ELEGIVEL WHERE ID_CAMPANHA = {0}", Id);
            command.ExecuteNonQuery();
          }
        }

        #endregion

        var dt = new DataTable();

        using (var command = connection.CreateCommand())
        {
          // Used only to give the DataTable the destination schema.
          command.Transaction = transaction;
          command.CommandText = "SELECT TOP 0 * FROM GALRITEC_CAMPANHA_ELEGIVEL";
          using (var reader = command.ExecuteReader())
          {
            dt.Load(reader);
          }
        }

        // Table columns not set below stay DBNull in the row but are still mapped, so under the
        // default bulk-copy options they receive the column default where one exists and NULL
        // otherwise.
        foreach (var item in _list)
        {
          var row = dt.NewRow();
          row["ID_CAMPANHA"] = item.CampaignId;
          row["NOME_CAMPANHA"] = item.CampaignName;
          row["DOCUMENTO"] = item.Document;
          row["UTILIZADO"] = item.Used;
          row["DESCONTO_TOTAL"] = item.DiscountTotal;

          dt.Rows.Add(row);

          // Rows are flushed every 5000 to keep the DataTable small; a failed batch is recorded in
          // LastError, the loop continues with the next, and the whole load is rolled back.
          if (dt.Rows.Count >= 5000) //metodo de grupo de 5 mil
          {
            using (var sqlBulk = new System.Data.SqlClient.SqlBulkCopy(connection, System.Data.SqlClient.SqlBulkCopyOptions.Default, transaction))
            {
              sqlBulk.BatchSize = 5000;
              // Allows 14400 seconds, four hours, per WriteToServer call.
              sqlBulk.BulkCopyTimeout = 14400;
              sqlBulk.DestinationTableName = "GALRITEC_CAMPANHA_ELEGIVEL";

              foreach (DataColumn column in dt.Columns)
                sqlBulk.ColumnMappings.Add(column.ToString(), column.ToString());

              try
              {
                sqlBulk.WriteToServer(dt);
              }
              catch (Exception ex)
              {
                // The exception is only stored and logged here. The stored value decides between
                // commit and rollback below, and CheckLastError reads it later.
                LastError = ex;
                _logger.Info(string.Format("Error xx118: {0}", ex.ToString()));
              }

              sqlBulk.Close();
            }

            // Rows are cleared even after a failed write, which drops that chunk; the final
            // rollback then undoes the whole load.
            dt.Rows.Clear();
          }
        }

        _logger.Info("Inicio=> SqlBulkCopy sqlBulk GALRITEC_CAMPANHA_ELEGIVEL");
        // Copies the rows left over from the loop. For example, with 12,345 items, two chunks of
        // 5000 are written inside the loop and the remaining 2,345 here.
        if (dt.Rows.Count > 0)
        {
          using (var sqlBulk = new System.Data.SqlClient.SqlBulkCopy(connection, System.Data.SqlClient.SqlBulkCopyOptions.Default, transaction))
          {
            sqlBulk.BatchSize = 5000;
            sqlBulk.BulkCopyTimeout = 14400;
            sqlBulk.DestinationTableName = "GALRITEC_CAMPANHA_ELEGIVEL";

            foreach (DataColumn column in dt.Columns)
              sqlBulk.ColumnMappings.Add(column.ToString(), column.ToString());

            try
            {
              sqlBulk.WriteToServer(dt);
            }
            catch (Exception ex)
            {
              LastError = ex;
              _logger.Info(string.Format("Error xx119: {0}", ex.ToString()));
            }

            sqlBulk.Close();
          }

          dt.Rows.Clear();
        }
        _logger.Info("Fim=> SqlBulkCopy sqlBulk GALRITEC_CAMPANHA_ELEGIVEL");
        // Any recorded error rolls back both the deletes and every chunk already copied, so the
        // table keeps its previous rows for these campaigns.
        if (LastError == null)
          transaction.Commit();
        else
          transaction.Rollback();

        SqlHelper.KeepOpen = false;
        connection.Close();
      }
    }

    public override int SignalizeToDownload(SignalizationArguments param)
    {
      // Passes CampaignStatementId and false to StartEligibleCampaign and keeps the returned id in
      // StatsId. That id names the zip and is later passed to EndStatistics.
      StatsId = _client.StartEligibleCampaign(param.CampaignStatementId, false);
      return StatsId;
    }
  }
}
