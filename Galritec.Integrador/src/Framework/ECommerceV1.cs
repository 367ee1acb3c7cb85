/*
 * Runs as a Quartz job that keeps a SQL Server store database and a remote e-commerce service in
 * step. Execute takes a shared lock, loads the user named in the job data and, by job key name,
 * calls EcommerceSync or EcommerceUpload. EcommerceSync applies pending status requests to the
 * LOJA_PEDIDO tables, imports a downloaded batch of new orders with their customers, payments and
 * items, pushes tracking numbers and exports changed order status. EcommerceUpload dumps
 * inventory, card administrators, freight, images, colors and promotions to CSV files and sends
 * them. Both rely on ManagerUser, _StartTime, _WorkingFolder, _RowsAffected and
 * SqlHelper.KeepOpen, and each export needs InitSync before dumping and CompressFiles before
 * SendFile.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json;
using Quartz;
using Galritec.Cloud.Model;
using Galritec.Integrador.Framework;
using Galritec.Model;
using Galritec.ServiceClient;

#endregion

namespace Galritec.Integrador.Framework
{
    /// <summary>
    /// Derives from EcommerceSyncBase and implements IEcommerceBase and the Quartz IJob contract.
    /// The instance holds state between steps: fields such as _StartTime, _CurrentAction and
    /// _RowsAffected are overwritten or added to by each phase. Running two phases at once would
    /// therefore mix their values. Execute prevents this by serializing runs through
    /// SyncBase._Lock.
    /// </summary>
    public class EcommerceV1 : EcommerceSyncBase, IEcommerceBase, IJob
    {
        #region Override

        /// <summary>
        /// Writes a step or error message to the tracking log under the Ecommerce category. Many
        /// step markers in this file go through here. Other messages call TrackingLog.SaveLog with
        /// ManagerUser directly, so both kinds of entry end up in the same TrackingLog class.
        /// </summary>
        public override void SaveLogTracking(string pValue)
        {
            TrackingLog.SaveLog(TrackingLog.TypeClassIntegrador.Ecommerce, pValue);
        }

        public ClientConnectionToken ClientToken { get; set; }

        private string GetScriptOrderByFieldNewtork(SubmitEcommercePayment pRequestPayment)
        {
            // First case: Network equals the first network literal and TransactionId equals the
            // brand literal tested here, both compared after trimming and upper-casing. Rows of
            // that controlling network sort first. Among those, rows whose ADMINISTRADORA starts
            // with the raw TransactionId bound as @OrderTransactionId come first.
            if (!string.IsNullOrEmpty(pRequestPayment.Network)
                && pRequestPayment.Network.ToUpper().Trim() == "CIELO" && pRequestPayment.TransactionId.ToUpper().Trim() == "ELO")
                return ", CASE WHEN REDE_CONTROLADORA = 'CIELO' THEN 0 ELSE 1 END, CASE WHEN ADMINISTRADORA LIKE @OrderTransactionId + '%' THEN 0 ELSE 1 END";
            else if (!string.IsNullOrEmpty(pRequestPayment.Network)
                && pRequestPayment.Network.ToUpper().Trim() == "GETNET")
            {
                // Second case: any payment whose trimmed, upper-cased Network equals the second
                // network literal, whatever its TransactionId. Rows of that controlling network
                // are preferred, then ADMINISTRADORA values prefixed by the raw TransactionId. The
                // brand is not checked here, unlike the first case.
                return ", CASE WHEN REDE_CONTROLADORA = 'GETNET' THEN 0 ELSE 1 END, CASE WHEN ADMINISTRADORA LIKE @OrderTransactionId + '%' THEN 0 ELSE 1 END";
            }
            else
                return (pRequestPayment.Network.ToUpper().Trim().Equals("REDECARD", StringComparison.InvariantCultureIgnoreCase) ? ", CASE WHEN REDE_CONTROLADORA = 'REDC' THEN 0 ELSE 1 END, CASE WHEN ADMINISTRADORA LIKE 'REDE%' THEN 0 ELSE 1 END" : "")
                    + (pRequestPayment.Network.ToUpper().Trim().Equals("CIELO", StringComparison.InvariantCultureIgnoreCase) ? ", CASE WHEN REDE_CONTROLADORA = 'CIELO' THEN 0 ELSE 1 END, CASE WHEN ADMINISTRADORA LIKE 'CIELO%' THEN 0 ELSE 1 END" : "");
        }

        private static void SetParameter(SqlCommand command, string name, object value)
        {
            if (command.Parameters.Contains(name))
                command.Parameters[name].Value = value ?? "";
            else
                command.Parameters.Add(new SqlParameter(name, value ?? ""));
        }

        private static void AddPaymentParameters(SqlCommand command, SubmitEcommercePayment pRequestPayment)
        {
            SetParameter(command, "@TransactionId", (pRequestPayment.TransactionId ?? "").ToUpper().Trim());
            SetParameter(command, "@OrderTransactionId", pRequestPayment.TransactionId ?? "");
        }

        /// <summary>
        /// Pulls work from the remote service and applies it to the local database. With
        /// syncRequest it processes three request lists in a fixed order: InvoiceUpdate,
        /// StatusUpdate, HandlingUpdate. With downloadRequest it imports a new order batch, pushes
        /// tracking numbers and exports invoiced-order status. Three service parameters are read
        /// first; a missing billing store or customer-update parameter ends the call before any
        /// database work. Exceptions that escape the inner handlers land in the outer catch, which
        /// records them in ProcessErrorResult and the tracking log instead of rethrowing.
        /// </summary>
        public void EcommerceSync(bool syncRequest, bool downloadRequest)
        {
            // _CurrentAction is a status label that is overwritten as the method moves between
            // phases, for example to 'Sync Vitrine' and 'Download requests'.
            this._CurrentAction = "Sync ecommerce";

            try
            {
                // Staging is set through the class name, so it applies to every client of this
                // type. That includes the long-timeout client created later for the batch
                // download.
                GalritecServiceClient.Staging = ManagerUser.Staging;

                // Short-timeout client (30) used for parameter reads and status updates, built
                // from the credentials in ManagerUser.ClientToken. The batch download later uses a
                // second client created with 7200.
                var serviceClient = new GalritecServiceClient(ManagerUser.RemoteUrl, ManagerUser.ClientToken.RemoteUsername, ManagerUser.ClientToken.RemotePassword, ManagerUser.ClientToken.ClientId, 30);

                var billingStoreCode = "";

                // Retry pattern used for each service parameter: up to five attempts, leaving the
                // loop on the first call that does not throw. Failed attempts are only logged and
                // there is no delay between them. After five failures the value is still the empty
                // string it started with, and the check below reads that as missing.
                for (int i = 0; i < 5; i++)
                {
                    try
                    {
                        billingStoreCode = serviceClient.GetParameter("ECOMMERCE_CODIGO_FILIAL_FATURAMENTO").Message;

                        break;
                    }
                    catch (Exception e)
                    {
                        TrackingLog.SaveLog(ManagerUser, string.Format("Error ECOMMERCE_CODIGO_FILIAL_FATURAMENTO:{0}", e.GetCompleteExceptionMessage()), false);
                    }
                }

                TrackingLog.SaveLog(ManagerUser, "Inicio=>string.IsNullOrWhiteSpace(billingStoreCode)", false);

                // Without a billing store code, the method returns before touching the database,
                // so neither the sync nor the download phase runs. A whitespace-only value counts
                // as missing.
                if (string.IsNullOrWhiteSpace(billingStoreCode))
                {
                    TrackingLog.SaveLog(ManagerUser, "string.IsNullOrWhiteSpace(billingStoreCode) Nulo", false);
                    return;
                }


                TrackingLog.SaveLog(ManagerUser, "Fim=>string.IsNullOrWhiteSpace(billingStoreCode)", false);

                // Turns the semicolon list into a quoted SQL IN list. Empty entries are dropped,
                // each code is trimmed, embedded single quotes are doubled, and each code is
                // wrapped in quotes. Example: "001; 0'2;" becomes '001','0''2'. The result is
                // pasted into the tracking query and the status-export queries, which filter store
                // codes by it.
                var billingStoreCodes = string.Join(",", billingStoreCode.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(it => "'" + it.Trim().Replace("'", "''") + "'"));

                var updateCustomerText = "";

                // Reads the upper-case flag with the same five-attempt retry. Unlike the
                // parameters around it, a missing value does not stop the method; it only leaves
                // updateCustomerUpper false.
                for (int i = 0; i < 5; i++)
                {
                    try
                    {
                        updateCustomerText = serviceClient.GetParameter("ECOMMERCE_CADASTRO_MAIUSCULO").Message;

                        break;
                    }
                    catch (Exception e)
                    {
                        TrackingLog.SaveLog(ManagerUser, string.Format("Error :{0}", e.GetCompleteExceptionMessage()), false);
                    }
                }

                // The flag is on when the trimmed text equals SIM or TRUE, ignoring case. Any
                // other text, including empty, turns it off. Example: ' sim ' turns it on; 'yes'
                // leaves it off.
                var updateCustomerUpper = updateCustomerText.Trim().Equals("SIM", StringComparison.CurrentCultureIgnoreCase) || updateCustomerText.Trim().Equals("TRUE", StringComparison.CurrentCultureIgnoreCase);

                var updateCustomerValue = "";

                // ECOMMERCE_ATUALIZA_CLIENTE must be present. If all five attempts fail or return
                // blank, the check below returns, and both the sync and download phases are
                // skipped. This happens even though the parsed flag only controls customer
                // updates.
                for (int i = 0; i < 5; i++)
                {
                    try
                    {
                        updateCustomerValue = serviceClient.GetParameter("ECOMMERCE_ATUALIZA_CLIENTE").Message;

                        break;
                    }
                    catch (Exception e)
                    {
                        TrackingLog.SaveLog(ManagerUser, string.Format("Error ECOMMERCE_ATUALIZA_CLIENTE:{0} ", e.GetCompleteExceptionMessage()), false);
                    }
                }

                if (string.IsNullOrWhiteSpace(updateCustomerValue))
                    return;

                // updateCustomer decides whether existing customer, contact and address rows are
                // overwritten with the order's data during the download phase. The same SIM/TRUE
                // rule applies.
                var updateCustomer = updateCustomerValue.Trim().Equals("SIM", StringComparison.CurrentCultureIgnoreCase) || updateCustomerValue.Trim().Equals("TRUE", StringComparison.CurrentCultureIgnoreCase);



                // Sync phase. All three request lists are processed on one connection opened here.
                // SqlHelper.KeepOpen is set for the duration and cleared before the close at the
                // end of this block.
                if (syncRequest)
                {
                    this._CurrentAction = "Sync Vitrine";
                    using (var connection = new SqlConnection(ConnectionString))
                    {
                        SqlHelper.OpenConnection(connection);

                        // OpenConnection may leave the connection not open. In that case the whole
                        // method returns, which also skips the download phase.
                        if (connection == null || connection.State != ConnectionState.Open) return;
                        // KeepOpen is set through the SqlHelper type, so the setting is visible to
                        // every SqlHelper user while this block runs. It is reset to false just
                        // before this connection closes.
                        SqlHelper.KeepOpen = true;

                        this.SaveLogTracking("Inicio=>inserir tipo TIPOS_PGTO");
                        try
                        {
                            using (var command = connection.CreateCommand())
                            {
                                command.CommandTimeout = 30;
                                // Seeds the lookup rows the sync relies on: a TIPOS_PGTO entry
                                // with code '\' and a LOJA_CAIXA_TIPOS entry 'F\'. In this
                                // verbatim string, '\' is one backslash character. That is the
                                // same TIPO_PGTO value the StatusUpdate phase writes, and the
                                // value written for payment type 6 on non-imported orders. The IF
                                // NOT EXISTS guards mean repeated runs insert nothing.
                                command.CommandText = @" IF NOT EXISTS (SELECT 1 FROM TIPOS_PGTO WHERE TIPO_PGTO = '\') 
                                                            INSERT INTO TIPOS_PGTO (TIPO_PGTO, DESC_TIPO_PGTO, TIPO_A_VISTA, INATIVO) VALUES ('\', 'GALRITEC VITRINE', 1, 0) 
                                                         IF NOT EXISTS (SELECT 1 FROM LOJA_CAIXA_TIPOS WHERE TIPO_LANCAMENTO_CAIXA = 'F\')
                                                            INSERT INTO LOJA_CAIXA_TIPOS (TIPO_LANCAMENTO_CAIXA, DESC_LANC_CAIXA, INDICADOR_MOV_CAIXA) VALUES ('F\', 'FECHAMENTO DE CAIXA DE (\)', 'S')";

                                command.ExecuteNonQuery();
                            }
                        }
                        catch (Exception e)
                        {
                            // A failure to seed is only logged. The sync carries on with the
                            // request lists.
                            TrackingLog.SaveLog(ManagerUser, string.Format("Error inserir TIPOS_PGTO:{0}", e.GetCompleteExceptionMessage()), false);
                        }

                        this.SaveLogTracking("Fim=>inserir tipo TIPOS_PGTO");

                        // InvoiceUpdate list: for each request, the local order is reopened by
                        // setting DIGITACAO_ENCERRADA to 0, and the service is told the request
                        // was processed or canceled. The list is used only when the call reports
                        // Result and returns a non-null Requests collection.
                        var processing = serviceClient.EnumEcommerce(EcommerceProcessingType.InvoiceUpdate);

                        if (processing.Result && processing.Requests != null)
                        {
                            foreach (var request in processing.Requests)
                            {
                                // Remarks are copied into VENDAS.OBS for rows whose PEDIDO_CLIENTE
                                // equals the order sequence as text. The IF EXISTS guard makes
                                // this a no-op when there is no such sale. This block has its own
                                // try, so an OBS failure is logged and does not stop the status
                                // work below.
                                if (!string.IsNullOrWhiteSpace(request.Remarks))
                                {
                                    try
                                    {
                                        using (var command = connection.CreateCommand())
                                        {
                                            command.CommandTimeout = 30;
                                            command.CommandText = @"IF EXISTS (SELECT TOP 1 1 FROM VENDAS WHERE PEDIDO_CLIENTE = @Pedido) 
                                                                        UPDATE VENDAS SET OBS = @Obs WHERE PEDIDO_CLIENTE = @Pedido";

                                            command.Parameters.Clear();
                                            command.Parameters.Add(new SqlParameter("@Pedido", request.Sequence.ToString()));
                                            command.Parameters.Add(new SqlParameter("@Obs", (request.Remarks ?? "").Trim()));

                                            command.ExecuteNonQuery();
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        TrackingLog.SaveLog(ManagerUser, string.Format("Error UPDATE VENDAS SET OBS:{0}", e.GetCompleteExceptionMessage()), false);
                                    }
                                }

                                TrackingLog.SaveLog(ManagerUser, "Inicio=> LOJA_PEDIDO", false);

                                // One command serves both the date lookup and the reopen update.
                                // @CodigoFilial is bound once through SetParameter and stays on
                                // the command when CommandText changes. The sequence number is
                                // formatted into the SQL text, while the trimmed store code
                                // travels as a parameter.
                                using (var command = connection.CreateCommand())
                                {
                                    command.CommandTimeout = 30;
                                    SetParameter(command, "@CodigoFilial", request.StoreCode.Trim());
                                    command.CommandText = string.Format("SELECT TOP 1 DATA FROM LOJA_PEDIDO WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence);
                                    var requestDateResult = command.ExecuteScalar();

                                    // When there is no LOJA_PEDIDO row for this store and
                                    // sequence, the request is skipped with continue. No reopen
                                    // and no status call happen for it.
                                    if (requestDateResult == null || requestDateResult == DBNull.Value)
                                    {
                                        TrackingLog.SaveLog(ManagerUser, "requestDateResult == null || requestDateResult == DBNull.Value return ", false);
                                        continue;
                                    }

                                    var requestDate = (DateTime)Convert.ChangeType(requestDateResult, typeof(DateTime));

                                    command.CommandTimeout = 30;
                                    // Reopens the order (DIGITACAO_ENCERRADA = 0). Unlike the OBS
                                    // update, this statement is not inside a try. A database error
                                    // here therefore leaves the loop, goes to the method's outer
                                    // catch, and abandons the rest of the sync and the download.
                                    command.CommandText = string.Format("UPDATE LOJA_PEDIDO SET DIGITACAO_ENCERRADA = 0 WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence);
                                    command.ExecuteNonQuery();

                                    for (int i = 0; i < 5; i++)
                                    {
                                        try
                                        {
                                            // Status is reported after the reopen: Canceled when
                                            // the request carries Cancel, Processed otherwise. The
                                            // call is retried up to five times, and each failure
                                            // is only logged.
                                            serviceClient.SetEcommerceStatus(request.StoreCode.Trim(), request.Sequence, request.Cancel ? EcommerceProcessingStatus.Canceled : EcommerceProcessingStatus.Processed);

                                            break;
                                        }
                                        catch (Exception e)
                                        {
                                            TrackingLog.SaveLog(ManagerUser, string.Format("Error :{0}", e.GetCompleteExceptionMessage()), false);
                                        }
                                    }
                                }

                                TrackingLog.SaveLog(ManagerUser, "Fim=> LOJA_PEDIDO", false);
                            }
                        }

                        // StatusUpdate list. For each request whose order exists locally: the
                        // order is closed or reopened, payment rows are marked captured and
                        // rewritten, and sale references are stored. Then the service is told the
                        // authorization was captured. After that, shipping, discount and salesman
                        // adjustments are applied.
                        var processed = serviceClient.EnumEcommerce(EcommerceProcessingType.StatusUpdate);

                        if (processed.Result && processed.Requests != null)
                        {
                            foreach (var request in processed.Requests)
                            {
                                if (!string.IsNullOrWhiteSpace(request.Remarks))
                                {
                                    try
                                    {
                                        using (var command = connection.CreateCommand())
                                        {
                                            command.CommandTimeout = 30;
                                            command.CommandText = @"IF EXISTS (SELECT TOP 1 1 FROM VENDAS WHERE PEDIDO_CLIENTE = @Pedido) 
                                                                        UPDATE VENDAS SET OBS = @Obs WHERE PEDIDO_CLIENTE = @Pedido";

                                            command.Parameters.Clear();
                                            command.Parameters.Add(new SqlParameter("@Pedido", request.Sequence.ToString()));
                                            command.Parameters.Add(new SqlParameter("@Obs", (request.Remarks ?? "").Trim()));

                                            command.ExecuteNonQuery();
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // Same guarded OBS copy as in the InvoiceUpdate list,
                                        // logged under its own message so the two phases can be
                                        // told apart in the tracking log.
                                        TrackingLog.SaveLog(ManagerUser, string.Format("Error UPDATE VENDAS SET OBS = 02 :{0}", e.GetCompleteExceptionMessage()), false);
                                    }
                                }

                                using (var command = connection.CreateCommand())
                                {

                                    command.CommandTimeout = 30;
                                    SetParameter(command, "@CodigoFilial", request.StoreCode.Trim());
                                    // NOLOCK reads without waiting for locks held by other
                                    // sessions. Only the presence of DATA matters: a missing row
                                    // or NULL date skips the request silently. Unlike the
                                    // InvoiceUpdate phase, nothing is logged here.
                                    command.CommandText = string.Format("SELECT TOP 1 DATA FROM LOJA_PEDIDO WITH (NOLOCK) WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence);
                                    var requestDateResult = command.ExecuteScalar();

                                    if (requestDateResult == null || requestDateResult == DBNull.Value)
                                    {
                                        continue;
                                    }

                                    var requestDate = (DateTime)Convert.ChangeType(requestDateResult, typeof(DateTime));
                                    try
                                    {
                                        // Cancel writes DIGITACAO_ENCERRADA 0; any other request
                                        // writes 1. Example: Cancel false and Sequence 1234 give
                                        // "SET DIGITACAO_ENCERRADA = 1 ... AND PEDIDO = 1234". A
                                        // failure is logged, and the steps below still run.
                                        command.CommandText = string.Format("UPDATE LOJA_PEDIDO SET DIGITACAO_ENCERRADA = {0} WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {1}", request.Cancel ? 0 : 1, request.Sequence);
                                        command.ExecuteNonQuery();
                                    }
                                    catch (Exception e)
                                    {
                                        TrackingLog.SaveLog(ManagerUser, string.Format("Error UPDATE LOJA_PEDIDO :{0}", e.GetCompleteExceptionMessage()), false);
                                    }

                                    try
                                    {
                                        command.CommandTimeout = 30;
                                        // Marks every payment row of the order as captured. This
                                        // update and the next two have empty catch blocks, so
                                        // their failures are dropped without a log and the
                                        // following steps still run.
                                        command.CommandText = string.Format("UPDATE LOJA_PEDIDO_PGTO SET CAPTURADO = 1 WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence);
                                        command.ExecuteNonQuery();
                                    }
                                    catch
                                    {
                                    }

                                    try
                                    {
                                        command.CommandTimeout = 30;
                                        // OrderId goes through SetParameter, so a null id is
                                        // written to CHEQUE_CARTAO as an empty string.
                                        SetParameter(command, "@ChequeCartao", request.OrderId);
                                        // Only installment 1 (PARCELA = 1) is rewritten. In this
                                        // regular string, the escaped backslash pair yields a
                                        // single backslash, which is the TIPO_PGTO code seeded at
                                        // the start of the sync.
                                        command.CommandText = string.Format("UPDATE LOJA_PEDIDO_PGTO SET TIPO_PGTO = '\\', CHEQUE_CARTAO = @ChequeCartao WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0} AND PARCELA = 1", request.Sequence);
                                        command.ExecuteNonQuery();

                                    }
                                    catch
                                    {
                                    }

                                    try
                                    {
                                        command.CommandTimeout = 30;
                                        // Sale store and ticket are copied from the request. Nulls
                                        // become empty strings through the ?? operators and
                                        // SetParameter.
                                        SetParameter(command, "@CodigoFilialVenda", request.SaleStoreCode ?? "");
                                        SetParameter(command, "@TicketVenda", request.SaleNumber ?? "");
                                        command.CommandText = string.Format("UPDATE LOJA_PEDIDO SET CODIGO_FILIAL_VENDA = @CodigoFilialVenda, TICKET_VENDA = @TicketVenda WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence);
                                        command.ExecuteNonQuery();
                                    }
                                    catch
                                    {
                                    }

                                    // Reports AuthorizationCaptured, or Canceled for a cancel
                                    // request, before the shipping, discount and salesman steps
                                    // below. Those steps run after the service has been told, so a
                                    // failure in them does not change the reported status. Failed
                                    // attempts are dropped without logging.
                                    for (int i = 0; i < 5; i++)
                                    {
                                        try
                                        {
                                            serviceClient.SetEcommerceStatus(request.StoreCode.Trim(), request.Sequence, request.Cancel ? EcommerceProcessingStatus.Canceled : EcommerceProcessingStatus.AuthorizationCaptured);

                                            break;
                                        }
                                        catch
                                        {
                                        }
                                    }

                                    // Free shipping removes the stored freight once. FRETE is set
                                    // to 0, and its old value is subtracted from VALOR_TOTAL and
                                    // from installment 1. Example: FRETE 15.90, VALOR_TOTAL 115.90
                                    // and installment VALOR 115.90 become 0, 100.00 and 100.00.
                                    // Because FRETE is then 0, a repeat of the same request finds
                                    // nothing to subtract.
                                    if (request.FreeShipping)
                                    {
                                        try
                                        {
                                            command.CommandTimeout = 30;
                                            command.CommandText = string.Format("SELECT TOP 1 FRETE FROM LOJA_PEDIDO WITH (NOLOCK) WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence);
                                            // ExecuteScalar returns null when no row matches. The
                                            // ?? below then treats the value as 0, and nothing is
                                            // changed.
                                            var shippingValue = (decimal?)command.ExecuteScalar();

                                            if ((shippingValue ?? 0) != 0)
                                            {
                                                command.CommandTimeout = 30;
                                                // The amount is formatted with the en-US culture, so
                                                // the SQL literal uses a dot as decimal separator
                                                // whatever the machine culture is. A comma such as
                                                // 15,90 would otherwise split the SET list.
                                                command.CommandText = string.Format("UPDATE LOJA_PEDIDO SET FRETE = 0, VALOR_TOTAL = VALOR_TOTAL - {1} WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence, shippingValue.Value.ToString(new CultureInfo("en-US")));
                                                command.ExecuteNonQuery();
                                                command.CommandTimeout = 30;
                                                command.CommandText = string.Format("UPDATE LOJA_PEDIDO_PGTO SET VALOR = VALOR - {1} WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0} AND PARCELA = 1", request.Sequence, shippingValue.Value.ToString(new CultureInfo("en-US")));
                                                command.ExecuteNonQuery();
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            TrackingLog.SaveLog(ManagerUser, string.Format("Error UPDATE LOJA_PEDIDO :{0}", e.GetCompleteExceptionMessage()), false);
                                        }
                                    }

                                    // A positive DiscountValue is applied only when the stored
                                    // DESCONTO is 0 or missing. DESCONTO is then set and the
                                    // amount is subtracted from installment 1; VALOR_TOTAL is not
                                    // touched here, unlike the shipping case. Example:
                                    // DiscountValue 10 on an order with DESCONTO 0 and installment
                                    // VALOR 110 leaves DESCONTO 10 and VALOR 100. A second run
                                    // sees DESCONTO 10 and skips.
                                    if (request.DiscountValue > 0)
                                    {
                                        try
                                        {
                                            command.CommandTimeout = 30;
                                            command.CommandText = string.Format("SELECT TOP 1 DESCONTO FROM LOJA_PEDIDO WITH (NOLOCK) WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence);
                                            var discountValue = (decimal?)command.ExecuteScalar();

                                            if ((discountValue ?? 0) == 0)
                                            {
                                                command.CommandTimeout = 30;
                                                command.CommandText = string.Format("UPDATE LOJA_PEDIDO SET DESCONTO = {1} WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence, request.DiscountValue.ToString(new CultureInfo("en-US")));
                                                command.ExecuteNonQuery();
                                                command.CommandTimeout = 30;
                                                command.CommandText = string.Format("UPDATE LOJA_PEDIDO_PGTO SET VALOR = VALOR - {1} WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0} AND PARCELA = 1", request.Sequence, request.DiscountValue.ToString(new CultureInfo("en-US")));
                                                command.ExecuteNonQuery();
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            TrackingLog.SaveLog(ManagerUser, string.Format("Error UPDATE LOJA_PEDIDO :{0}", e.GetCompleteExceptionMessage()), false);
                                        }
                                    }

                                    // Records one salesman per item. For item Index n, the
                                    // salesman slot is ID_VENDEDOR 1001 + n and the product line
                                    // is ITEM 1 + n, so Index 0 maps to slot 1001 and ITEM 1. The
                                    // batch updates the slot, inserts it when @@ROWCOUNT is 0,
                                    // then points that LOJA_PEDIDO_PRODUTO line at the slot.
                                    // @Vendedor is overwritten per item through SetParameter; a
                                    // null SalesmanCode becomes an empty string.
                                    foreach (var requestItem in request.Items)
                                    {
                                        try
                                        {
                                            command.CommandTimeout = 30;
                                            SetParameter(command, "@Vendedor", requestItem.SalesmanCode);
                                            command.CommandText = string.Format(@"      UPDATE LOJA_PEDIDO_VENDEDOR 
                                                                                           SET VENDEDOR = @Vendedor, TIPO_VENDEDOR = 1 
                                                                                         WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0} AND ID_VENDEDOR = {1}
                                                                                         IF @@ROWCOUNT = 0
                                                                                                INSERT INTO LOJA_PEDIDO_VENDEDOR (CODIGO_FILIAL_ORIGEM, PEDIDO, ID_VENDEDOR, VENDEDOR, TIPO_VENDEDOR) 
                                                                                          VALUES(@CodigoFilial, {0}, {1}, @Vendedor, 1)
                                                                                          UPDATE LOJA_PEDIDO_PRODUTO SET ID_VENDEDOR = {1} WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0} AND ITEM = {2}", request.Sequence, 1001 + requestItem.Index, 1 + requestItem.Index);
                                            command.ExecuteNonQuery();
                                        }
                                        catch (Exception e)
                                        {
                                            // A failing item is logged through SaveLogTracking,
                                            // and the loop moves on to the next item.
                                            this.SaveLogTracking(string.Format(" Erro UPDATE LOJA_PEDIDO : {0}", e.GetCompleteExceptionMessage()));
                                        }
                                    }

                                    // With at least one item, the header VENDEDOR takes the first
                                    // item's salesman, and then slots below 1000 are deleted. That
                                    // removes the slot-1 row written when the order was first
                                    // inserted in the download phase, while keeping the 1001-based
                                    // per-item slots. The header update is outside any try, so a
                                    // failure there ends the sync through the outer catch.
                                    if (request.Items.Count > 0)
                                    {
                                        command.CommandTimeout = 30;
                                        SetParameter(command, "@Vendedor", request.Items.First().SalesmanCode);
                                        command.CommandText = string.Format("UPDATE LOJA_PEDIDO SET VENDEDOR = @Vendedor WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence);
                                        command.ExecuteNonQuery();

                                        try
                                        {
                                            command.CommandText = string.Format("DELETE FROM LOJA_PEDIDO_VENDEDOR WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0} AND ID_VENDEDOR < 1000", request.Sequence);
                                            command.ExecuteNonQuery();
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }

                        // HandlingUpdate list. Only orders that already have a LOJA_PEDIDO_VENDA
                        // row qualify, because the date lookup inner-joins that table. For those
                        // orders, the sale store, ticket and sale date are written and
                        // HandlingFinish is reported.
                        var sales = serviceClient.EnumEcommerce(EcommerceProcessingType.HandlingUpdate);

                        if (sales.Result && sales.Requests != null)
                        {
                            foreach (var request in sales.Requests)
                            {
                                using (var command = connection.CreateCommand())
                                {
                                    command.CommandTimeout = 30;
                                    SetParameter(command, "@CodigoFilial", request.StoreCode.Trim());
                                    command.CommandText = string.Format("SELECT TOP 1 DATA FROM LOJA_PEDIDO A WITH (NOLOCK) INNER JOIN LOJA_PEDIDO_VENDA B WITH (NOLOCK) ON A.CODIGO_FILIAL_ORIGEM = B.CODIGO_FILIAL_ORIGEM AND A.PEDIDO = B.PEDIDO WHERE A.CODIGO_FILIAL_ORIGEM = @CodigoFilial AND A.PEDIDO = {0}", request.Sequence);
                                    var requestDateResult = command.ExecuteScalar();

                                    if (requestDateResult == null || requestDateResult == DBNull.Value)
                                    {
                                        continue;
                                    }

                                    var requestDate = (DateTime)Convert.ChangeType(requestDateResult, typeof(DateTime));

                                    command.CommandTimeout = 30;
                                    // SetParameter replaces rather than duplicates, so these names
                                    // can coexist with @CodigoFilial on the reused command.
                                    SetParameter(command, "@CodigoFilialVenda", request.SaleStoreCode ?? "");
                                    SetParameter(command, "@TicketVenda", request.SaleNumber ?? "");
                                    // SaleDate is written as an eight-digit yyyyMMdd literal, a
                                    // form SQL Server reads the same way under any language
                                    // setting. The update is not inside a try, so a failure goes
                                    // to the method's outer catch.
                                    command.CommandText = string.Format("UPDATE LOJA_PEDIDO SET CODIGO_FILIAL_VENDA = @CodigoFilialVenda, TICKET_VENDA = @TicketVenda, DATA_VENDA = '{0}' WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {1}", request.SaleDate.ToString("yyyyMMdd"), request.Sequence);
                                    command.ExecuteNonQuery();

                                    for (int i = 0; i < 5; i++)
                                    {
                                        try
                                        {
                                            serviceClient.SetEcommerceStatus(request.StoreCode.Trim(), request.Sequence, EcommerceProcessingStatus.HandlingFinish);

                                            break;
                                        }
                                        catch (Exception e)
                                        {
                                            // On the fifth failed attempt (i == 4), an alert
                                            // e-mail with the full exception text is sent to the
                                            // recipient given by the 'Remoto usuário' setting.
                                            // Proxy use comes from 'Utilizar proxy', which
                                            // defaults to false when the setting is missing.
                                            if (i == 4)
                                                ElasticEmail.SendMessage(Settings.Get("Remoto usuário"), "Exceção na sincronização SetEcommerceStatus " + request.Sequence.ToString() + " em pedidos faturados.", e.GetCompleteExceptionMessage(true), bool.Parse(Settings.Get("Utilizar proxy") ?? "false"));
                                        }
                                    }
                                }
                            }
                        }

                        // KeepOpen is cleared before the explicit close. The using block then
                        // disposes the connection.
                        SqlHelper.KeepOpen = false;
                        connection.Close();
                    }
                }

                // Download phase: import the order batch, then push tracking numbers, then export
                // invoiced-order status. Each of the three parts has its own try, so a failed
                // import still lets tracking and the export run. However, a missing start time or
                // a failed InitSync in the first part returns from the whole method.
                if (downloadRequest)
                {

                    try
                    {
                        // Start time for the Ecommerce load type. When it is null, the method
                        // returns, which also skips the tracking push and the status export.
                        var startTime = GetStartTime((int)TenantLoadTypeEnum.Ecommerce,
                            ManagerUser.ClientToken.ClientId,
                            ClientVersion);

                        if (!startTime.HasValue)
                        {
                            TrackingLog.SaveLog(ManagerUser, "Download de pedidos DateTime? startTime nulo ", false);
                            return;
                        }

                        // Stored as 'yyyyMMdd HH:mm' text because later code pastes _StartTime
                        // straight into SQL, such as the tracking function call further down.
                        this._StartTime = startTime.Value.ToString("yyyyMMdd HH:mm");

                        this._CurrentAction = "Download requests";

                        // InitSync prepares the Ecommerce working area. When it reports false, the
                        // method returns.
                        if (!InitSync("Ecommerce", "Ecommerce.zip"))
                        {
                            this.SaveLogTracking("12 Ecommerce.zip sai fora ");
                            return;
                        }

                        // The -2 sentinel is overwritten by StartEcommerceRequest below before it
                        // is checked.
                        var ecommerceId = -2;

                        this._CurrentAction = "Download requests";

                        // Second client created with a 7200 timeout, used for the batch start, the
                        // status polling and EndStatistics. Other service calls keep using the
                        // 30-timeout client.
                        var requestServiceClient = new GalritecServiceClient(ManagerUser.RemoteUrl, ManagerUser.ClientToken.RemoteUsername, ManagerUser.ClientToken.RemotePassword, ManagerUser.ClientToken.ClientId, 7200);

                        // Starts the batch on the service from the start time and returns its id.
                        // Zero or a negative id means nothing was started, and the method returns.
                        ecommerceId = requestServiceClient.StartEcommerceRequest(startTime.Value);

                        this.SaveLogTracking(string.Format("ecommerceId:{0}", ecommerceId));

                        if (ecommerceId <= 0)
                            return;

                        string downloadUrl = "";

                        var running = DateTime.Now;

                        // Polls every 10 seconds, for up to 90 minutes measured from 'running'. A
                        // negative Status throws with the service message, which this part's catch
                        // logs. A positive Status means the batch is ready and Message carries the
                        // download URL. Zero keeps waiting. If time runs out, the loop ends with
                        // downloadUrl still empty, and the code carries on to the download with
                        // it.
                        do
                        {
                            Thread.Sleep(10 * 1000);

                            var state = requestServiceClient.StatusStatistics(ecommerceId);

                            if (state.Status < 0)
                                throw new Exception(state.Message);

                            if (state.Status > 0)
                            {
                                downloadUrl = state.Message;

                                break;
                            }
                        } while ((DateTime.Now.Subtract(running).TotalMinutes < 90));

                        // The folder is emptied first, so a Statistics.json left from an earlier
                        // run cannot be read as this batch.
                        ClearFolder(this._BaseFolder + "EcommerceSync");

                        TrackingLog.SaveLog(ManagerUser, "Inicio=> DownloadFile(downloadUrl, this._BaseFolder EcommerceSync ", false);

                        try
                        {
                            // The file name carries the batch id: id 57 gives
                            // EcommerceRequest-57.zip. A download failure is rethrown as a new
                            // exception with the same message, and this part's catch logs it.
                            this.DownloadFile(downloadUrl, this._BaseFolder + "EcommerceSync", string.Format("EcommerceRequest-{0}.zip", ecommerceId));
                        }
                        catch (Exception e)
                        {
                            throw new Exception(e.Message);
                        }
                        TrackingLog.SaveLog(ManagerUser, "Fim=> DownloadFile(downloadUrl, this._BaseFolder EcommerceSync", false);

                        this.SaveLogTracking(string.Format("downloadFile:{0}", this._BaseFolder + "EcommerceSync", string.Format("EcommerceRequest-{0}.zip", ecommerceId)));

                        // A missing Statistics.json only triggers an alert e-mail. The ReadAllText
                        // below then throws, and this part's catch logs it. No orders are imported
                        // in that case, and EndStatistics and FinishDownload are not reached.
                        if (!File.Exists(this._BaseFolder + "EcommerceSync\\Statistics.json"))
                            ElasticEmail.SendMessage(Settings.Get("Remoto usuário"), "Exceção na sincronização EcommerceSync", "Statistics.json not found", bool.Parse(Settings.Get("Utilizar proxy") ?? "false"));

                        // DeserializeAnonymousType uses the empty list only as a type template, so
                        // the result is a List<QueryEcommerceResult>. The file is read with
                        // Encoding.Default rather than an explicit encoding.
                        var requests = JsonConvert.DeserializeAnonymousType(File.ReadAllText(this._BaseFolder + @"EcommerceSync\Statistics.json", System.Text.Encoding.Default), new List<QueryEcommerceResult>());

                        TrackingLog.SaveLog(ManagerUser, string.Format("Total de registros :{0}", requests.Count), false);

                        // Import connection. It is opened without KeepOpen, and its statements run
                        // without a surrounding transaction except the per-order insert further
                        // down.
                        using (var connection = new SqlConnection(ConnectionString))
                        {
                            SqlHelper.OpenConnection(connection);

                            if (connection == null || connection.State != ConnectionState.Open) return;

                            {
                                // Defaults read from PARAMETROS once per batch and used when a
                                // request carries no suggestion. Despite its name,
                                // defaultPaymentType ends up in LOJA_PEDIDO.TIPO_PEDIDO. It starts
                                // at 4 and stays 4 when the parameter row is missing or NULL,
                                // because the ?? supplies "4" to int.Parse.
                                var defaultPaymentType = 4;
                                var defaultOrderType = "";
                                var defaultPriceTable = "";
                                var defaultSalesman = "";
                                var defaultPaymentCondition = "";
                                // Item lookup results (itemSize, productCode, productColor) and
                                // customer ids are declared outside the loops and reused. The
                                // product values are read only after a barcode lookup has set
                                // them. The customer ids are reset at the start of each new-order
                                // customer step.
                                var itemSize = 0;
                                var requestDeliveryAddressId = 0;
                                var productCode = "";
                                var productColor = "";
                                var requestCustomerId = "";
                                var requestContactId = "";
                                var moeda = "";

                                using (var command = connection.CreateCommand())
                                {
                                    command.CommandTimeout = 30;
                                    command.CommandText = "SELECT VALOR_ATUAL FROM PARAMETROS WITH (NOLOCK) WHERE PARAMETRO = 'MOEDA_PADRAO'";

                                    var result = command.ExecuteScalar();

                                    // MOEDA_PADRAO becomes the MOEDA of every payment row inserted
                                    // below. A missing row or NULL yields an empty string.
                                    moeda = (string)(result == DBNull.Value ? null : result) ?? "";
                                    moeda = moeda.Trim();
                                }

                                this.SaveLogTracking("Passo a15");

                                using (var command = connection.CreateCommand())
                                {
                                    command.CommandTimeout = 30;
                                    command.CommandText = "SELECT VALOR_ATUAL FROM PARAMETROS WITH (NOLOCK) WHERE PARAMETRO = 'EC_TIPO_PEDIDO_ECOMMERCE'";

                                    var result = command.ExecuteScalar();

                                    defaultPaymentType = int.Parse((string)(result == DBNull.Value ? null : result) ?? "4");

                                    command.CommandTimeout = 30;
                                    command.CommandText = "SELECT VALOR_ATUAL FROM PARAMETROS WITH (NOLOCK) WHERE PARAMETRO = 'EC_OPERACAO_VENDA_PADRAO'";

                                    result = command.ExecuteScalar();

                                    // The remaining defaults are trimmed strings that are empty
                                    // when the parameter is missing or NULL: sale operation, price
                                    // table, salesman and payment condition.
                                    defaultOrderType = ((string)(result == DBNull.Value ? null : result) ?? "").Trim();

                                    command.CommandTimeout = 30;
                                    command.CommandText = "SELECT VALOR_ATUAL FROM PARAMETROS WITH (NOLOCK) WHERE PARAMETRO = 'EC_TABELA_PADRAO'";

                                    result = command.ExecuteScalar();

                                    defaultPriceTable = ((string)(result == DBNull.Value ? null : result) ?? "").Trim();

                                    command.CommandTimeout = 30;
                                    command.CommandText = "SELECT VALOR_ATUAL FROM PARAMETROS WITH (NOLOCK) WHERE PARAMETRO = 'EC_VENDEDOR_PADRAO'";

                                    result = command.ExecuteScalar();

                                    defaultSalesman = ((string)(result == DBNull.Value ? null : result) ?? "").Trim();

                                    command.CommandTimeout = 30;
                                    command.CommandText = "SELECT VALOR_ATUAL FROM PARAMETROS WITH (NOLOCK) WHERE PARAMETRO = 'EC_COND_PGTO_PADRAO'";

                                    result = command.ExecuteScalar();

                                    defaultPaymentCondition = ((string)(result == DBNull.Value ? null : result) ?? "").Trim();
                                }


                                TrackingLog.SaveLog(ManagerUser, "Inicio=>Inserir as vendas", false);

                                var startHandling = new GalritecApiResult();

                                // One downloaded request may produce several local orders, one per
                                // inventory store among its items. The connection state is
                                // re-checked per request. A dropped connection ends the method
                                // with return, so EndStatistics and FinishDownload are not called.
                                foreach (var request in requests)
                                {
                                    if (connection == null || connection.State != ConnectionState.Open)
                                        return;

                                    // Each item's store is its InventoryStoreCode, or the
                                    // request's StoreCode when that is null, trimmed. Example:
                                    // items in '01', null and '02' for a request of store '01'
                                    // give storeCodes ['01','02']. Each store becomes a
                                    // LOJA_PEDIDO row under its own CODIGO_FILIAL_ORIGEM with the
                                    // same PEDIDO number.
                                    var storeCodes = request.Items.Select(it => (it.InventoryStoreCode ?? request.StoreCode).Trim()).Distinct().ToList();

                                    foreach (var storeCode in storeCodes)
                                    {
                                        var requestItems = request.Items.Where(it => (it.InventoryStoreCode ?? request.StoreCode).Trim() == storeCode).ToList();

                                        // The request's freight and carrier names are replaced by
                                        // those of the first item in this store group. Because the
                                        // request object itself is changed, the next group
                                        // compares against the previous group's values. Both the
                                        // existing-order updates and the insert below use the
                                        // group's names.
                                        if (requestItems.Count > 0 && (request.FreightName != requestItems.First().FreightName || request.CarrierName != requestItems.First().CarrierName))
                                        {
                                            request.FreightName = requestItems.First().FreightName;
                                            request.CarrierName = requestItems.First().CarrierName;
                                        }

                                        // Remark copy to VENDAS, repeated once per store group.
                                        // The statement only rewrites the same OBS, so repeating
                                        // it changes nothing further.
                                        if (!string.IsNullOrWhiteSpace(request.Remarks))
                                        {
                                            try
                                            {
                                                using (var command = connection.CreateCommand())
                                                {
                                                    command.CommandTimeout = 30;
                                                    command.CommandText = @"IF EXISTS (SELECT TOP 1 1 FROM VENDAS WHERE PEDIDO_CLIENTE = @Pedido) UPDATE VENDAS SET OBS = @Obs WHERE PEDIDO_CLIENTE = @Pedido";

                                                    command.Parameters.Clear();
                                                    command.Parameters.Add(new SqlParameter("@Pedido", request.Sequence.ToString()));
                                                    command.Parameters.Add(new SqlParameter("@Obs", (request.Remarks ?? "").Trim()));

                                                    command.ExecuteNonQuery();
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                TrackingLog.SaveLog(ManagerUser, string.Format("Error  UPDATE VENDAS SET OBS  3:{0}", e.GetCompleteExceptionMessage()), false);
                                            }
                                        }

                                        this.SaveLogTracking("Fim=>Se o cliente insere em VENDAS");

                                        var requestExists = false;
                                        var requestInvoiced = false;

                                        // Document and phone are trimmed in place. The trimmed
                                        // document is the key for customer lookup and becomes
                                        // CODIGO_CLIENTE and CPF_CGC for new customers.
                                        request.CustomerDocument = (request.CustomerDocument ?? "").Trim();
                                        request.CustomerPhone = (request.CustomerPhone ?? "").Trim();
                                        var customerDdi = "";
                                        var customerDd1 = "";
                                        var customerTelephone1 = "";

                                        // Splits the phone into DDI, area code and number. With a
                                        // leading '+', characters 1-2 are the DDI, 3-4 the area
                                        // code and the rest the number: '+5511987654321' gives 55,
                                        // 11 and 987654321. Without '+' and with at least 10
                                        // characters, the first two are the area code:
                                        // '11987654321' gives 11 and 987654321. Anything shorter
                                        // is kept whole as the number. The length guards give
                                        // empty parts for short '+' values such as '+55'.
                                        if (!string.IsNullOrWhiteSpace(request.CustomerPhone))
                                        {
                                            if (request.CustomerPhone.StartsWith("+"))
                                            {
                                                customerDdi = request.CustomerPhone.Length >= 3 ? request.CustomerPhone.Substring(1, 2).Trim() : "";
                                                customerDd1 = request.CustomerPhone.Length >= 5 ? request.CustomerPhone.Substring(3, 2).Trim() : "";
                                                customerTelephone1 = request.CustomerPhone.Length >= 6 ? request.CustomerPhone.Substring(5).Trim() : "";
                                            }
                                            else if (request.CustomerPhone.Length >= 10)
                                            {
                                                customerDd1 = request.CustomerPhone.Length >= 2 ? request.CustomerPhone.Substring(0, 2).Trim() : "";
                                                // Inside this branch the length is at least 10, so
                                                // both guards hold. Unlike the other branches, the
                                                // number part is not trimmed.
                                                customerTelephone1 = request.CustomerPhone.Length >= 3 ? request.CustomerPhone.Substring(2) : "";
                                            }
                                            else
                                                customerTelephone1 = request.CustomerPhone.Trim();
                                        }

                                        // Whether the order exists for this store group decides
                                        // the path. An existing order only gets its status,
                                        // payment, tracking and shipping fields refreshed. A
                                        // missing order goes through customer registration and a
                                        // transactional insert.
                                        using (var command = connection.CreateCommand())
                                        {
                                            command.CommandTimeout = 30;
                                            SetParameter(command, "@CodigoFilial", storeCode);
                                            command.CommandText = string.Format("SELECT TOP 1 PEDIDO FROM LOJA_PEDIDO WITH (NOLOCK) WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence);

                                            var result = command.ExecuteScalar();

                                            requestExists = result != DBNull.Value && result != null;
                                        }

                                        this.SaveLogTracking("Inicio=>Pedido Existente");

                                        if (requestExists)
                                        {
                                            // Non-imported orders get the sale store and ticket
                                            // from the request. This update filters on
                                            // request.StoreCode rather than on the group's
                                            // storeCode used by the other updates here, and its
                                            // errors are ignored.
                                            if (!request.Imported)
                                            {
                                                try
                                                {
                                                    using (var command = connection.CreateCommand())
                                                    {
                                                        command.CommandTimeout = 30;
                                                        SetParameter(command, "@CodigoFilialVenda", request.SaleStoreCode ?? "");
                                                        SetParameter(command, "@TicketVenda", request.SaleNumber ?? "");
                                                        SetParameter(command, "@CodigoFilial", request.StoreCode.Trim());
                                                        command.CommandText = string.Format("UPDATE LOJA_PEDIDO SET CODIGO_FILIAL_VENDA = @CodigoFilialVenda, TICKET_VENDA = @TicketVenda WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence);
                                                        command.ExecuteNonQuery();
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }

                                            // The tracking number is written only when it differs
                                            // from the stored, trimmed TRACKING, so unchanged
                                            // orders get no write. Errors are logged and do not
                                            // stop the order.
                                            if (!string.IsNullOrWhiteSpace(request.TrackingNumber))
                                            {
                                                try
                                                {
                                                    var tracking = "";

                                                    using (var command = connection.CreateCommand())
                                                    {
                                                        command.CommandTimeout = 30;
                                                        SetParameter(command, "@CodigoFilial", storeCode);
                                                        command.CommandText = string.Format("SELECT TRACKING FROM LOJA_PEDIDO WITH (NOLOCK) WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence);
                                                        var result = command.ExecuteScalar();

                                                        tracking = ((string)(result == DBNull.Value ? null : result) ?? "").Trim();
                                                    }

                                                    if (tracking != request.TrackingNumber)
                                                    {
                                                        using (var command = connection.CreateCommand())
                                                        {
                                                            command.CommandTimeout = 30;
                                                            command.CommandText = string.Format("UPDATE LOJA_PEDIDO SET TRACKING = @Tracking WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence);
                                                            SetParameter(command, "@CodigoFilial", storeCode);
                                                            command.Parameters.Add(new SqlParameter("@Tracking", request.TrackingNumber));
                                                            command.ExecuteNonQuery();
                                                        }
                                                    }
                                                }
                                                catch (Exception e)
                                                {
                                                    this.SaveLogTracking(string.Format(" SELECT TRACKING  1 : {0}", e.GetCompleteExceptionMessage()));
                                                }
                                            }

                                            using (var command = connection.CreateCommand())
                                            {
                                                command.CommandTimeout = 30;
                                                SetParameter(command, "@CodigoFilial", storeCode);
                                                command.CommandText = string.Format("SELECT ENTREGUE FROM LOJA_PEDIDO WITH (NOLOCK) WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence);
                                                // ENTREGUE decides the invoiced branch. When no row
                                                // comes back, ExecuteScalar returns null and the ??
                                                // makes the flag false.
                                                requestInvoiced = (bool)(command.ExecuteScalar() ?? false);
                                            }

                                            // Invoiced orders get only two things. For imported
                                            // orders, sale store, ticket and date are filled from
                                            // LOJA_PEDIDO_VENDA while TICKET_VENDA is still NULL.
                                            // When CurrentState is 5, the service is told
                                            // Processed or Canceled. The continue then skips the
                                            // cancel, status, payment, carrier and freight updates
                                            // below.
                                            if (requestInvoiced)
                                            {
                                                if (request.Imported)
                                                {
                                                    using (var command = connection.CreateCommand())
                                                    {
                                                        try
                                                        {
                                                            command.CommandTimeout = 30;
                                                            SetParameter(command, "@CodigoFilial", storeCode);
                                                            // The AND A.TICKET_VENDA IS NULL condition makes
                                                            // this a one-time fill: once a ticket is stored,
                                                            // later runs leave the row alone.
                                                            command.CommandText = string.Format("UPDATE A SET CODIGO_FILIAL_VENDA = B.CODIGO_FILIAL, TICKET_VENDA = B.TICKET, DATA_VENDA = B.DATA_VENDA FROM LOJA_PEDIDO A INNER JOIN LOJA_PEDIDO_VENDA B ON A.CODIGO_FILIAL_ORIGEM = B.CODIGO_FILIAL_ORIGEM AND A.PEDIDO = B.PEDIDO WHERE A.CODIGO_FILIAL_ORIGEM = @CodigoFilial AND A.PEDIDO = {0} AND A.TICKET_VENDA IS NULL", request.Sequence);
                                                            command.ExecuteNonQuery();
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }

                                                // CurrentState 5 is the only state that triggers
                                                // this report. It uses five attempts, with an alert
                                                // e-mail after the last failure.
                                                if (request.CurrentState == 5)
                                                {
                                                    for (int i = 0; i < 5; i++)
                                                    {
                                                        try
                                                        {
                                                            serviceClient.SetEcommerceStatus(storeCode, request.Sequence, request.Cancel ? EcommerceProcessingStatus.Canceled : EcommerceProcessingStatus.Processed);

                                                            break;
                                                        }
                                                        catch (Exception e)
                                                        {
                                                            if (i == 4)
                                                                ElasticEmail.SendMessage(Settings.Get("Remoto usuário"), "Exceção na sincronização SetEcommerceStatus " + request.Sequence.ToString(), e.GetCompleteExceptionMessage(true), bool.Parse(Settings.Get("Utilizar proxy") ?? "false"));
                                                        }
                                                    }
                                                }

                                                continue;
                                            }

                                            // Canceled requests, marked by the Cancel flag or an
                                            // EcommerceStatus of 'canceled' in any letter case,
                                            // close and cancel the order and mark its payments
                                            // captured. Failures are ignored, and processing
                                            // continues.
                                            if (request.Cancel || (!string.IsNullOrWhiteSpace(request.EcommerceStatus) && request.EcommerceStatus.Equals("canceled", StringComparison.InvariantCultureIgnoreCase)))
                                            {
                                                try
                                                {
                                                    using (var command = connection.CreateCommand())
                                                    {
                                                        command.CommandTimeout = 30;
                                                        SetParameter(command, "@CodigoFilial", storeCode);
                                                        command.CommandText = string.Format("UPDATE LOJA_PEDIDO SET DIGITACAO_ENCERRADA = 1, CANCELADO = 1 WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence);
                                                        command.ExecuteNonQuery();
                                                    }

                                                    using (var command = connection.CreateCommand())
                                                    {
                                                        command.CommandTimeout = 30;
                                                        SetParameter(command, "@CodigoFilial", storeCode);
                                                        command.CommandText = string.Format("UPDATE LOJA_PEDIDO_PGTO SET CAPTURADO = 1 WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence);
                                                        command.ExecuteNonQuery();
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }

                                            // For ready-for-handling, handling and invoiced
                                            // (exact, case-sensitive matches), the order gets
                                            // STATUS_B2C 3 and is closed. This applies only if
                                            // DIGITACAO_ENCERRADA is still 0, so rows already
                                            // closed keep their STATUS_B2C. Payments are marked
                                            // captured either way.
                                            if (!string.IsNullOrWhiteSpace(request.EcommerceStatus) &&
                                                (request.EcommerceStatus.Equals("ready-for-handling") ||
                                                 request.EcommerceStatus.Equals("handling") ||
                                                 request.EcommerceStatus.Equals("invoiced")))
                                            {
                                                try
                                                {
                                                    using (var command = connection.CreateCommand())
                                                    {
                                                        command.CommandTimeout = 30;
                                                        SetParameter(command, "@CodigoFilial", storeCode);
                                                        command.CommandText = string.Format("UPDATE LOJA_PEDIDO SET STATUS_B2C = 3, DIGITACAO_ENCERRADA = 1 WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0} AND DIGITACAO_ENCERRADA = 0", request.Sequence);
                                                        command.ExecuteNonQuery();
                                                    }

                                                    using (var command = connection.CreateCommand())
                                                    {
                                                        command.CommandTimeout = 30;
                                                        SetParameter(command, "@CodigoFilial", storeCode);
                                                        command.CommandText = string.Format("UPDATE LOJA_PEDIDO_PGTO SET CAPTURADO = 1 WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence);
                                                        command.ExecuteNonQuery();
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }

                                            // Payments with a TransactionId get their card
                                            // administrator resolved and written into payment rows
                                            // that still lack one. Payments with a blank
                                            // TransactionId are left alone here.
                                            if (request.Payments != null)
                                            {
                                                foreach (var payment in request.Payments.Where(it => !string.IsNullOrWhiteSpace(it.TransactionId)))
                                                {
                                                    string codcartao = null;
                                                    var tipoPgto = "";

                                                    // Maps the service payment type to a local
                                                    // TIPO_PGTO. Type 6 gives '\' for non-imported
                                                    // orders and 'J' for imported ones. Types 10 and 39
                                                    // give 'E'. Type 16 gives the request's
                                                    // SuggestedGiftPaymentType, or 'V' when that is
                                                    // blank. Any other type gives 'A'. The insert path
                                                    // repeats this table, so both copies must change
                                                    // together.
                                                    switch (payment.PaymentType)
                                                    {
                                                        case 6:
                                                            tipoPgto = !request.Imported ? @"\" : "J";
                                                            break;
                                                        case 10:
                                                            tipoPgto = "E";
                                                            break;
                                                        case 16:
                                                            tipoPgto = string.IsNullOrWhiteSpace(request.SuggestedGiftPaymentType) ? "V" : request.SuggestedGiftPaymentType;
                                                            break;
                                                        case 39:
                                                            tipoPgto = "E";
                                                            break;
                                                        default:
                                                            tipoPgto = "A";
                                                            break;
                                                    };
                                                    // A CodeCardHolder sent with the payment is used as
                                                    // is and skips every lookup. Otherwise the lookups
                                                    // below run in order, each only while codcartao is
                                                    // still blank.
                                                    codcartao = !string.IsNullOrEmpty(payment.CodeCardHolder) ? payment.CodeCardHolder : string.Empty;

                                                    this.SaveLogTracking(string.Format(" CODIGO_ADMINISTRADORA ENVIANDO DA TABELA DEPARA DA ÚNICO : {0}", codcartao));

                                                    // First lookup: active ADMINISTRADORAS_CARTAO rows
                                                    // whose ADMINISTRADORA starts with the upper-cased
                                                    // transaction id, ordered by TIPO_CARTAO and then
                                                    // the network preference. Example: TransactionId '
                                                    // abc ' searches LIKE 'ABC%'. A failure is logged
                                                    // and leaves codcartao empty for the next lookup.
                                                    if (string.IsNullOrEmpty(codcartao))
                                                    {
                                                        using (var command = connection.CreateCommand())
                                                        {
                                                            try
                                                            {
                                                                command.CommandTimeout = 30;
                                                                AddPaymentParameters(command, payment);
                                                                command.CommandText = "SELECT TOP 1 CODIGO_ADMINISTRADORA FROM ADMINISTRADORAS_CARTAO WITH (NOLOCK) WHERE ADMINISTRADORA LIKE @TransactionId + '%' AND INATIVO = 0 ORDER BY TIPO_CARTAO" + GetScriptOrderByFieldNewtork(payment);
                                                                var result = command.ExecuteScalar();

                                                                codcartao = ((string)(result == DBNull.Value ? null : result) ?? "").Trim();
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                this.SaveLogTracking(string.Format(" SELECT TOP 1 CODIGO_ADMINISTRADORA 4 : {0}", ex.GetCompleteExceptionMessage()));
                                                            }

                                                        }
                                                    }
                                                    // Log only: the same SQL is rebuilt with the
                                                    // transaction id inlined, so the log shows a
                                                    // runnable statement. It is not executed.
                                                    this.SaveLogTracking(@"Sql CODIGO_ADMINISTRADORA 01:  " + string.Format("SELECT TOP 1 CODIGO_ADMINISTRADORA FROM ADMINISTRADORAS_CARTAO WITH (NOLOCK) WHERE ADMINISTRADORA LIKE '{0}%' AND INATIVO = 0 ORDER BY TIPO_CARTAO" + GetScriptOrderByFieldNewtork(payment), (payment.TransactionId ?? "").ToUpper().Trim()));

                                                    // Second lookup: ADMINISTRADORA containing the
                                                    // transaction id anywhere, such as LIKE '%ABC%',
                                                    // with the same ordering.
                                                    if (string.IsNullOrWhiteSpace(codcartao))
                                                    {
                                                        using (var command = connection.CreateCommand())
                                                        {

                                                            try
                                                            {
                                                                command.CommandTimeout = 30;
                                                                AddPaymentParameters(command, payment);
                                                                command.CommandText = "SELECT TOP 1 CODIGO_ADMINISTRADORA FROM ADMINISTRADORAS_CARTAO WITH (NOLOCK) WHERE ADMINISTRADORA LIKE '%' + @TransactionId + '%' AND INATIVO = 0 ORDER BY TIPO_CARTAO" + GetScriptOrderByFieldNewtork(payment);
                                                                var result = command.ExecuteScalar();

                                                                codcartao = ((string)(result == DBNull.Value ? null : result) ?? "").Trim();
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                this.SaveLogTracking(string.Format(" erro: SELECT TOP 1 CODIGO_ADMINISTRADORA 4 : {0}", ex.GetCompleteExceptionMessage()));
                                                            }
                                                        }
                                                    }
                                                    this.SaveLogTracking(@"Sql CODIGO_ADMINISTRADORA 02:  " + string.Format("SELECT TOP 1 CODIGO_ADMINISTRADORA FROM ADMINISTRADORAS_CARTAO WITH (NOLOCK) WHERE ADMINISTRADORA LIKE '%{0}%' AND INATIVO = 0 ORDER BY TIPO_CARTAO" + GetScriptOrderByFieldNewtork(payment), (payment.TransactionId ?? "").ToUpper().Trim()));

                                                    // Third lookup, for the brand-and-network pair
                                                    // handled by the first case of
                                                    // GetScriptOrderByFieldNewtork. It runs a fixed
                                                    // query on that controlling network and its brand
                                                    // prefix. The parameters are still bound because the
                                                    // appended ORDER BY terms refer to
                                                    // @OrderTransactionId.
                                                    if (string.IsNullOrWhiteSpace(codcartao) && ((payment.TransactionId ?? "").ToUpper().Trim() == "ELO" && payment.Network.ToUpper().Trim()== "CIELO"))
                                                    {
                                                        this.SaveLogTracking(@"Sql CODIGO_ADMINISTRADORA ELOL 01 :  " + string.Format("SELECT TOP 1 CODIGO_ADMINISTRADORA FROM ADMINISTRADORAS_CARTAO WITH (NOLOCK) WHERE ADMINISTRADORA LIKE '{0}%' AND INATIVO = 0 ORDER BY TIPO_CARTAO" + GetScriptOrderByFieldNewtork(payment), (payment.TransactionId ?? "").ToUpper().Trim()));
                                                        try
                                                        {
                                                            using (var command = connection.CreateCommand())
                                                            {
                                                                command.CommandTimeout = 30;
                                                                AddPaymentParameters(command, payment);
                                                                command.CommandText = @"SELECT TOP 1 CODIGO_ADMINISTRADORA FROM ADMINISTRADORAS_CARTAO WITH (NOLOCK) WHERE  REDE_CONTROLADORA = 'CIELO' AND ADMINISTRADORA LIKE 'ELO%' AND INATIVO = 0 ORDER BY TIPO_CARTAO " + GetScriptOrderByFieldNewtork(payment);
                                                               var result = command.ExecuteScalar();

                                                                codcartao = ((string)(result == DBNull.Value ? null : result) ?? "").Trim();
                                                            }

                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            this.SaveLogTracking(string.Format(" SELECT TOP 1 CODIGO_ADMINISTRADORA 5 : {0}", ex.GetCompleteExceptionMessage()));
                                                        }
                                                    }

                                                    // Fourth lookup, when either the transaction id or
                                                    // the Network equals the second network literal. It
                                                    // is restricted to that controlling network, with a
                                                    // contains match on the transaction id.
                                                    if (string.IsNullOrWhiteSpace(codcartao) && ((payment.TransactionId ?? "").ToUpper().Trim() == "GETNET" || payment.Network.ToUpper().Trim() == "GETNET"))
                                                    {
                                                        this.SaveLogTracking(@"Sql CODIGO_ADMINISTRADORA GETNET 01 :  " + string.Format("SELECT TOP 1 CODIGO_ADMINISTRADORA FROM ADMINISTRADORAS_CARTAO WITH (NOLOCK) WHERE ADMINISTRADORA LIKE '%{0}%' AND INATIVO = 0 ORDER BY TIPO_CARTAO" + GetScriptOrderByFieldNewtork(payment), (payment.TransactionId ?? "").ToUpper().Trim()));
                                                        try
                                                        {
                                                            using (var command = connection.CreateCommand())
                                                            {
                                                                command.CommandTimeout = 30;
                                                                AddPaymentParameters(command, payment);
                                                                command.CommandText = @"SELECT TOP 1 CODIGO_ADMINISTRADORA FROM ADMINISTRADORAS_CARTAO WITH (NOLOCK) WHERE  REDE_CONTROLADORA = 'GETNET' AND ADMINISTRADORA LIKE '%' + @TransactionId + '%' AND INATIVO = 0 ORDER BY TIPO_CARTAO" + GetScriptOrderByFieldNewtork(payment);
                                                                var result = command.ExecuteScalar();

                                                                codcartao = ((string)(result == DBNull.Value ? null : result) ?? "").Trim();
                                                            }

                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            this.SaveLogTracking(string.Format(" SELECT TOP 1 CODIGO_ADMINISTRADORA 5 : {0}", ex.GetCompleteExceptionMessage()));
                                                        }
                                                    }

                                                    // Last lookup, for the long brand-name literal. It
                                                    // searches a fixed text in ADMINISTRADORA instead of
                                                    // the transaction id, still ordered by TIPO_CARTAO
                                                    // and the network terms.
                                                    if (string.IsNullOrWhiteSpace(codcartao) && ((payment.TransactionId ?? "").ToUpper().Trim() == "AMERICAN EXPRESS"))
                                                    {
                                                        using (var command = connection.CreateCommand())
                                                        {

                                                            try
                                                            {
                                                                command.CommandTimeout = 30;
                                                                AddPaymentParameters(command, payment);
                                                                command.CommandText = string.Format("SELECT TOP 1 CODIGO_ADMINISTRADORA FROM ADMINISTRADORAS_CARTAO WITH (NOLOCK) WHERE ADMINISTRADORA LIKE '%AMEX%' AND INATIVO = 0 ORDER BY TIPO_CARTAO" + GetScriptOrderByFieldNewtork(payment));

                                                                var result = command.ExecuteScalar();

                                                                codcartao = ((string)(result == DBNull.Value ? null : result) ?? "").Trim();
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                TrackingLog.SaveLog(ManagerUser, string.Format("Error CODIGO_ADMINISTRADORA 6 :{0}", ex.GetCompleteExceptionMessage()), false);
                                                            }
                                                        }
                                                    }

                                                    try
                                                    {
                                                        using (var command = connection.CreateCommand())
                                                        {
                                                            command.CommandTimeout = 30;
                                                            // Writes the code only into payment rows of this
                                                            // order and mapped TIPO_PGTO whose
                                                            // CODIGO_ADMINISTRADORA is NULL, so this statement
                                                            // never replaces a stored code. When no code was
                                                            // found, the value is DBNull, and the update writes
                                                            // NULL over NULL.
                                                            command.CommandText = @"IF EXISTS (SELECT TOP 1 1 FROM LOJA_PEDIDO_PGTO WITH (NOLOCK) WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = @Pedido AND TIPO_PGTO = @PaymentType AND CODIGO_ADMINISTRADORA IS NULL) UPDATE LOJA_PEDIDO_PGTO SET CODIGO_ADMINISTRADORA = @CodigoAdministradora WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = @Pedido AND TIPO_PGTO = @PaymentType AND CODIGO_ADMINISTRADORA IS NULL";
                                                            command.Parameters.Add(new SqlParameter("@CodigoFilial", storeCode));
                                                            command.Parameters.Add(new SqlParameter("@Pedido", request.Sequence));
                                                            command.Parameters.Add(new SqlParameter("@PaymentType", tipoPgto));
                                                            command.Parameters.Add(new SqlParameter("@CodigoAdministradora", SqlDbType.VarChar) { IsNullable = true, Value = !string.IsNullOrWhiteSpace(codcartao) ? codcartao : (object)DBNull.Value });
                                                            command.ExecuteNonQuery();
                                                        }
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        TrackingLog.SaveLog(ManagerUser, string.Format("Error CODIGO_ADMINISTRADORA 7 :{0}", e.GetCompleteExceptionMessage()), false);
                                                    }

                                                    try
                                                    {
                                                        if (!string.IsNullOrWhiteSpace(payment.TId))
                                                        {
                                                            using (var command = connection.CreateCommand())
                                                            {
                                                                command.CommandTimeout = 30;
                                                                // OBJECT_ID returns NULL, read here as DBNull, when
                                                                // the procedure does not exist. So the TId procedure
                                                                // runs only in databases that define it. The same
                                                                // command is then switched to StoredProcedure for
                                                                // the call.
                                                                command.CommandText = "SELECT OBJECT_ID('GalritecEcommercePaymentTId')";

                                                                if (command.ExecuteScalar() != DBNull.Value)
                                                                {
                                                                    command.CommandType = CommandType.StoredProcedure;
                                                                    command.CommandText = "GalritecEcommercePaymentTId";

                                                                    command.Parameters.Add(new SqlParameter("@StoreCode", storeCode));
                                                                    command.Parameters.Add(new SqlParameter("@RequestId", request.Sequence));
                                                                    command.Parameters.Add(new SqlParameter("@TId", payment.TId));

                                                                    command.ExecuteNonQuery();
                                                                }
                                                            }
                                                        }
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        TrackingLog.SaveLog(ManagerUser, string.Format("Error  OBJECT_ID 1 :{0}", e.GetCompleteExceptionMessage()), false);
                                                    }
                                                }
                                            }

                                            // Carrier and freight names, already taken from this
                                            // store group's first item, overwrite TRANSPORTADORA
                                            // and FORMA_ENVIO when they are not blank. Each update
                                            // logs its own failure and does not stop the next.
                                            if (!string.IsNullOrWhiteSpace(request.CarrierName))
                                            {
                                                try
                                                {
                                                    using (var command = connection.CreateCommand())
                                                    {
                                                        command.CommandTimeout = 30;
                                                        command.CommandText = string.Format("UPDATE LOJA_PEDIDO SET TRANSPORTADORA = @Transportadora WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence);
                                                        SetParameter(command, "@CodigoFilial", storeCode);
                                                        command.Parameters.Add(new SqlParameter("@Transportadora", request.CarrierName));
                                                        command.ExecuteNonQuery();
                                                    }
                                                }
                                                catch (Exception e)
                                                {
                                                    TrackingLog.SaveLog(ManagerUser, string.Format("Error  UPDATE LOJA_PEDIDO 1 :{0}", e.GetCompleteExceptionMessage()), false);
                                                }
                                            }

                                            if (!string.IsNullOrWhiteSpace(request.FreightName))
                                            {
                                                try
                                                {
                                                    using (var command = connection.CreateCommand())
                                                    {
                                                        command.CommandTimeout = 30;
                                                        command.CommandText = string.Format("UPDATE LOJA_PEDIDO SET FORMA_ENVIO = @FormaEnvio WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence);
                                                        SetParameter(command, "@CodigoFilial", storeCode);
                                                        command.Parameters.Add(new SqlParameter("@FormaEnvio", request.FreightName));
                                                        command.ExecuteNonQuery();
                                                    }
                                                }
                                                catch (Exception e)
                                                {
                                                    TrackingLog.SaveLog(ManagerUser, string.Format("Error  UPDATE LOJA_PEDIDO 2 :{0}", e.GetCompleteExceptionMessage()), false);
                                                }
                                            }

                                            // Existing non-invoiced orders also report Processed
                                            // or Canceled when CurrentState is 5, with the same
                                            // five attempts and alert e-mail.
                                            if (request.CurrentState == 5)
                                            {
                                                for (int i = 0; i < 5; i++)
                                                {
                                                    try
                                                    {
                                                        serviceClient.SetEcommerceStatus(storeCode, request.Sequence, request.Cancel ? EcommerceProcessingStatus.Canceled : EcommerceProcessingStatus.Processed);

                                                        break;
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        if (i == 4)
                                                            ElasticEmail.SendMessage(Settings.Get("Remoto usuário"), "Exceção na sincronização SetEcommerceStatus " + request.Sequence.ToString(), e.GetCompleteExceptionMessage(true), bool.Parse(Settings.Get("Utilizar proxy") ?? "false"));
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                TrackingLog.SaveLog(ManagerUser, "Inicio=>Customer", false);

                                                using (var command = connection.CreateCommand())
                                                {
                                                    // Despite the name, 'addresses' collects the
                                                    // CODIGO_CLIENTE of every customer row matched by
                                                    // document. The customer update further down is
                                                    // applied to each of them.
                                                    var addresses = new List<string>();
                                                    requestCustomerId = "";
                                                    requestContactId = "";
                                                    requestDeliveryAddressId = 0;

                                                    command.CommandTimeout = 60;
                                                    // Matches customers whose CPF_CGC, after trimming
                                                    // and removing '.', '-' and '/', equals the
                                                    // document. The first row wins: lowest STATUS, then
                                                    // rows whose code equals the stored CPF_CGC, then
                                                    // newest CADASTRAMENTO. Example: stored
                                                    // '123.456.789-09' matches document '12345678909'.
                                                    command.CommandText = "SELECT CODIGO_CLIENTE, CODIGO_CONTATO FROM CLIENTES_VAREJO WITH (NOLOCK) WHERE ISNULL(REPLACE(REPLACE(REPLACE(LTRIM(RTRIM(CPF_CGC)), '.', ''), '-', ''), '/', ''), '') = @Documento ORDER BY STATUS, CASE WHEN RTRIM(LTRIM(CODIGO_CLIENTE)) = RTRIM(LTRIM(CPF_CGC)) THEN 0 ELSE 1 END, CADASTRAMENTO DESC";
                                                    command.Parameters.Add(new SqlParameter("@Documento", request.CustomerDocument));

                                                    using (var reader = command.ExecuteReader())
                                                    {
                                                        while (reader.Read())
                                                        {
                                                            if (string.IsNullOrWhiteSpace(requestCustomerId))
                                                            {
                                                                requestCustomerId = reader.GetString(0);
                                                                // A NULL CODIGO_CONTATO leaves requestContactId
                                                                // null. The contact step below treats that like
                                                                // blank and creates a contact.
                                                                requestContactId = reader.IsDBNull(1) ? null : reader.GetString(1);
                                                            }

                                                            addresses.Add(reader.GetString(0));
                                                        }
                                                    }

                                                    // Second attempt: a customer whose CODIGO_CLIENTE
                                                    // equals the document. @Documento is still bound
                                                    // from the first query, because parameters are
                                                    // cleared only after this block. When such a
                                                    // customer is found with a different CPF_CGC, the
                                                    // stored document is overwritten with the order's
                                                    // document.
                                                    if (string.IsNullOrWhiteSpace(requestCustomerId))
                                                    {
                                                        var customerDocument = "";

                                                        command.CommandTimeout = 30;
                                                        command.CommandText = "SELECT TOP 1 CODIGO_CLIENTE, CODIGO_CONTATO, CPF_CGC FROM CLIENTES_VAREJO WITH (NOLOCK) WHERE CODIGO_CLIENTE = @Documento";

                                                        using (var reader = command.ExecuteReader())
                                                        {
                                                            while (reader.Read())
                                                            {
                                                                requestCustomerId = reader.GetString(0);
                                                                requestContactId = reader.IsDBNull(1) ? null : reader.GetString(1);
                                                                customerDocument = reader.IsDBNull(2) ? null : reader.GetString(2);

                                                                addresses.Add(reader.GetString(0));
                                                            }
                                                        }

                                                        if ((customerDocument ?? "") != request.CustomerDocument && !string.IsNullOrWhiteSpace(requestCustomerId))
                                                        {
                                                            command.CommandTimeout = 30;
                                                            command.CommandText = "UPDATE CLIENTES_VAREJO SET CPF_CGC = @Documento WHERE CODIGO_CLIENTE = @CodigoClienteAtual";
                                                            command.Parameters.Add(new SqlParameter("@CodigoClienteAtual", requestCustomerId));
                                                            command.ExecuteNonQuery();
                                                        }
                                                    }

                                                    // Parameters are cleared here so each later
                                                    // statement starts with only its own names; the
                                                    // INSERT and UPDATE blocks below clear again after
                                                    // running.
                                                    command.Parameters.Clear();

                                                    // With the upper-case flag, the request's name,
                                                    // address fields, city, state and e-mail are
                                                    // upper-cased in place. This also changes what later
                                                    // steps write, including NOME_ENTREGA on the order
                                                    // when there is no receiver name.
                                                    if (updateCustomerUpper)
                                                    {
                                                        request.CustomerName = (request.CustomerName ?? "").ToUpper();
                                                        request.Address = (request.Address ?? "").ToUpper();
                                                        request.Number = (request.Number ?? "").ToUpper();
                                                        request.AdditionalInfo = (request.AdditionalInfo ?? "").ToUpper();
                                                        request.Address2 = (request.Address2 ?? "").ToUpper();
                                                        request.City = (request.City ?? "").ToUpper();
                                                        request.State = (request.State ?? "").ToUpper();
                                                        request.CustomerEmail = (request.CustomerEmail ?? "").ToUpper();
                                                    }

                                                    // No customer found: a new CLIENTES_VAREJO row is
                                                    // created with the document as CODIGO_CLIENTE.
                                                    // FILIAL is taken from LOJAS_VAREJO for the store
                                                    // group and is empty when the store is not found.
                                                    if (string.IsNullOrWhiteSpace(requestCustomerId))
                                                    {
                                                        command.CommandTimeout = 30;
                                                        SetParameter(command, "@CodigoFilial", storeCode);
                                                        command.CommandText = "SELECT FILIAL FROM LOJAS_VAREJO WITH (NOLOCK) WHERE CODIGO_FILIAL = @CodigoFilial";

                                                        var franchise = ((string)command.ExecuteScalar() ?? "").Trim();

                                                        requestCustomerId = request.CustomerDocument;

                                                        command.CommandTimeout = 30;
                                                        command.CommandText = @"INSERT INTO CLIENTES_VAREJO 
                                                                                                   (CODIGO_CLIENTE, 
                                                                                                    CLIENTE_VAREJO, 
                                                                                                    PF_PJ, 
                                                                                                    CPF_CGC, 
                                                                                                    RG_IE, 
                                                                                                    FILIAL, 
                                                                                                    CEP, 
                                                                                                    ENDERECO, 
                                                                                                    NUMERO, 
                                                                                                    COMPLEMENTO, 
                                                                                                    BAIRRO, 
                                                                                                    CIDADE, 
                                                                                                    UF, 
                                                                                                    PAIS, 
                                                                                                    EMAIL, 
                                                                                                    CADASTRAMENTO, 
                                                                                                    DDD, 
                                                                                                    TELEFONE, 
                                                                                                    TIPO_VAREJO) 
                                                                                             VALUES (@CodigoCliente, 
                                                                                                     @ClienteVarejo, 
                                                                                                     @PfPj, 
                                                                                                     @CpfCgc, 
                                                                                                     @RgIe, 
                                                                                                     @Filial, 
                                                                                                     @Cep, 
                                                                                                     @Endereco, 
                                                                                                     @Numero, 
                                                                                                     @Complemento, 
                                                                                                     @Bairro, 
                                                                                                     @Cidade, 
                                                                                                     @Uf, 
                                                                                                     @Pais, 
                                                                                                     @Email, 
                                                                                                     @Cadastramento,    
                                                                                                     @Ddd, 
                                                                                                     @Telefone, 
                                                                                                     @TipoVarejo
                                                                                                     )";

                                                        command.Parameters.Add(new SqlParameter("@CodigoCliente", requestCustomerId));
                                                        command.Parameters.Add(new SqlParameter("@ClienteVarejo", request.CustomerName));
                                                        // PF_PJ is true when the document has exactly 11
                                                        // characters. A 14-character document gives false.
                                                        command.Parameters.Add(new SqlParameter("@PfPj", request.CustomerDocument.Length == 11));
                                                        command.Parameters.Add(new SqlParameter("@CpfCgc", request.CustomerDocument));
                                                        command.Parameters.Add(new SqlParameter("@RgIe", ""));
                                                        command.Parameters.Add(new SqlParameter("@Filial", franchise));
                                                        // CEP is stored without '-' and trimmed, so
                                                        // '01234-567' becomes '01234567'. The same
                                                        // normalization is used for contacts and addresses
                                                        // below, which keeps the address match on CEP
                                                        // consistent.
                                                        command.Parameters.Add(new SqlParameter("@Cep", (request.ZipCode ?? "").Replace("-", "").Trim()));
                                                        command.Parameters.Add(new SqlParameter("@Endereco", request.Address ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Numero", request.Number ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Complemento", request.AdditionalInfo ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Bairro", request.Address2 ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Cidade", request.City ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Uf", request.State ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Pais", "BRASIL"));
                                                        command.Parameters.Add(new SqlParameter("@Email", request.CustomerEmail));
                                                        command.Parameters.Add(new SqlParameter("@Cadastramento", DateTime.Today));
                                                        command.Parameters.Add(new SqlParameter("@Ddd", customerDd1));
                                                        command.Parameters.Add(new SqlParameter("@Telefone", customerTelephone1));
                                                        // TIPO_VAREJO is NULL when the request suggests no
                                                        // type.
                                                        command.Parameters.Add(new SqlParameter("@TipoVarejo", SqlDbType.VarChar) { IsNullable = true, Value = !string.IsNullOrWhiteSpace(request.SuggestedCustomerType) ? request.SuggestedCustomerType : (object)DBNull.Value });

                                                        command.ExecuteNonQuery();
                                                        command.Parameters.Clear();
                                                    }

                                                    // Overwrites address and contact fields on each
                                                    // customer row collected during lookup, by changing
                                                    // @CodigoCliente and re-executing. A newly inserted
                                                    // customer was not added to that list, so this loop
                                                    // does nothing for it. RG_IE is set to '' where it
                                                    // was NULL.
                                                    if (updateCustomer)
                                                    {
                                                        command.CommandTimeout = 30;
                                                        command.CommandText = @"UPDATE CLIENTES_VAREJO 
                                                                           SET CEP = @Cep, 
                                                                               ENDERECO = @Endereco, 
                                                                               NUMERO = @Numero, 
                                                                               COMPLEMENTO = @Complemento, 
                                                                               BAIRRO = @Bairro, 
                                                                               CIDADE = @Cidade, 
                                                                               UF = @Uf, 
                                                                               PAIS = @Pais, 
                                                                               EMAIL = @Email, 
                                                                               DDD = @Ddd, 
                                                                               TELEFONE = @Telefone, 
                                                                               RG_IE = ISNULL(RG_IE, '') 
                                                                         WHERE CODIGO_CLIENTE = @CodigoCliente";

                                                        command.Parameters.Add(new SqlParameter("@Cep", (request.ZipCode ?? "").Replace("-", "").Trim()));
                                                        command.Parameters.Add(new SqlParameter("@Endereco", request.Address ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Numero", request.Number ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Complemento", request.AdditionalInfo ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Bairro", request.Address2 ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Cidade", request.City ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Uf", request.State ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Pais", "BRASIL"));
                                                        command.Parameters.Add(new SqlParameter("@Email", request.CustomerEmail));
                                                        command.Parameters.Add(new SqlParameter("@Ddd", customerDd1));
                                                        command.Parameters.Add(new SqlParameter("@Telefone", customerTelephone1));
                                                        command.Parameters.Add(new SqlParameter("@CodigoCliente", requestCustomerId));
                                                        command.Parameters.Add(new SqlParameter("@Documento", request.CustomerDocument));

                                                        foreach (var address in addresses)
                                                        {
                                                            command.Parameters["@CodigoCliente"].Value = address;
                                                            command.ExecuteNonQuery();
                                                        }

                                                        command.Parameters.Clear();
                                                    }

                                                    // No contact yet: allocate CODIGO_CONTATO from
                                                    // SEQUENCIAIS. The batch reads SEQUENCIA and TAMANHO
                                                    // under UPDLOCK, increments while the value is taken
                                                    // in CONTATO, left-pads with zeros to TAMANHO,
                                                    // stores the value back and returns it. Example:
                                                    // SEQUENCIA '000123', TAMANHO 6 and '000123' already
                                                    // used gives '000124'. Without a SEQUENCIAIS row,
                                                    // the start value comes from MAX(ID_ENDERECO) of
                                                    // CONTATO_ENDERECO, and @Size stays NULL.
                                                    if (string.IsNullOrWhiteSpace(requestContactId))
                                                    {
                                                        command.CommandTimeout = 30;
                                                        command.CommandText = @"
                                                    DECLARE @Sequence varchar(20), @Size int 
                                                        IF EXISTS (SELECT TOP 1 1 FROM SEQUENCIAIS WHERE TABELA_COLUNA = 'CONTATO.CODIGO_CONTATO') 
                                                            SELECT @Sequence = RTRIM(LTRIM(SEQUENCIA)), @Size = TAMANHO FROM SEQUENCIAIS (UPDLOCK) WHERE UPPER(LTRIM(RTRIM(TABELA_COLUNA))) = 'CONTATO.CODIGO_CONTATO' 
                                                        ELSE 
                                                            SELECT @Sequence = MAX(ID_ENDERECO) FROM CONTATO_ENDERECO 
                                                        WHILE EXISTS (SELECT 1 FROM CONTATO (NOLOCK) WHERE CODIGO_CONTATO = @Sequence) 
                                                            SELECT @Sequence = RIGHT(REPLICATE('0', @Size) + CONVERT(VARCHAR, CONVERT(INT, @Sequence) + 1), @Size) 
                                                        UPDATE SEQUENCIAIS SET SEQUENCIA = @Sequence WHERE TABELA_COLUNA = 'CONTATO.CODIGO_CONTATO' 
                                                        
                                                        SELECT @Sequence";

                                                        // ExecuteScalar returns the new code as text; null
                                                        // becomes an empty string.
                                                        requestContactId = (string)command.ExecuteScalar() ?? "";

                                                        command.CommandTimeout = 30;
                                                        // Inserts the contact and, in the same batch, links
                                                        // it to the customer through
                                                        // CLIENTES_VAREJO.CODIGO_CONTATO. The next order for
                                                        // this customer then finds the contact and skips
                                                        // this step.
                                                        command.CommandText = @"
                                                                        INSERT INTO CONTATO (CODIGO_CONTATO, 
                                                                                             CONTATO, 
                                                                                             EMAIL, 
                                                                                             TIPO_CONTATO, 
                                                                                             PF_PJ, 
                                                                                             CPF_CGC, 
                                                                                             INDICA_CLIENTE_VAREJO, 
                                                                                             CADASTRAMENTO, 
                                                                                             RAZAO_SOCIAL_NOME_COMPLETO, 
                                                                                             DDI, 
                                                                                             DDD1, 
                                                                                             TELEFONE1
                                                                                             ) 
                                                                                      VALUES (@CodigoContato, 
                                                                                              @Contato, 
                                                                                              @Email, 
                                                                                              @TipoContato, 
                                                                                              @PfPj, 
                                                                                              @CpfCgc, 
                                                                                              @IndicaClienteVarejo, 
                                                                                              @Cadastramento, 
                                                                                              @RazaoSocialNomeCompleto, 
                                                                                              @Ddi, 
                                                                                              @Ddd1, 
                                                                                              @Telefone1
                                                                                              ) 
                                                                            UPDATE CLIENTES_VAREJO SET CODIGO_CONTATO = @CodigoContato WHERE CODIGO_CLIENTE = @CodigoCliente";

                                                        command.Parameters.Add(new SqlParameter("@CodigoContato", requestContactId));
                                                        command.Parameters.Add(new SqlParameter("@Contato", request.CustomerName));
                                                        command.Parameters.Add(new SqlParameter("@Email", request.CustomerEmail ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@TipoContato", 1));
                                                        command.Parameters.Add(new SqlParameter("@PfPj", request.CustomerDocument.Length == 11));
                                                        command.Parameters.Add(new SqlParameter("@CpfCgc", request.CustomerDocument));
                                                        command.Parameters.Add(new SqlParameter("@IndicaClienteVarejo", true));
                                                        command.Parameters.Add(new SqlParameter("@Cadastramento", DateTime.Today));
                                                        command.Parameters.Add(new SqlParameter("@RazaoSocialNomeCompleto", request.CustomerName));
                                                        command.Parameters.Add(new SqlParameter("@CodigoCliente", requestCustomerId));
                                                        command.Parameters.Add(new SqlParameter("@Ddi", customerDdi));
                                                        command.Parameters.Add(new SqlParameter("@Ddd1", customerDd1));
                                                        command.Parameters.Add(new SqlParameter("@Telefone1", customerTelephone1));

                                                        command.ExecuteNonQuery();
                                                        command.Parameters.Clear();
                                                    }

                                                    // With updateCustomer, the contact's CEP, address,
                                                    // district and city follow the order.
                                                    if (updateCustomer)
                                                    {
                                                        command.CommandTimeout = 30;
                                                        command.CommandText = "UPDATE CONTATO SET CEP = @Cep, ENDERECO = @Endereco, BAIRRO = @Bairro, CIDADE = @Cidade WHERE CODIGO_CONTATO = @CodigoContato";
                                                        command.Parameters.Add(new SqlParameter("@Cep", (request.ZipCode ?? "").Replace("-", "").Trim()));
                                                        command.Parameters.Add(new SqlParameter("@Endereco", request.Address ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Bairro", request.Address2 ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Cidade", request.City ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@CodigoContato", requestContactId));

                                                        command.ExecuteNonQuery();
                                                        command.Parameters.Clear();
                                                    }

                                                    command.CommandTimeout = 30;
                                                    // Reuses an address of the contact with the same
                                                    // dash-free CEP and NUMERO. No match gives 0, which
                                                    // creates a new address below.
                                                    command.CommandText = @"SELECT ID_ENDERECO FROM CONTATO_ENDERECO WITH (NOLOCK) WHERE CODIGO_CONTATO = @CodigoContato AND CEP = @Cep AND NUMERO = @Numero";
                                                    command.Parameters.Add(new SqlParameter("@CodigoContato", requestContactId));
                                                    command.Parameters.Add(new SqlParameter("@Cep", (request.ZipCode ?? "").Replace("-", "").Trim()));
                                                    command.Parameters.Add(new SqlParameter("@Numero", request.Number ?? ""));

                                                    var addressSequence = (int?)command.ExecuteScalar();
                                                    requestDeliveryAddressId = addressSequence.HasValue ? addressSequence.Value : 0;

                                                    command.Parameters.Clear();

                                                    // New address: ID_ENDERECO is allocated from
                                                    // SEQUENCIAIS with the same increment-and-pad scheme
                                                    // as the contact code and parsed to int (null
                                                    // becomes 0). A principal address of type 1 is then
                                                    // inserted with the order's fields.
                                                    if (requestDeliveryAddressId == 0)
                                                    {
                                                        command.CommandTimeout = 30;
                                                        command.CommandText = @"
                                                    DECLARE @Sequence varchar(20), @Size int 
                                                    IF EXISTS (SELECT TOP 1 1 FROM SEQUENCIAIS WHERE TABELA_COLUNA = 'CONTATO_ENDERECO.ID_ENDERECO') 
                                                      SELECT @Sequence = RTRIM(LTRIM(SEQUENCIA)), @Size = TAMANHO FROM SEQUENCIAIS (UPDLOCK) WHERE UPPER(LTRIM(RTRIM(TABELA_COLUNA))) = 'CONTATO_ENDERECO.ID_ENDERECO' 
                                                    ELSE 
                                                      SELECT @Sequence = MAX(ID_ENDERECO) FROM CONTATO_ENDERECO 
                                                    WHILE EXISTS (SELECT 1 FROM CONTATO_ENDERECO (NOLOCK) WHERE ID_ENDERECO = @Sequence) 
                                                      SELECT @Sequence = RIGHT(REPLICATE('0', @Size) + CONVERT(VARCHAR, CONVERT(INT, @Sequence) + 1), @Size) 

                                                    UPDATE SEQUENCIAIS SET SEQUENCIA = @Sequence WHERE TABELA_COLUNA = 'CONTATO_ENDERECO.ID_ENDERECO' 
                                                    SELECT @Sequence";
                                                        requestDeliveryAddressId = int.Parse((string)command.ExecuteScalar() ?? "0");

                                                        command.CommandTimeout = 30;
                                                        command.CommandText = @"INSERT INTO CONTATO_ENDERECO 
                                                                                                    (ID_ENDERECO, 
                                                                                                     CODIGO_CONTATO, 
                                                                                                     TIPO_ENDERECO, 
                                                                                                     PRINCIPAL, 
                                                                                                     DESC_ENDERECO, 
                                                                                                     CEP, 
                                                                                                     LOGRADOURO, 
                                                                                                     NUMERO, 
                                                                                                     COMPLEMENTO, 
                                                                                                     BAIRRO, 
                                                                                                     CIDADE, 
                                                                                                     UF, 
                                                                                                     PAIS
                                                                                                     ) 
                                                                                              VALUES (@IdEndereco, 
                                                                                                      @CodigoContato, 
                                                                                                      @TipoEndereco, 
                                                                                                      @Principal, 
                                                                                                      @DescEndereco, 
                                                                                                      @Cep, 
                                                                                                      @Logradouro, 
                                                                                                      @Numero, 
                                                                                                      @Complemento, 
                                                                                                      @Bairro, 
                                                                                                      @Cidade, 
                                                                                                      @Uf, 
                                                                                                      @Pais
                                                                                                      )";

                                                        command.Parameters.Add(new SqlParameter("@IdEndereco", requestDeliveryAddressId));
                                                        command.Parameters.Add(new SqlParameter("@CodigoContato", requestContactId));
                                                        command.Parameters.Add(new SqlParameter("@TipoEndereco", 1));
                                                        command.Parameters.Add(new SqlParameter("@Principal", true));
                                                        command.Parameters.Add(new SqlParameter("@DescEndereco", request.AddressName ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Cep", (request.ZipCode ?? "").Replace("-", "").Trim()));
                                                        command.Parameters.Add(new SqlParameter("@Logradouro", request.Address ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Numero", request.Number ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Complemento", request.AdditionalInfo ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Bairro", request.Address2 ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Cidade", request.City ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Uf", request.State ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Pais", "BRASIL"));
                                                        try
                                                        {
                                                            command.ExecuteNonQuery();
                                                        }
                                                        catch (Exception e)
                                                        {
                                                            TrackingLog.SaveLog(ManagerUser, string.Format("Error Insert CONTATO_ENDERECO command.ExecuteNonQuery :{0}", e.GetCompleteExceptionMessage()), false);

                                                            // When the error text contains the
                                                            // XFK12254_CONTATO_ENDERECO constraint name, the
                                                            // insert is repeated with UF forced to 'SP'. Any
                                                            // other error is rethrown and ends the customer step
                                                            // through its catch.
                                                            if (e.GetCompleteExceptionMessage().Contains("XFK12254_CONTATO_ENDERECO"))
                                                            {
                                                                command.Parameters["@Uf"].Value = "SP";
                                                                command.ExecuteNonQuery();
                                                            }
                                                            else
                                                                throw e;
                                                        }

                                                        command.Parameters.Clear();
                                                    }

                                                    // With updateCustomer, the chosen address row is
                                                    // overwritten and DATA_PARA_TRANSFERENCIA is set to
                                                    // now. This includes a row just reused by the lookup
                                                    // above.
                                                    if (updateCustomer)
                                                    {
                                                        command.CommandTimeout = 30;
                                                        command.CommandText = @"UPDATE CONTATO_ENDERECO 
                                                                           SET CEP = @Cep, 
                                                                               LOGRADOURO = @Logradouro, 
                                                                               NUMERO = @Numero,
                                                                               COMPLEMENTO = @Complemento, 
                                                                               BAIRRO = @Bairro, 
                                                                               CIDADE = @Cidade, 
                                                                               UF = @Uf, 
                                                                               PAIS = @Pais, 
                                                                               DATA_PARA_TRANSFERENCIA = GETDATE() 
                                                                         WHERE ID_ENDERECO = @IdEndereco 
                                                                           AND CODIGO_CONTATO = @CodigoContato";

                                                        command.Parameters.Add(new SqlParameter("@Cep", (request.ZipCode ?? "").Replace("-", "").Trim()));
                                                        command.Parameters.Add(new SqlParameter("@Logradouro", request.Address ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Numero", request.Number ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Complemento", request.AdditionalInfo ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Bairro", request.Address2 ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Cidade", request.City ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Uf", request.State ?? ""));
                                                        command.Parameters.Add(new SqlParameter("@Pais", "BRASIL"));
                                                        command.Parameters.Add(new SqlParameter("@IdEndereco", requestDeliveryAddressId));
                                                        command.Parameters.Add(new SqlParameter("@CodigoContato", requestContactId));
                                                        command.ExecuteNonQuery();
                                                        command.Parameters.Clear();
                                                    }
                                                }

                                                TrackingLog.SaveLog(ManagerUser, "Fim=>Customer", false);
                                            }
                                            catch (Exception e)
                                            {
                                                TrackingLog.SaveLog(ManagerUser, string.Format("Error na tabela UPDATE CONTATO_ENDERECO  :{0}", e.GetCompleteExceptionMessage()), false);
                                            }

                                            // Order insert. Every statement below is bound to this
                                            // transaction, so a duplicate order, a missing barcode
                                            // or an exception leaves nothing behind. The handled
                                            // cases call Rollback explicitly; other failures rely
                                            // on disposal of the uncommitted transaction, which
                                            // rolls it back.
                                            try
                                            {
                                                // The existence check is repeated inside the
                                                // transaction, so an order inserted since the first
                                                // check is caught here.
                                                using (var transaction = connection.BeginTransaction(IsolationLevel.ReadUncommitted))
                                                {
                                                    using (var command = connection.CreateCommand())
                                                    {
                                                        command.Transaction = transaction;
                                                        command.CommandTimeout = 30;
                                                        SetParameter(command, "@CodigoFilial", storeCode);
                                                        command.CommandText = string.Format("SELECT TOP 1 PEDIDO FROM LOJA_PEDIDO WITH (NOLOCK) WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence);

                                                        var result = command.ExecuteScalar();

                                                        requestExists = result != DBNull.Value && result != null;
                                                    }

                                                    if (requestExists)
                                                    {
                                                        this.SaveLogTracking(string.Format(" LOJA_PEDIDO  => registro encontrado na base de dados : pedido {0}  storeCode{1}   ROLLBACKFEITO", request.Sequence, storeCode));
                                                        transaction.Rollback();
                                                        // The continue leaves the using blocks, disposing
                                                        // the rolled-back transaction, and moves to the next
                                                        // store group.
                                                        continue;
                                                    }

                                                    // QTDE_TOTAL sums the item quantities of this group.
                                                    // VALOR_TOTAL is the sum of payment values, or
                                                    // PaymentValue when there are no payments.
                                                    var quantity = requestItems.Sum(it => it.Quantity);
                                                    var paymentValue = request.Payments != null && request.Payments.Count > 0 ? request.Payments.Sum(it => it.Value) : request.PaymentValue;
                                                    var discountValue = request.DiscountValue;
                                                    var shippingValue = request.ShippingValue;

                                                    // For a request split across stores, discount,
                                                    // shipping and total are prorated by this group's
                                                    // share of item value. Example: items total 200,
                                                    // this group 50, ratio 0.25; discount 20 becomes
                                                    // 5.00, shipping 12 becomes 3.00, and VALOR_TOTAL is
                                                    // 50 - 5 + 3 = 48.00. Each group is rounded on its
                                                    // own, so group figures can differ from the original
                                                    // by a cent. A package value of 0 keeps the unsplit
                                                    // figures.
                                                    if (storeCodes.Count > 1)
                                                    {
                                                        var requestItemsValue = requestItems.Sum(it => it.Quantity * it.Price);
                                                        var requestPackageValue = request.Items.Sum(it => it.Quantity * it.Price);

                                                        if (requestPackageValue != 0)
                                                        {
                                                            discountValue = Math.Round(discountValue * (requestItemsValue / requestPackageValue), 2);
                                                            shippingValue = Math.Round(shippingValue * (requestItemsValue / requestPackageValue), 2);
                                                            paymentValue = requestItemsValue - discountValue + shippingValue;
                                                        }
                                                    }

                                                    this.SaveLogTracking(string.Format("Inicio=> do insert LOJA_PEDIDO: {0} : ", request.Sequence));

                                                    using (var command = connection.CreateCommand())
                                                    {
                                                        command.Transaction = transaction;
                                                        command.CommandTimeout = 30;
                                                        // CODIGO_FILIAL_RETIRADA reuses @CodigoFilial, so
                                                        // the pickup store and the origin store are both the
                                                        // group's store.
                                                        command.CommandText = @"INSERT INTO LOJA_PEDIDO 
                                                                                            (CODIGO_FILIAL_ORIGEM, 
                                                                                             PEDIDO, 
                                                                                             CODIGO_FILIAL_RETIRADA, 
                                                                                             TIPO_PEDIDO, 
                                                                                             CODIGO_CLIENTE, 
                                                                                             VENDEDOR, 
                                                                                             CODIGO_TAB_PRECO, 
                                                                                             OPERACAO_VENDA, 
                                                                                             COD_FORMA_PGTO, 
                                                                                             QTDE_TOTAL, 
                                                                                             VALOR_TOTAL, 
                                                                                             DESCONTO, 
                                                                                             CANCELADO, 
                                                                                             DATA, 
                                                                                             ENTREGUE, 
                                                                                             DIGITACAO_ENCERRADA, 
                                                                                             DESCONTO_PGTO, 
                                                                                             FRETE, 
                                                                                             NOME_ENTREGA, 
                                                                                             FORMA_ENVIO, 
                                                                                             TRANSPORTADORA, 
                                                                                             STATUS_B2C, 
                                                                                             ID_ENDERECO_ENTREGA, 
                                                                                             CODIGO_DESCONTO, 
                                                                                             CODIGO_FILIAL_VENDA, 
                                                                                             TICKET_VENDA, 
                                                                                             OBS
                                                                                            ) 
                                                                                       VALUES 
                                                                                            (@CodigoFilial, 
                                                                                            @Pedido, 
                                                                                            @CodigoFilial, 
                                                                                            @TipoPedido, 
                                                                                            @CodigoCliente, 
                                                                                            @Vendedor, 
                                                                                            @CodigoTabPreco, 
                                                                                            @OperacaoVenda, 
                                                                                            @CodFormaPgto, 
                                                                                            @QtdeTotal, 
                                                                                            @ValorTotal, 
                                                                                            @Desconto, 
                                                                                            @Cancelado, 
                                                                                            @Data, 
                                                                                            @Entregue, 
                                                                                            @DigitacaoEncerrada, 
                                                                                            @DescontoPgto, 
                                                                                            @Frete, 
                                                                                            @NomeEntrega, 
                                                                                            @FormaEnvio, 
                                                                                            @Transportadora, 
                                                                                            @StatusB2C, 
                                                                                            @IdEnderecoEntrega, 
                                                                                            @CodigoDesconto, 
                                                                                            @CodigoFilialVenda, 
                                                                                            @TicketVenda, 
                                                                                            @Obs)";
                                                        this.SaveLogTracking(@"Antes de executar os parametros");
                                                        command.Parameters.Clear();
                                                        command.Parameters.Add(new SqlParameter("@CodigoFilial", storeCode));
                                                        command.Parameters.Add(new SqlParameter("@Pedido", request.Sequence));
                                                        // TIPO_PEDIDO comes from SuggestedRequestType when
                                                        // present, or from the PARAMETROS default. Because
                                                        // SuggestedRequestType goes through int.Parse, it
                                                        // must be numeric.
                                                        command.Parameters.Add(new SqlParameter("@TipoPedido", string.IsNullOrWhiteSpace(request.SuggestedRequestType) ? defaultPaymentType : int.Parse(request.SuggestedRequestType)));
                                                        command.Parameters.Add(new SqlParameter("@CodigoCliente", requestCustomerId));
                                                        // Salesman, price table and sale operation each
                                                        // prefer the request's suggestion and fall back to
                                                        // the PARAMETROS default when blank.
                                                        command.Parameters.Add(new SqlParameter("@Vendedor", string.IsNullOrWhiteSpace(request.SuggestedSalesmanCode) ? defaultSalesman : request.SuggestedSalesmanCode));
                                                        command.Parameters.Add(new SqlParameter("@CodigoTabPreco", string.IsNullOrWhiteSpace(request.SuggestedPriceTable) ? defaultPriceTable : request.SuggestedPriceTable));
                                                        command.Parameters.Add(new SqlParameter("@OperacaoVenda", string.IsNullOrWhiteSpace(request.SuggestedSaleCategory) ? defaultOrderType : request.SuggestedSaleCategory));
                                                        // Payment condition: marketplace orders use
                                                        // SuggestedMarketplacePaymentCondition, other orders
                                                        // use SuggestedPaymentCondition. Each falls back to
                                                        // the EC_COND_PGTO_PADRAO default when blank.
                                                        command.Parameters.Add(new SqlParameter("@CodFormaPgto", !request.FromMarketplace ? (string.IsNullOrWhiteSpace(request.SuggestedPaymentCondition) ? defaultPaymentCondition : request.SuggestedPaymentCondition) : (string.IsNullOrWhiteSpace(request.SuggestedMarketplacePaymentCondition) ? defaultPaymentCondition : request.SuggestedMarketplacePaymentCondition)));
                                                        command.Parameters.Add(new SqlParameter("@QtdeTotal", quantity));
                                                        command.Parameters.Add(new SqlParameter("@ValorTotal", paymentValue));
                                                        command.Parameters.Add(new SqlParameter("@Desconto", discountValue));
                                                        // CANCELADO follows the same rule as the
                                                        // existing-order path: the Cancel flag, or status
                                                        // 'canceled' in any letter case.
                                                        command.Parameters.Add(new SqlParameter("@Cancelado", request.Cancel || (!string.IsNullOrWhiteSpace(request.EcommerceStatus) && request.EcommerceStatus.Equals("canceled", StringComparison.InvariantCultureIgnoreCase))));
                                                        command.Parameters.Add(new SqlParameter("@Data", request.DateTime));
                                                        // ENTREGUE is true only for an exact 'invoiced'
                                                        // status.
                                                        command.Parameters.Add(new SqlParameter("@Entregue", !string.IsNullOrWhiteSpace(request.EcommerceStatus) && request.EcommerceStatus.Equals("invoiced")));
                                                        // DIGITACAO_ENCERRADA is true when the request is
                                                        // canceled, has no status, or has status canceled,
                                                        // ready-for-handling, handling or invoiced. Any
                                                        // other status inserts an open order. The
                                                        // IsNullOrWhiteSpace test comes before the Equals
                                                        // calls, so a null status never reaches them.
                                                        command.Parameters.Add(new SqlParameter("@DigitacaoEncerrada", request.Cancel || string.IsNullOrWhiteSpace(request.EcommerceStatus) || request.EcommerceStatus.Equals("canceled", StringComparison.InvariantCultureIgnoreCase) || request.EcommerceStatus.Equals("ready-for-handling") || request.EcommerceStatus.Equals("handling") || request.EcommerceStatus.Equals("invoiced")));
                                                        command.Parameters.Add(new SqlParameter("@DescontoPgto", SqlDbType.Decimal) { Value = 0 });
                                                        command.Parameters.Add(new SqlParameter("@Frete", shippingValue));
                                                        // NOME_ENTREGA falls back to the customer name,
                                                        // which may already be upper-cased by the flag
                                                        // above.
                                                        command.Parameters.Add(new SqlParameter("@NomeEntrega", string.IsNullOrWhiteSpace(request.ReceiverName)
                                                            ? request.CustomerName
                                                            : request.ReceiverName));
                                                        // A null freight or carrier name is stored as NULL;
                                                        // an empty string stays empty.
                                                        command.Parameters.Add(new SqlParameter("@FormaEnvio", SqlDbType.VarChar) { IsNullable = true, Value = request.FreightName ?? (object)DBNull.Value });
                                                        command.Parameters.Add(new SqlParameter("@Transportadora", SqlDbType.VarChar) { IsNullable = true, Value = request.CarrierName ?? (object)DBNull.Value });
                                                        // STATUS_B2C takes SuggestedRequestStatus cast to
                                                        // byte.
                                                        command.Parameters.Add(new SqlParameter("@StatusB2C", (byte)request.SuggestedRequestStatus));
                                                        command.Parameters.Add(new SqlParameter("@IdEnderecoEntrega", requestDeliveryAddressId));
                                                        command.Parameters.Add(new SqlParameter("@CodigoDesconto", (request.DiscountCoupon ?? "").Trim()));
                                                        // Imported orders insert NULL sale store and ticket.
                                                        // The invoiced branch of the existing-order path
                                                        // fills them later from LOJA_PEDIDO_VENDA.
                                                        command.Parameters.Add(new SqlParameter("@CodigoFilialVenda", SqlDbType.VarChar) { IsNullable = true, Value = !request.Imported ? request.SaleStoreCode : (object)DBNull.Value });
                                                        command.Parameters.Add(new SqlParameter("@TicketVenda", SqlDbType.VarChar) { IsNullable = true, Value = !request.Imported ? request.SaleNumber : (object)DBNull.Value });
                                                        command.Parameters.Add(new SqlParameter("@Obs", (request.Remarks ?? "").Trim()));
                                                        this.SaveLogTracking(@"Fim de executar os parametros");

                                                        try
                                                        {
                                                            command.ExecuteNonQuery();

                                                            this.SaveLogTracking(@"Pedido inserido com sucesso");

                                                        }
                                                        catch (SqlException ex)
                                                        {
                                                            this.SaveLogTracking(String.Format("Erro insert pedido 011 : Pedido: {0} CODIGO_TAB_PRECO {1} : {2}", request.Sequence, (string.IsNullOrWhiteSpace(request.SuggestedPriceTable) ? defaultPriceTable : request.SuggestedPriceTable), ex.GetCompleteExceptionMessage()));

                                                            // SQL error 2627 is SQL Server's primary-key or
                                                            // unique-constraint violation, meaning the order
                                                            // already exists. The transaction is rolled back and
                                                            // the group skipped. Any other SQL error is logged
                                                            // and rethrown to the catch around this transaction,
                                                            // which also skips the group.
                                                            if (ex.Number == 2627)
                                                            {
                                                                transaction.Rollback();
                                                                continue;
                                                            }
                                                            else
                                                            {
                                                                TrackingLog.SaveLog(ManagerUser, string.Format("do insert LOJA_PEDIDO :{0}", ex.GetCompleteExceptionMessage()), false);
                                                                throw;
                                                            }
                                                        }
                                                        this.SaveLogTracking(string.Format("Fim=> do insert LOJA_PEDIDO: {0} : ", request.Sequence));
                                                    }

                                                    using (var command = connection.CreateCommand())
                                                    {
                                                        command.Transaction = transaction;
                                                        command.CommandTimeout = 30;
                                                        // Optional column: MARCA is written only when
                                                        // syscolumns lists it on LOJA_PEDIDO. ExecuteScalar
                                                        // returns null when there is no such row, and the
                                                        // update is skipped.
                                                        command.CommandText = @"SELECT TOP 1 1 FROM syscolumns WITH (NOLOCK) WHERE name = 'MARCA' AND id = OBJECT_ID('LOJA_PEDIDO')";

                                                        if (command.ExecuteScalar() != null)
                                                        {
                                                            command.CommandText = @"UPDATE LOJA_PEDIDO SET MARCA = @Marca WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = @Pedido";

                                                            command.Parameters.Add(new SqlParameter("@CodigoFilial", storeCode));
                                                            command.Parameters.Add(new SqlParameter("@Pedido", request.Sequence));
                                                            command.Parameters.Add(new SqlParameter("@Marca", request.BrandCode));

                                                            command.ExecuteNonQuery();
                                                        }
                                                    }

                                                    using (var command = connection.CreateCommand())
                                                    {
                                                        command.Transaction = transaction;
                                                        command.CommandTimeout = 30;
                                                        // Same column check for the optional column that
                                                        // receives EcommerceOrderId.
                                                        command.CommandText = @"SELECT TOP 1 1 FROM syscolumns WITH (NOLOCK) WHERE name = 'PEDIDO_VTEX' AND id = OBJECT_ID('LOJA_PEDIDO')";

                                                        if (command.ExecuteScalar() != null)
                                                        {
                                                            command.CommandText = @"UPDATE LOJA_PEDIDO SET PEDIDO_VTEX = @PedidoVtex WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = @Pedido";

                                                            command.Parameters.Add(new SqlParameter("@CodigoFilial", storeCode));
                                                            command.Parameters.Add(new SqlParameter("@Pedido", request.Sequence));
                                                            command.Parameters.Add(new SqlParameter("@PedidoVtex", request.EcommerceOrderId));

                                                            command.ExecuteNonQuery();
                                                        }
                                                    }


                                                    using (var command = connection.CreateCommand())
                                                    {
                                                        command.Transaction = transaction;
                                                        command.CommandTimeout = 30;
                                                        // Adds salesman slot 1 with the suggested or default
                                                        // salesman, unless that exact row exists. The
                                                        // StatusUpdate phase later deletes slots below 1000
                                                        // once per-item salesmen are recorded.
                                                        command.CommandText = @"IF NOT EXISTS (SELECT 1 FROM LOJA_PEDIDO_VENDEDOR WITH (NOLOCK) WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = @Pedido AND ID_VENDEDOR = @IdVendedor AND VENDEDOR = @Vendedor) 
                                                                            INSERT INTO LOJA_PEDIDO_VENDEDOR (CODIGO_FILIAL_ORIGEM, 
                                                                                                              PEDIDO, 
                                                                                                              ID_VENDEDOR, 
                                                                                                              VENDEDOR, 
                                                                                                              TIPO_VENDEDOR
                                                                                                              )
                                                                                                        VALUES 
                                                                                                              (@CodigoFilial, 
                                                                                                               @Pedido, 
                                                                                                               @IdVendedor, 
                                                                                                               @Vendedor, 
                                                                                                               @TipoVendedor
                                                                                                               )";
                                                        command.Parameters.Add(new SqlParameter("@CodigoFilial", storeCode));
                                                        command.Parameters.Add(new SqlParameter("@Pedido", request.Sequence));
                                                        command.Parameters.Add(new SqlParameter("@IdVendedor", 1));
                                                        command.Parameters.Add(new SqlParameter("@Vendedor", string.IsNullOrWhiteSpace(request.SuggestedSalesmanCode) ? defaultSalesman : request.SuggestedSalesmanCode));
                                                        command.Parameters.Add(new SqlParameter("@TipoVendedor", 1));
                                                        command.ExecuteNonQuery();
                                                    }

                                                    // Payment rows. A null Payments list inserts none.
                                                    // The payment-type mapping below is the same table
                                                    // as in the existing-order path.
                                                    foreach (var payment in request.Payments ?? Enumerable.Empty<SubmitEcommercePayment>())
                                                    {
                                                        string codcartao = null;
                                                        var tipoPgto = "";

                                                        switch (payment.PaymentType)
                                                        {
                                                            case 6:
                                                                tipoPgto = !request.Imported ? @"\" : "J";
                                                                break;
                                                            case 10:
                                                                tipoPgto = "E";
                                                                break;
                                                            case 16:
                                                                tipoPgto = string.IsNullOrWhiteSpace(request.SuggestedGiftPaymentType) ? "V" : request.SuggestedGiftPaymentType;
                                                                break;
                                                            case 39:
                                                                tipoPgto = "E";
                                                                break;
                                                            default:
                                                                tipoPgto = "A";
                                                                break;
                                                        };

                                                        if (!string.IsNullOrWhiteSpace(payment.TransactionId))
                                                        {
                                                            codcartao = !string.IsNullOrEmpty(payment.CodeCardHolder) ? payment.CodeCardHolder : string.Empty;

                                                            this.SaveLogTracking(string.Format(" CODIGO_ADMINISTRADORA ENVIANDO DA TABELA DEPARA DA ÚNICO 02 : {0}", codcartao));

                                                            // Insert-path lookup cascade. It starts directly
                                                            // with the contains match, with no prefix match as
                                                            // in the existing-order path, then tries the
                                                            // network-specific and brand fallbacks. Only the
                                                            // third lookup has a try, so a failure in the others
                                                            // aborts the whole order through the transaction's
                                                            // catch.
                                                            if (string.IsNullOrEmpty(codcartao))
                                                            {
                                                                using (var command = connection.CreateCommand())
                                                                {
                                                                    command.Transaction = transaction;
                                                                    command.CommandTimeout = 30;
                                                                    AddPaymentParameters(command, payment);
                                                                    command.CommandText = "SELECT TOP 1 CODIGO_ADMINISTRADORA FROM ADMINISTRADORAS_CARTAO WITH (NOLOCK) WHERE ADMINISTRADORA LIKE '%' + @TransactionId + '%' AND INATIVO = 0 ORDER BY TIPO_CARTAO" + GetScriptOrderByFieldNewtork(payment);
                                                                    var result = command.ExecuteScalar();

                                                                    codcartao = ((string)(result == DBNull.Value ? null : result) ?? "").Trim();
                                                                }
                                                            }

                                                            if (string.IsNullOrWhiteSpace(codcartao) && ((payment.TransactionId ?? "").ToUpper().Trim() == "ELO" && payment.Network.ToUpper().Trim() == "CIELO"))
                                                            {
                                                                this.SaveLogTracking(@"Sql CODIGO_ADMINISTRADORA ELOL 0xx1 :  " + string.Format("SELECT TOP 1 CODIGO_ADMINISTRADORA FROM ADMINISTRADORAS_CARTAO WITH (NOLOCK) WHERE ADMINISTRADORA LIKE '{0}%' AND INATIVO = 0 ORDER BY TIPO_CARTAO" + GetScriptOrderByFieldNewtork(payment), (payment.TransactionId ?? "").ToUpper().Trim()));

                                                                try
                                                                {
                                                                    using (var command = connection.CreateCommand())
                                                                    {
                                                                        command.Transaction = transaction;
                                                                        command.CommandTimeout = 30;
                                                                        AddPaymentParameters(command, payment);
                                                                        command.CommandText = @"SELECT TOP 1 CODIGO_ADMINISTRADORA FROM ADMINISTRADORAS_CARTAO WITH (NOLOCK) WHERE  REDE_CONTROLADORA = 'CIELO' AND ADMINISTRADORA LIKE 'ELO%' AND INATIVO = 0 ORDER BY TIPO_CARTAO " + GetScriptOrderByFieldNewtork(payment);

                                                                        var result = command.ExecuteScalar();

                                                                        codcartao = ((string)(result == DBNull.Value ? null : result) ?? "").Trim();
                                                                    }
                                                                }
                                                                catch (Exception e)
                                                                {
                                                                    TrackingLog.SaveLog(ManagerUser, string.Format("Error insert LOJA_PEDIDO :{0}", e.GetCompleteExceptionMessage()), false);
                                                                }
                                                            }

                                                            if (string.IsNullOrWhiteSpace(codcartao) && ((payment.TransactionId ?? "").ToUpper().Trim() == "GETNET" || payment.Network.ToUpper().Trim() == "GETNET"))
                                                            {
                                                                using (var command = connection.CreateCommand())
                                                                {
                                                                    command.Transaction = transaction;
                                                                    command.CommandTimeout = 30;
                                                                    AddPaymentParameters(command, payment);
                                                                    command.CommandText = @"SELECT TOP 1 CODIGO_ADMINISTRADORA FROM ADMINISTRADORAS_CARTAO WITH (NOLOCK) WHERE  REDE_CONTROLADORA = 'GETNET' AND ADMINISTRADORA LIKE '%' + @TransactionId + '%' AND INATIVO = 0 ORDER BY TIPO_CARTAO" + GetScriptOrderByFieldNewtork(payment);

                                                                    var result = command.ExecuteScalar();

                                                                    codcartao = ((string)(result == DBNull.Value ? null : result) ?? "").Trim();
                                                                }
                                                                this.SaveLogTracking(@"ENTREI GETNET CODIGO  :  " + codcartao + " ==>" + string.Format("SELECT TOP 1 CODIGO_ADMINISTRADORA FROM ADMINISTRADORAS_CARTAO WITH (NOLOCK) WHERE ADMINISTRADORA LIKE '%{0}%' AND INATIVO = 0 ORDER BY TIPO_CARTAO" + GetScriptOrderByFieldNewtork(payment), (payment.TransactionId ?? "").ToUpper().Trim()));

                                                            }

                                                            if (string.IsNullOrWhiteSpace(codcartao) && ((payment.TransactionId ?? "").ToUpper().Trim() == "AMERICAN EXPRESS"))
                                                            {
                                                                using (var command = connection.CreateCommand())
                                                                {
                                                                    command.Transaction = transaction;
                                                                    command.CommandTimeout = 30;

                                                                    AddPaymentParameters(command, payment);
                                                                    command.CommandText = string.Format("SELECT TOP 1 CODIGO_ADMINISTRADORA FROM ADMINISTRADORAS_CARTAO WITH (NOLOCK) WHERE ADMINISTRADORA LIKE '%AMEX%' AND INATIVO = 0 ORDER BY TIPO_CARTAO" + GetScriptOrderByFieldNewtork(payment));

                                                                    var result = command.ExecuteScalar();

                                                                    codcartao = ((string)(result == DBNull.Value ? null : result) ?? "").Trim();

                                                                    this.SaveLogTracking("Sql CODIGO_ADMINISTRADORA 21x:  " + string.Format("SELECT TOP 1 CODIGO_ADMINISTRADORA FROM ADMINISTRADORAS_CARTAO WITH (NOLOCK) WHERE ADMINISTRADORA LIKE '%AMEX%' AND INATIVO = 0 ORDER BY TIPO_CARTAO" + GetScriptOrderByFieldNewtork(payment)));

                                                                }
                                                            }
                                                        }

                                                        var paymentNumber = 1;

                                                        using (var command = connection.CreateCommand())
                                                        {
                                                            command.Transaction = transaction;
                                                            command.CommandTimeout = 30;
                                                            SetParameter(command, "@CodigoFilial", storeCode);
                                                            // PARCELA is text: the current maximum is parsed and
                                                            // incremented, then written back with two digits.
                                                            // Example: existing '01' and '02' give MAX '02', so
                                                            // the new row is '03'; an order without payments
                                                            // starts at '01'. MAX compares text, which matches
                                                            // numeric order while values stay two-digit.
                                                            command.CommandText = string.Format("SELECT ISNULL(MAX(PARCELA), '00') FROM LOJA_PEDIDO_PGTO WITH (NOLOCK) WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence);

                                                            paymentNumber = int.Parse((string)command.ExecuteScalar() ?? "00") + 1;
                                                        }

                                                        var paymentPriceValue = payment.Value;

                                                        // Payment values are prorated with the same
                                                        // item-value ratio and rounding as the header in a
                                                        // multi-store split.
                                                        if (storeCodes.Count > 1)
                                                        {
                                                            var requestItemsValue = requestItems.Sum(it => it.Quantity * it.Price);
                                                            var requestPackageValue = request.Items.Sum(it => it.Quantity * it.Price);

                                                            if (requestPackageValue != 0)
                                                                paymentPriceValue = Math.Round(paymentPriceValue * (requestItemsValue / requestPackageValue), 2);
                                                        }

                                                        using (var command = connection.CreateCommand())
                                                        {
                                                            this.SaveLogTracking(@"Sql CODIGO_ADMINISTRADORA 21 Insert :  " + codcartao);
                                                            command.Transaction = transaction;
                                                            command.CommandTimeout = 30;
                                                            command.CommandText = @"INSERT INTO LOJA_PEDIDO_PGTO (CODIGO_FILIAL_ORIGEM, 
                                                                                                          PEDIDO, 
                                                                                                          PARCELA, 
                                                                                                          TIPO_PGTO, 
                                                                                                          VALOR, 
                                                                                                          VENCIMENTO, 
                                                                                                          NUMERO_TITULO, 
                                                                                                          CODIGO_ADMINISTRADORA, 
                                                                                                          NUMERO_APROVACAO_CARTAO, 
                                                                                                          PARCELAS_CARTAO, 
                                                                                                          CHEQUE_CARTAO, 
                                                                                                          CAPTURADO, MOEDA
                                                                                                          ) 
                                                                                                   VALUES (@CodigoFilial, 
                                                                                                           @Pedido, 
                                                                                                           @Parcela, 
                                                                                                           @TipoPgto, 
                                                                                                           @Valor, 
                                                                                                           @Vencimento, 
                                                                                                           @NumeroTitulo, 
                                                                                                           @CodigoAdministradora, 
                                                                                                           @NumeroAprovacaoCartao, 
                                                                                                           @ParcelasCartao, 
                                                                                                           @ChequeCartao, 
                                                                                                           @Capturado, 
                                                                                                           @Moeda)";

                                                            command.Parameters.Add(new SqlParameter("@CodigoFilial", storeCode));
                                                            command.Parameters.Add(new SqlParameter("@Pedido", request.Sequence));
                                                            command.Parameters.Add(new SqlParameter("@Parcela", (paymentNumber++).ToString("00")));
                                                            // Marketplace orders store '(' as TIPO_PGTO instead
                                                            // of the mapped type.
                                                            command.Parameters.Add(new SqlParameter("@TipoPgto", request.FromMarketplace ? "(" : tipoPgto));
                                                            command.Parameters.Add(new SqlParameter("@Valor", paymentPriceValue));
                                                            // VENCIMENTO is the order date, plus 3 days for
                                                            // payment types 6 and 16.
                                                            command.Parameters.Add(new SqlParameter("@Vencimento", request.DateTime.Date.AddDays(payment.PaymentType == 6 || payment.PaymentType == 16 ? 3 : 0)));
                                                            command.Parameters.Add(new SqlParameter("@CodigoAdministradora", SqlDbType.VarChar) { IsNullable = true, Value = !string.IsNullOrWhiteSpace(codcartao) ? codcartao : (object)DBNull.Value });
                                                            // Without a TransactionNumber or an AuthorizationId,
                                                            // the order sequence padded to 10 digits is used:
                                                            // 4521 gives '0000004521'.
                                                            command.Parameters.Add(new SqlParameter("@NumeroTitulo", string.IsNullOrWhiteSpace(payment.TransactionNumber) ? request.Sequence.ToString("D10") : payment.TransactionNumber));
                                                            command.Parameters.Add(new SqlParameter("@NumeroAprovacaoCartao", string.IsNullOrWhiteSpace(payment.AuthorizationId) ? request.Sequence.ToString("D10") : payment.AuthorizationId));
                                                            // PARCELAS_CARTAO uses the first payment's
                                                            // Installments for every row, with 0 replaced by 1.
                                                            command.Parameters.Add(new SqlParameter("@ParcelasCartao", (request.Payments != null && request.Payments.Count != 0 && request.Payments.First().Installments != 0) ? request.Payments.First().Installments : 1));
                                                            command.Parameters.Add(new SqlParameter("@ChequeCartao", ""));
                                                            // Payment type 6 is captured only when the order is
                                                            // inserted closed, using the same condition as
                                                            // DIGITACAO_ENCERRADA. Every other type is inserted
                                                            // captured.
                                                            command.Parameters.Add(new SqlParameter("@Capturado", (payment.PaymentType == 6 ? (request.Cancel || string.IsNullOrWhiteSpace(request.EcommerceStatus) || request.EcommerceStatus.Equals("canceled", StringComparison.InvariantCultureIgnoreCase) || request.EcommerceStatus.Equals("ready-for-handling") || request.EcommerceStatus.Equals("handling") || request.EcommerceStatus.Equals("invoiced")) : true)));
                                                            command.Parameters.Add(new SqlParameter("@Moeda", moeda));
                                                            command.ExecuteNonQuery();

                                                            this.SaveLogTracking(String.Format(" Pedido: {0}  ,CodigoAdministradora: {1},  TransactionId: {2}  , Network: {3}  ", request.Sequence.ToString(), codcartao, (payment.TransactionId ?? "").ToUpper().Trim(), payment.Network.ToString()));
                                                        }

                                                        // The optional TId procedure runs on a command bound
                                                        // to the transaction, so it is rolled back together
                                                        // with the payment row if the order is later rolled
                                                        // back.
                                                        if (!string.IsNullOrWhiteSpace(payment.TId))
                                                        {
                                                            using (var command = connection.CreateCommand())
                                                            {
                                                                command.Transaction = transaction;
                                                                command.CommandTimeout = 30;
                                                                command.CommandText = "SELECT OBJECT_ID('GalritecEcommercePaymentTId')";

                                                                if (command.ExecuteScalar() != DBNull.Value)
                                                                {
                                                                    command.CommandType = CommandType.StoredProcedure;
                                                                    command.CommandText = "GalritecEcommercePaymentTId";

                                                                    command.Parameters.Add(new SqlParameter("@StoreCode", storeCode));
                                                                    command.Parameters.Add(new SqlParameter("@RequestId", request.Sequence));
                                                                    command.Parameters.Add(new SqlParameter("@TId", payment.TId));

                                                                    command.ExecuteNonQuery();
                                                                }
                                                            }

                                                        }

                                                    }

                                                    var itemError = false;

                                                    foreach (var item in requestItems)
                                                    {
                                                        // ITEM is recomputed for each item as MAX(ITEM) + 1
                                                        // inside the transaction, which includes rows
                                                        // inserted earlier in it. The first item gets 1.
                                                        var itemIndex = 1;

                                                        using (var command = connection.CreateCommand())
                                                        {
                                                            command.Transaction = transaction;
                                                            command.CommandTimeout = 30;
                                                            SetParameter(command, "@CodigoFilial", storeCode);
                                                            command.CommandText = string.Format("SELECT ISNULL(MAX(ITEM), 0) FROM LOJA_PEDIDO_PRODUTO WITH (NOLOCK) WHERE CODIGO_FILIAL_ORIGEM = @CodigoFilial AND PEDIDO = {0}", request.Sequence);
                                                            itemIndex = ((int?)command.ExecuteScalar() ?? 0) + 1;
                                                        }

                                                        using (var command = connection.CreateCommand())
                                                        {
                                                            var barcodeFound = false;

                                                            command.Transaction = transaction;
                                                            command.CommandTimeout = 30;
                                                            // Barcode resolution in three steps, each run only
                                                            // if the previous one found nothing. First an exact
                                                            // CODIGO_BARRA match, then a suffix match without
                                                            // the first character, then product code with
                                                            // Variation1 as color and Variation2 as GRADE. ORDER
                                                            // BY INATIVO puts rows with the lower INATIVO value
                                                            // first.
                                                            command.CommandText = "SELECT TOP 1 PRODUTO, COR_PRODUTO, TAMANHO FROM PRODUTOS_BARRA WITH (NOLOCK) WHERE CODIGO_BARRA = @BarcodeSearch ORDER BY INATIVO";
                                                            command.Parameters.Add(new SqlParameter("@BarcodeSearch", item.Barcode ?? ""));

                                                            using (var reader = command.ExecuteReader())
                                                            {
                                                                if (reader.Read())
                                                                {
                                                                    barcodeFound = true;
                                                                    productCode = reader.GetString(0);
                                                                    productColor = reader.GetString(1);
                                                                    itemSize = reader.GetInt32(2);
                                                                }
                                                            }

                                                            if (!barcodeFound && (item.Barcode ?? "").Length > 2)
                                                            {
                                                                command.CommandTimeout = 30;
                                                                command.CommandText = "SELECT TOP 1 PRODUTO, COR_PRODUTO, TAMANHO FROM PRODUTOS_BARRA WITH (NOLOCK) WHERE CODIGO_BARRA LIKE '%' + @BarcodeSuffix ORDER BY INATIVO";
                                                                // Example: barcode '07891' searches LIKE '%7891'.
                                                                // Barcodes of two characters or fewer skip this
                                                                // step. The earlier @BarcodeSearch parameter stays
                                                                // on the command, unused by this query.
                                                                command.Parameters.Add(new SqlParameter("@BarcodeSuffix", item.Barcode.Substring(1)));

                                                                using (var reader = command.ExecuteReader())
                                                                {
                                                                    if (reader.Read())
                                                                    {
                                                                        barcodeFound = true;
                                                                        productCode = reader.GetString(0);
                                                                        productColor = reader.GetString(1);
                                                                        itemSize = reader.GetInt32(2);
                                                                    }
                                                                }
                                                            }

                                                            if (!barcodeFound)
                                                            {
                                                                command.CommandTimeout = 30;
                                                                command.CommandText = "SELECT TOP 1 PRODUTO, COR_PRODUTO, TAMANHO FROM PRODUTOS_BARRA WITH (NOLOCK) WHERE PRODUTO = @ProductSearch AND COR_PRODUTO = @ColorSearch AND GRADE = @GradeSearch ORDER BY INATIVO";
                                                                command.Parameters.Add(new SqlParameter("@ProductSearch", item.ProductCode ?? ""));
                                                                command.Parameters.Add(new SqlParameter("@ColorSearch", item.Variation1 ?? ""));
                                                                command.Parameters.Add(new SqlParameter("@GradeSearch", item.Variation2 ?? ""));

                                                                using (var reader = command.ExecuteReader())
                                                                {
                                                                    if (reader.Read())
                                                                    {
                                                                        barcodeFound = true;
                                                                        productCode = reader.GetString(0);
                                                                        productColor = reader.GetString(1);
                                                                        itemSize = reader.GetInt32(2);
                                                                    }
                                                                }
                                                            }

                                                            // Inserts the line with the resolved product, color
                                                            // and size, the item's own barcode, quantity, net
                                                            // price and discount, salesman slot 1 and the
                                                            // gift-wrap flag.
                                                            if (barcodeFound)
                                                            {
                                                                command.CommandTimeout = 30;
                                                                command.CommandText = @"INSERT INTO LOJA_PEDIDO_PRODUTO  (CODIGO_FILIAL_ORIGEM, 
                                                                                                                  PEDIDO, ITEM, 
                                                                                                                  CODIGO_BARRA, 
                                                                                                                  PRODUTO, 
                                                                                                                  COR_PRODUTO, 
                                                                                                                  TAMANHO, 
                                                                                                                  QTDE, 
                                                                                                                  PRECO_LIQUIDO, 
                                                                                                                  DESCONTO_ITEM, 
                                                                                                                  ID_VENDEDOR, 
                                                                                                                  CANCELADO, 
                                                                                                                  EMBRULHA_PRESENTE
                                                                                                                  ) 
                                                                                                            VALUES 
                                                                                                                  (@CodigoFilial, 
                                                                                                                   @Pedido, 
                                                                                                                   @Item, 
                                                                                                                   @CodigoBarra, 
                                                                                                                   @Produto, 
                                                                                                                   @CorProduto, 
                                                                                                                   @Tamanho, 
                                                                                                                   @Qtde, 
                                                                                                                   @PrecoLiquido,   
                                                                                                                   @DescontoItem,   
                                                                                                                   @IdVendedor, 
                                                                                                                   @Cancelado, 
                                                                                                                   @EmbrulhaPresente);";

                                                                command.Parameters.Add(new SqlParameter("@CodigoFilial", storeCode));
                                                                command.Parameters.Add(new SqlParameter("@Pedido", request.Sequence));
                                                                command.Parameters.Add(new SqlParameter("@Item", itemIndex++));
                                                                command.Parameters.Add(new SqlParameter("@CodigoBarra", item.Barcode));
                                                                command.Parameters.Add(new SqlParameter("@Produto", productCode));
                                                                command.Parameters.Add(new SqlParameter("@CorProduto", productColor));
                                                                command.Parameters.Add(new SqlParameter("@Tamanho", itemSize));
                                                                command.Parameters.Add(new SqlParameter("@Qtde", item.Quantity));
                                                                command.Parameters.Add(new SqlParameter("@PrecoLiquido", item.Price));
                                                                command.Parameters.Add(new SqlParameter("@DescontoItem", SqlDbType.Decimal) { Value = item.Discount });
                                                                command.Parameters.Add(new SqlParameter("@IdVendedor", 1));
                                                                command.Parameters.Add(new SqlParameter("@Cancelado", false));
                                                                command.Parameters.Add(new SqlParameter("@EmbrulhaPresente", item.IsGift));
                                                                command.ExecuteNonQuery();
                                                            }
                                                            else
                                                            {
                                                                ElasticEmail.SendMessage(Settings.Get("Remoto usuário"), "Exceção na sincronização DownloadRequests " + request.Sequence.ToString(), string.Format("O código de barras {0} não foi encontrado.", item.Barcode), bool.Parse(Settings.Get("Utilizar proxy") ?? "false"));

                                                                transaction.Rollback();

                                                                itemError = true;

                                                                break;
                                                            }
                                                        }
                                                    }

                                                    if (itemError)
                                                        continue;

                                                    // Commit runs only after the header, the salesman,
                                                    // every payment and every item have been written.
                                                    transaction.Commit();
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                // Any exception from the order transaction is
                                                // logged, and the group is skipped without a status
                                                // report; disposal of the transaction has already
                                                // rolled it back.
                                                this.SaveLogTracking(String.Format(" Erro no INSERT INTO LOJA_PEDIDO_PRODUTO : {0}", e.GetCompleteExceptionMessage()));
                                                continue;
                                            }

                                            // Status and handling start are queued on the thread
                                            // pool, so the loop goes on without waiting, and these
                                            // calls can overlap with later orders. Each call is
                                            // tried once, and a failure sends an alert e-mail. The
                                            // lambda captures storeCode and request from the
                                            // current iteration.
                                            ThreadPool.QueueUserWorkItem(a =>
                                            {
                                                try
                                                {
                                                    serviceClient.SetEcommerceStatus(storeCode, request.Sequence, request.Cancel ? EcommerceProcessingStatus.Canceled : EcommerceProcessingStatus.Processed);
                                                }
                                                catch (Exception e)
                                                {
                                                    ElasticEmail.SendMessage(Settings.Get("Remoto usuário"), "Exceção na sincronização SetEcommerceStatus " + request.Sequence.ToString(), e.GetCompleteExceptionMessage(true), bool.Parse(Settings.Get("Utilizar proxy") ?? "false"));
                                                }

                                                try
                                                {
                                                    startHandling = serviceClient.StartEcommerceHandling(storeCode, request.OrderId);
                                                }
                                                catch (Exception e)
                                                {
                                                    ElasticEmail.SendMessage(Settings.Get("Remoto usuário"), "Exceção na sincronização StartEcommerceHandling " + request.OrderId, e.GetCompleteExceptionMessage(true), bool.Parse(Settings.Get("Utilizar proxy") ?? "false"));
                                                }
                                            });
                                        }
                                    }
                                }

                                TrackingLog.SaveLog(ManagerUser, "Fim=>Inserir as vendas", false);
                            }

                            connection.Close();
                        }

                        // Reached only when the import finished without an exception. The batch is
                        // closed on the service and the load is recorded as finished. An early
                        // return inside the loop also skips these calls.
                        requestServiceClient.EndStatistics(ecommerceId);

                        FinishDownload((int)TenantLoadTypeEnum.Ecommerce, ManagerUser.ClientToken.ClientId);
                    }
                    catch (Exception e)
                    {
                        TrackingLog.SaveLog(ManagerUser, string.Format("Error 58:{0}", e.GetCompleteExceptionMessage()), false);
                    }

                    // Tracking push, in its own try, so it runs even when the import failed. It
                    // uses _StartTime and billingStoreCodes from above.
                    try
                    {
                        var trackingRequests = new List<LocalRequest>();

                        using (var connection = new SqlConnection(ConnectionString))
                        {
                            SqlHelper.OpenConnection(connection);

                            if (connection == null || connection.State != ConnectionState.Open) return;

                            // Session options set on this connection before the tracking function
                            // and procedure run on it.
                            SqlHelper.ExecuteNonQuery(connection, "SET ANSI_NULLS ON");
                            SqlHelper.ExecuteNonQuery(connection, "SET ANSI_WARNINGS ON");

                            try
                            {
                                using (var command = connection.CreateCommand())
                                {
                                    command.CommandTimeout = 30;
                                    // The tracking function is optional. When it exists, it
                                    // returns store code, order number and tracking for orders of
                                    // the billing stores, with _StartTime pasted in as text.
                                    command.CommandText = "SELECT OBJECT_ID('GalritecEcommerceTracking')";

                                    if (command.ExecuteScalar() != DBNull.Value)
                                    {
                                        command.CommandTimeout = 120;
                                        command.CommandText = string.Format("SELECT A.StoreCode, A.RequestNumber, A.Tracking FROM dbo.GalritecEcommerceTracking('" + this._StartTime + "') A WHERE A.StoreCode IN ({0})", billingStoreCodes);

                                        using (var reader = command.ExecuteReader())
                                        {
                                            while (reader.Read())
                                                trackingRequests.Add(new LocalRequest() { StoreCode = reader.GetString(0), RequestId = reader.GetInt32(1), TrackingNumber = reader.GetString(2) });
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                TrackingLog.SaveLog(ManagerUser, string.Format("Error x8:{0}", e.GetCompleteExceptionMessage()), false);
                            }

                            // Each tracking number is sent to the service. Only a successful
                            // Result marks the order locally through
                            // GalritecEcommerceUpdateTracking, so a failed push leaves the local
                            // row unmarked. There is no per-row try: one exception ends the
                            // remaining pushes through the catch below.
                            foreach (var trackingRequest in trackingRequests)
                            {
                                var trackingUpdateResult = serviceClient.SetEcommerceTracking(trackingRequest.StoreCode, trackingRequest.RequestId, null, trackingRequest.TrackingNumber);
                                if (trackingUpdateResult.Result)
                                    SqlHelper.ExecuteNonQuery(connection, "EXEC GalritecEcommerceUpdateTracking @CodigoFilialOrigem, @Pedido", new SqlParameter("@CodigoFilialOrigem", trackingRequest.StoreCode), new SqlParameter("@Pedido", trackingRequest.RequestId));
                            }

                            connection.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Tracking errors are recorded in ProcessErrorResult and raised through
                        // OnError, but the status export below still runs.
                        this.ProcessErrorResult.Error.Add(new ProcessMessageResult(string.Format("Error: {0}", ex.GetCompleteExceptionMessage())));
                        this.OnError(new UnhandledExceptionEventArgs(ex, false));
                    }

                    // Status export: writes two CSV files of orders changed since the
                    // EcommerceStatus start time and sends them as that load type. Errors are
                    // logged, raised through OnError, and rethrown to the method's outer catch.
                    try
                    {
                        TrackingLog.SaveLog(ManagerUser, "Pedidos faturados", false);

                        var startTime = GetStartTime((int)TenantLoadTypeEnum.EcommerceStatus,
                            ManagerUser.ClientToken.ClientId,
                            ClientVersion);

                        if (!startTime.HasValue)
                        {
                            TrackingLog.SaveLog(ManagerUser, "StartTime está vazio", false);
                            return;
                        }

                        // _StartTime now switches to the EcommerceStatus start time, replacing the
                        // value the import and tracking steps used.
                        this._StartTime = startTime.Value.ToString("yyyyMMdd HH:mm");

                        using (var connection = new SqlConnection(ConnectionString))
                        {
                            SqlHelper.OpenConnection(connection);

                            if (connection == null || connection.State != ConnectionState.Open) return;

                            // InitSync runs while the connection is already open. A false result
                            // closes the connection through the using and returns.
                            if (!InitSync("EcommerceStatus", "EcommerceStatus.zip"))
                            {
                                TrackingLog.SaveLog(ManagerUser, "EcommerceStatus sai fora", false);
                                return;
                            }

                            // Order-level status. B is the first LOJA_PEDIDO_VENDA link. C is the
                            // invoice reached through that sale's payments; the LEFT JOIN means
                            // the invoice columns are NULL without an invoice. Partial is 1 when D
                            // finds a non-canceled line with QTDE and QTDE_VENDA both 0. Rows come
                            // from the billing stores, ordered by PEDIDO.
                            var command1 = @"SELECT DISTINCT 
                                                                            A.CODIGO_FILIAL_ORIGEM AS StoreCode, 
                                                                            A.PEDIDO AS RequestNumber, 
                                                                            A.DIGITACAO_ENCERRADA AS Finished, 
                                                                            A.ENTREGUE AS Delivered, A.CANCELADO AS Cancel, 
                                                                            A.TRANSPORTADORA AS Carrier, 
                                                                            A.TRACKING AS Tracking, 
                                                                            C.NF_NUMERO AS InvoiceNumber, 
                                                                            C.CHAVE_NFE AS InvoiceKey, 
                                                                            C.EMISSAO AS InvoiceDate, 
                                                                            C.VALOR_TOTAL AS Total, 
                                                                            CONVERT(BIT, CASE WHEN D.PEDIDO IS NOT NULL THEN 1 ELSE 0 END) AS Partial 
                                                                       FROM LOJA_PEDIDO A WITH (NOLOCK) 
                                                                            OUTER APPLY (SELECT TOP 1 PV.CODIGO_FILIAL, PV.TICKET, PV.DATA_VENDA FROM LOJA_PEDIDO_VENDA PV WITH (NOLOCK) WHERE PV.CODIGO_FILIAL_ORIGEM = A.CODIGO_FILIAL_ORIGEM AND PV.PEDIDO = A.PEDIDO) B 
                                                                            OUTER APPLY (SELECT TOP 1 VC.* FROM LOJA_VENDA VA WITH (NOLOCK) INNER JOIN LOJA_VENDA_PGTO VB WITH (NOLOCK) ON VA.CODIGO_FILIAL_PGTO = VB.CODIGO_FILIAL AND VA.TERMINAL_PGTO = VB.TERMINAL AND VA.LANCAMENTO_CAIXA = VB.LANCAMENTO_CAIXA LEFT JOIN LOJA_NOTA_FISCAL VC WITH (NOLOCK) ON VB.CODIGO_FILIAL = VC.CODIGO_FILIAL AND VB.NUMERO_FISCAL_VENDA = VC.NF_NUMERO AND VB.SERIE_NF_SAIDA = VC.SERIE_NF WHERE VA.CODIGO_FILIAL = B.CODIGO_FILIAL AND VA.TICKET = B.TICKET AND VA.DATA_VENDA = B.DATA_VENDA) C 
                                                                            OUTER APPLY (SELECT TOP 1 PP.PEDIDO FROM LOJA_PEDIDO_PRODUTO PP WITH (NOLOCK) WHERE PP.CODIGO_FILIAL_ORIGEM = A.CODIGO_FILIAL_ORIGEM AND PP.PEDIDO = A.PEDIDO AND PP.QTDE = 0 AND PP.QTDE_VENDA = 0 AND PP.CANCELADO = 0) D 
                                                                      WHERE A.PEDIDO > 0 AND A.CODIGO_FILIAL_ORIGEM IN ({0}) AND A.DATA_PARA_TRANSFERENCIA >= '{1}' AND A.DATA >= '{2}' ORDER BY A.PEDIDO";

                            // Two windows are filled in: DATA_PARA_TRANSFERENCIA from 30 minutes
                            // before the start time, and DATA from 30 days before its date.
                            // Example: a start time of 10:15 gives 'yyyyMMdd 09:45' on the same
                            // day for the first filter.
                            var query = string.Format(command1, billingStoreCodes,
                                startTime.Value.AddMinutes(-30).ToString("yyyyMMdd HH:mm"),
                            startTime.Value.Date.AddDays(-30).ToString("yyyyMMdd"));

                            // DumpTableToFile writes the rows to the working folder and returns
                            // their count, which accumulates in _RowsAffected.
                            this._RowsAffected += SqlTableDumper.DumpTableToFile(connection, query, string.Format(@"{0}\{1}", this._WorkingFolder, "EcommerceStatus.csv"));

                            // Line-level status: only lines with a sold quantity or a cancel flag.
                            // CancelQuantity is QTDE for canceled lines and 0 otherwise. The same
                            // store and time filters apply as in the first query.
                            var command2 = @"SELECT A.CODIGO_FILIAL_ORIGEM AS StoreCode, 
                                                                     A.PEDIDO AS RequestNumber, 
                                                                     A.CODIGO_BARRA AS Barcode, 
                                                                     A.QTDE_VENDA AS SaleQuantity, 
                                                                     CASE A.CANCELADO WHEN 1 THEN A.QTDE ELSE 0 END AS CancelQuantity 
                                                                FROM LOJA_PEDIDO_PRODUTO A WITH (NOLOCK) INNER JOIN LOJA_PEDIDO B WITH (NOLOCK) ON A.CODIGO_FILIAL_ORIGEM = B.CODIGO_FILIAL_ORIGEM AND A.PEDIDO = B.PEDIDO 
                                                               WHERE B.PEDIDO > 0 AND B.CODIGO_FILIAL_ORIGEM IN ({0}) AND B.DATA_PARA_TRANSFERENCIA >= '{1}' AND B.DATA >= '{2}' AND (A.QTDE_VENDA > 0 OR A.CANCELADO = 1)";

                            query = string.Format(command2, billingStoreCodes,
                                 startTime.Value.AddMinutes(-30).ToString("yyyyMMdd HH:mm"),
                             startTime.Value.Date.AddDays(-30).ToString("yyyyMMdd"));

                            this._RowsAffected += SqlTableDumper.DumpTableToFile(connection, query, string.Format(@"{0}\{1}", this._WorkingFolder, "EcommerceStatusPartial.csv"));

                            connection.Close();
                        }

                        // CompressFiles packs the working folder after both CSVs exist. SendFile
                        // then uploads it as the EcommerceStatus load.
                        this.CompressFiles();

                        this.SendFile((int)TenantLoadTypeEnum.EcommerceStatus, ManagerUser.ClientToken.ClientId);
                    }
                    catch (Exception e)
                    {
                        TrackingLog.SaveLog(ManagerUser, string.Format("Error pedidos faturados:{0}", e.GetCompleteExceptionMessage()), false);

                        OnError(new UnhandledExceptionEventArgs(e, false));

                        throw e;
                    }
                }
            }
            catch (Exception ex)
            {
                this.ProcessErrorResult.Error.Add(new ProcessMessageResult(string.Format("Error: {0}", ex.Message)));
                TrackingLog.SaveLog(ManagerUser, string.Format("Error geral:{0}", ex.GetCompleteExceptionMessage()), false);
            }
        }

        /// <summary>
        /// Exports local data for the e-commerce side as CSV files, compressed and sent as the
        /// EcommerceInventory load. After InitSync and the start time, it reads service parameters,
        /// then inventory (if requested), card administrators, shipping (if requested), image
        /// labels (if an image path is given), colors, promotions and promotion exceptions. The
        /// finally block runs the image, compress and send steps even when a return inside the try
        /// ends the export early.
        /// </summary>
        public void EcommerceUpload(bool uploadInventory, bool uploadShipping, string imagePath,
            string imageMovePath)
        {
            this._CurrentAction = "Sync ecommerce";

            try
            {
                this._CurrentAction = "Upload e-commerce inventory and shipping";

                // InitSync comes before the start time here, so the working folder exists for
                // every dump below. A false result ends the method before the try, so the finally
                // does not run.
                if (!InitSync("EcommerceInventory", "EcommerceInventory.zip"))
                {
                    this.SaveLogTracking("02 EcommerceInventory sai fora");
                    return;
                }

                var startTime = GetStartTime((int)TenantLoadTypeEnum.EcommerceInventory,
                    ManagerUser.ClientToken.ClientId,
                    ClientVersion);

                // A null start time also returns before the try, so nothing is sent. Past this
                // point, startTime has a value for the finally block.
                if (!startTime.HasValue)
                {
                    TrackingLog.SaveLog(ManagerUser, "GetStartTime 7 retornou Nulo", false);
                    return;
                }

                try
                {
                    GalritecServiceClient.Staging = ManagerUser.Staging;

                    // Credentials come from RemoteUsername and RemotePassword here, not from
                    // ManagerUser.ClientToken as in EcommerceSync.
                    var serviceClient = new GalritecServiceClient(ManagerUser.RemoteUrl, RemoteUsername, RemotePassword, ManagerUser.ClientToken.ClientId, 30);

                    var storeCodes = "";


                    TrackingLog.SaveLog(ManagerUser, "GetStartTime 7 retornou Nulo", false);

                    for (int i = 0; i < 5; i++)
                    {
                        try
                        {
                            storeCodes = serviceClient.GetParameter("ECOMMERCE_CODIGO_FILIAL_ESTOQUE").Message;

                            break;
                        }
                        catch (Exception e)
                        {
                            TrackingLog.SaveLog(ManagerUser, string.Format("Error 05 :{0}", e.GetCompleteExceptionMessage()), false);
                        }
                    }

                    // Without inventory store codes the try returns, and the finally still
                    // compresses and sends whatever is in the working folder.
                    if (string.IsNullOrWhiteSpace(storeCodes))
                    {
                        TrackingLog.SaveLog(ManagerUser, "Error =>SaveLogTracking(07 Nao existe o StoreCode para a configuração do parâmetro 'ECOMMERCE_CODIGO_FILIAL_ESTOQUE' na tabela TenantParameter ", false);
                        return;
                    }

                    // Store codes are split on ';' but not trimmed; each is passed as is to the
                    // inventory procedure.
                    var storeCodesArray = storeCodes.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    var addInventoryStoreListText = "";
                    var addInventoryStoreList = "";

                    for (int i = 0; i < 5; i++)
                    {
                        try
                        {
                            addInventoryStoreListText = serviceClient.GetParameter("ECOMMERCE_CODIGO_FILIAL_ESTOQUE_ADICIONAL").Message;

                            break;
                        }
                        catch
                        {
                        }
                    }

                    this.SaveLogTracking("Inicio=> addInventoryStoreList ");

                    Tuple<string, string>[] addInventoryStoreArray;

                    try
                    {
                        addInventoryStoreArray = addInventoryStoreListText.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                                              .Select(it => new Tuple<string, string>(it.Split('|')[0], it.Split('|')[1])).ToArray();

                        addInventoryStoreList = string.Join(",", addInventoryStoreArray.Select(it => it.Item1).Select(it => "'" + it.Trim() + "'"));
                    }
                    catch (Exception ex)
                    {
                        this.SaveLogTracking("error x1 : " + ex.GetCompleteExceptionMessage());
                    }
                    this.SaveLogTracking("Fim=> addInventoryStoreList ");

                    var controllingStoreCodes = "";

                    for (int i = 0; i < 5; i++)
                    {
                        try
                        {
                            controllingStoreCodes = serviceClient.GetParameter("ECOMMERCE_FILIAL_LOCALIZACAO").Message;

                            break;
                        }
                        catch (Exception e)
                        {
                            TrackingLog.SaveLog(ManagerUser, string.Format("Error :{0}", e.GetCompleteExceptionMessage()), false);
                        }
                    }

                    string[] controllingStoreCodesArray = new string[1];

                    if (!string.IsNullOrWhiteSpace(controllingStoreCodes))
                        controllingStoreCodesArray = controllingStoreCodes.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                    // The billing store code is required: a blank value ends the try, and the
                    // finally still runs. Later, the shipping step compares CODIGO_FILIAL with
                    // this full text.
                    var billingStoreCode = "";

                    for (int i = 0; i < 5; i++)
                    {
                        try
                        {
                            billingStoreCode = serviceClient.GetParameter("ECOMMERCE_CODIGO_FILIAL_FATURAMENTO").Message;

                            break;
                        }
                        catch (Exception e)
                        {
                            TrackingLog.SaveLog(ManagerUser, string.Format("Error :{0}", e.GetCompleteExceptionMessage()), false);
                        }
                    }

                    if (string.IsNullOrWhiteSpace(billingStoreCode))
                    {
                        TrackingLog.SaveLog(ManagerUser, "Error string.IsNullOrWhiteSpace(billingStoreCode):{0}", false);
                        return;
                    }

                    var billingStoreCodes = string.Join(",", billingStoreCode.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(it => "'" + it.Trim() + "'"));

                    // ECOMMERCE_ATUALIZA_CLIENTE is required here too. A blank value ends the try
                    // and leaves only the finally steps.
                    var updateCustomerText = "";

                    for (int i = 0; i < 5; i++)
                    {
                        try
                        {
                            updateCustomerText = serviceClient.GetParameter("ECOMMERCE_ATUALIZA_CLIENTE").Message;

                            break;
                        }
                        catch (Exception e)
                        {
                            TrackingLog.SaveLog(ManagerUser, string.Format("Error :{0}", e.GetCompleteExceptionMessage()), false);
                        }
                    }
                    if (string.IsNullOrWhiteSpace(updateCustomerText))
                    {
                        TrackingLog.SaveLog(ManagerUser, "Error :string.IsNullOrWhiteSpace(updateCustomerText)", false);
                        return;
                    }

                    var updateCustomer = updateCustomerText.Trim().Equals("SIM", StringComparison.CurrentCultureIgnoreCase) || updateCustomerText.Trim().Equals("TRUE", StringComparison.CurrentCultureIgnoreCase);

                    // Inventory step on its own connection. It makes sure the control table and
                    // update procedure exist, runs the procedure for each store, then dumps
                    // control rows changed since _StartTime.
                    if (uploadInventory && !string.IsNullOrWhiteSpace(storeCodes))
                    {
                        using (var connection = new SqlConnection(ConnectionString))
                        {
                            SqlHelper.OpenConnection(connection);
                            if (connection == null || connection.State != ConnectionState.Open) return;
                            SqlHelper.KeepOpen = true;

                            using (var command = connection.CreateCommand())
                            {
                                command.CommandText = "SELECT OBJECT_ID('GalritecInventoryControl')";

                                if (command.ExecuteScalar() == DBNull.Value)
                                {
                                    try
                                    {
                                        // The control table is keyed by StoreCode and
                                        // ProductBarcode, so it holds one inventory figure per
                                        // store and barcode, with the time it changed. Creation
                                        // errors are logged, and the dump below checks for the
                                        // table again.
                                        command.CommandText = "CREATE TABLE dbo.GalritecInventoryControl (StoreCode varchar(6) NOT NULL, ProductBarcode varchar(25) NOT NULL, Inventory int NOT NULL, ChangedDate datetime NOT NULL, )";
                                        command.ExecuteNonQuery();
                                        command.CommandText = "ALTER TABLE dbo.GalritecInventoryControl ADD CONSTRAINT PK_GalritecInventoryControl PRIMARY KEY CLUSTERED (StoreCode, ProductBarcode)";
                                        command.ExecuteNonQuery();
                                        command.CommandText = "GRANT SELECT ON dbo.GalritecInventoryControl TO public";
                                        command.ExecuteNonQuery();
                                    }
                                    catch (Exception e)
                                    {
                                        TrackingLog.SaveLog(ManagerUser, string.Format("Error :{0}", e.GetCompleteExceptionMessage()), false);
                                    }
                                }
                            }

                            using (var command = connection.CreateCommand())
                            {
                                command.CommandText = "SELECT OBJECT_ID('GalritecInventoryUpdate')";

                                if (command.ExecuteScalar() == DBNull.Value)
                                {
                                    try
                                    {
                                        // The procedure body comes from an embedded resource
                                        // script, executed as one batch. The resource must be
                                        // compiled into this assembly under that name.
                                        using (var sr = Assembly.GetExecutingAssembly().GetManifestResourceStream("Galritec.Integrador.Framework.GalritecInventoryUpdate.sql"))
                                        {
                                            using (var reader = new StreamReader(sr))
                                            {
                                                command.CommandText = reader.ReadToEnd();
                                            }
                                        }

                                        command.ExecuteNonQuery();
                                        command.CommandText = "GRANT EXECUTE ON dbo.GalritecInventoryUpdate TO public";
                                        command.ExecuteNonQuery();
                                    }
                                    catch (Exception e)
                                    {
                                        TrackingLog.SaveLog(ManagerUser, string.Format("Error :{0}", e.GetCompleteExceptionMessage()), false);
                                    }
                                }
                            }

                            try
                            {
                                using (var command = connection.CreateCommand())
                                {
                                    command.CommandText = "SELECT OBJECT_ID('GalritecInventoryUpdate')";

                                    if (command.ExecuteScalar() != DBNull.Value)
                                    {
                                        // Runs the procedure once per store code with the same
                                        // @Baseline, reusing the command and changing only
                                        // @StoreCode. CommandTimeout 240 applies to each call.
                                        command.CommandTimeout = 240;
                                        command.CommandType = CommandType.StoredProcedure;
                                        command.CommandText = "GalritecInventoryUpdate";

                                        command.Parameters.Add(new SqlParameter("@StoreCode", ""));
                                        command.Parameters.Add(new SqlParameter("@Baseline", DateTimeBrazil.Now));

                                        foreach (var storeCode in storeCodesArray)
                                        {
                                            command.Parameters["@StoreCode"].Value = storeCode;
                                            command.ExecuteNonQuery();
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                TrackingLog.SaveLog(ManagerUser, string.Format("Error Update control table 25:{0}", e.GetCompleteExceptionMessage()), false);
                            }

                            using (var command = connection.CreateCommand())
                            {
                                command.CommandText = "SELECT OBJECT_ID('GalritecInventoryControl')";
                                if (command.ExecuteScalar() != DBNull.Value)
                                {
                                    try
                                    {
                                        // The inner join drops control rows whose barcode is not
                                        // in PRODUTOS_BARRA. A barcode with several PRODUTOS_BARRA
                                        // rows yields one output row per match.
                                        command.CommandText = @"SELECT 
                                                                   A.StoreCode, 
                                                                   A.ProductBarcode, 
                                                                   A.Inventory, 
                                                                   B.PRODUTO AS ProductCode 
                                                              FROM GalritecInventoryControl A INNER JOIN PRODUTOS_BARRA B ON A.ProductBarcode = B.CODIGO_BARRA 
                                                             WHERE A.ChangedDate >= '" + this._StartTime + "'";

                                        this.SaveLogTracking("comando sql ProductInventory :  " + command.CommandText);

                                        this._RowsAffected += SqlTableDumper.DumpTableToFile(connection, command.CommandText, string.Format(@"{0}\{1}", this._WorkingFolder, "ProductInventory.csv"));
                                    }
                                    catch (Exception e)
                                    {
                                        TrackingLog.SaveLog(ManagerUser, string.Format("Error x102:{0}", e.GetCompleteExceptionMessage()), false);
                                    }
                                }
                            }

                            SqlHelper.KeepOpen = false;
                            connection.Close();
                        }
                    }

                    // Card-administrator export, run whether or not inventory was requested. It
                    // selects active ADMINISTRADORAS_CARTAO rows changed since _StartTime, with
                    // Client.TenantId inlined. The aliases CodeCardHolder, Network and
                    // TransactionId match the payment fields EcommerceSync reads, and TIPO_CARTAO
                    // is exported as Priority.
                    using (var connection = new SqlConnection(ConnectionString))
                    {
                        SqlHelper.OpenConnection(connection);
                        if (connection == null || connection.State != ConnectionState.Open) return;
                        SqlHelper.KeepOpen = true;

                        using (var command = connection.CreateCommand())
                        {
                            try
                            {
                                command.CommandText = @" Select TenantId = " + this.Client.TenantId + @",
                                                            CodeCardHolder = CODIGO_ADMINISTRADORA,
                                                            Network = REDE_CONTROLADORA, 
                                                            TransactionId = ADMINISTRADORA, 
                                                            Priority = TIPO_CARTAO 
                                                        From ADMINISTRADORAS_CARTAO(Nolock) 
                                                    Where INATIVO = 0 
                                                        And DATA_PARA_TRANSFERENCIA >= '" + this._StartTime + "'";
                                this._RowsAffected += SqlTableDumper.DumpTableToFile(connection, command.CommandText, string.Format(@"{0}\{1}", this._WorkingFolder, "EcommerceCodeCardHolderLoad.csv"));
                            }
                            catch (Exception e)
                            {
                                TrackingLog.SaveLog(ManagerUser, string.Format("Error x5 :{0}", e.GetCompleteExceptionMessage()), false);
                            }
                        }

                        SqlHelper.KeepOpen = false;
                        connection.Close();
                    }

                    // Shipping step. It prepares change tracking on three freight tables, finds
                    // the billing store's FILIAL, then dumps carrier rates changed since
                    // _StartTime.
                    if (uploadShipping)
                    {
                        this.SaveLogTracking("processo 14 uploadShipping");

                        using (var connection = new SqlConnection(ConnectionString))
                        {
                            SqlHelper.OpenConnection(connection);
                            if (connection == null || connection.State != ConnectionState.Open) return;
                            SqlHelper.KeepOpen = true;

                            var billingStore = "";

                            using (var command = connection.CreateCommand())
                            {
                                // Each pair is a freight table and the join condition that matches
                                // its key columns between the table (A) and the trigger's INSERTED
                                // rows (B).
                                var columnsToAlter = new List<Tuple<string, string>>()
                            {
                                new Tuple<string, string>("TRANSPORTADORA_FRETE_PRECO", @"A.TRANSPORTADORA = B.TRANSPORTADORA AND A.TABELA_PRECO_FRETE = B.TABELA_PRECO_FRETE"),
                                new Tuple<string, string>("TRANSPORTADORA_FRETE_LOCALIDADE", @"A.TRANSPORTADORA = B.TRANSPORTADORA AND A.TABELA_PRECO_FRETE = B.TABELA_PRECO_FRETE AND A.REGIAO_CEP = B.REGIAO_CEP AND A.FILIAL_ORIGEM = B.FILIAL_ORIGEM"),
                                new Tuple<string, string>("TRANSPORTADORA_FRETE_FAIXA_PESO", @"A.TRANSPORTADORA = B.TRANSPORTADORA AND A.TABELA_PRECO_FRETE = B.TABELA_PRECO_FRETE AND A.REGIAO_CEP = B.REGIAO_CEP AND A.FILIAL_ORIGEM = B.FILIAL_ORIGEM AND A.PESO = B.PESO")
                            };


                                try
                                {
                                    foreach (var column in columnsToAlter)
                                    {
                                        command.CommandTimeout = 30;
                                        // For a table lacking DATA_PARA_TRANSFERENCIA, adds the
                                        // column with a GETDATE default, fills existing rows, and
                                        // creates trigger LXDT_<table>. The trigger returns when
                                        // the update set the column itself. Otherwise it stamps
                                        // GETDATE on updated rows where the column is NULL or
                                        // unchanged. EXECUTE is needed because CREATE TRIGGER must
                                        // start its own batch and the new column must exist before
                                        // the UPDATE is compiled.
                                        command.CommandText = string.Format(@"  IF NOT EXISTS(SELECT 1 FROM SYSCOLUMNS WHERE ID = OBJECT_ID('{0}') AND NAME = 'DATA_PARA_TRANSFERENCIA') 
                                                                                BEGIN 
                                                                                    ALTER TABLE {0} ADD DATA_PARA_TRANSFERENCIA DATETIME NULL DEFAULT GETDATE() 
                                                                                    EXECUTE('UPDATE {0} SET DATA_PARA_TRANSFERENCIA = GETDATE() WHERE DATA_PARA_TRANSFERENCIA IS NULL') 
                                                                                    EXECUTE('CREATE TRIGGER LXDT_{0} ON {0} FOR UPDATE AS 
                                                                                BEGIN 
                                                                                    IF UPDATE(DATA_PARA_TRANSFERENCIA) RETURN 
                                                                                    UPDATE {0} SET DATA_PARA_TRANSFERENCIA = GETDATE() 
                                                                                      FROM {0} A INNER JOIN INSERTED B ON {1} 
                                                                                      WHERE B.DATA_PARA_TRANSFERENCIA IS NULL OR A.DATA_PARA_TRANSFERENCIA = B.DATA_PARA_TRANSFERENCIA END') 
                                                                                END", column.Item1, column.Item2);

                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception e)
                                {
                                    TrackingLog.SaveLog(ManagerUser, string.Format("Error  SYSCOLUMNS x104 :{0}", e.GetCompleteExceptionMessage()), false);
                                }

                                command.CommandTimeout = 30;
                                // The billing store parameter is bound as one string, so
                                // CODIGO_FILIAL is compared with the whole text. FILIAL is empty
                                // when nothing matches.
                                SetParameter(command, "@CodigoFilial", billingStoreCode);
                                command.CommandText = "SELECT FILIAL FROM LOJAS_VAREJO WHERE CODIGO_FILIAL = @CodigoFilial";
                                billingStore = ((string)command.ExecuteScalar() ?? "").Trim();
                            }

                            // Carrier rates: one row per carrier price table, CEP range and weight
                            // band. Rows are limited to active carriers, the billing store as
                            // FILIAL_ORIGEM, price tables without VALIDADE or valid today, and
                            // rows where any of four tables changed since _StartTime. CarrierId
                            // joins carrier and table as 'CARRIER - TABLE', BusinessDays defaults
                            // to 1, and Weight is PESO / 1000 to four places, so 2500 gives
                            // 2.5000.
                            var carrierQuery = @" 
                                                SELECT RTRIM(A.TRANSPORTADORA) + ' - ' + B.TABELA_PRECO_FRETE AS CarrierId, 
                                                       B.TABELA_PRECO_FRETE AS CarrierName, 
                                                       A.TRANSPORTADORA AS ShippingName, 
                                                       D.CEP_INICIAL AS ZipStart, 
                                                       D.CEP_FINAL AS ZipEnd, 
                                                       ISNULL(C.PRAZO_TRANSPORTADORA, 1) AS BusinessDays, 
                                                       CONVERT(DECIMAL(9, 4), E.PESO / 1000.0000) AS Weight, 
                                                       E.VALOR_FAIXA_PESO AS Price 
                                                  FROM TRANSPORTADORAS A 
                                            INNER JOIN TRANSPORTADORA_FRETE_PRECO B ON A.TRANSPORTADORA = B.TRANSPORTADORA 
                                            INNER JOIN TRANSPORTADORA_FRETE_LOCALIDADE C ON B.TRANSPORTADORA = C.TRANSPORTADORA AND B.TABELA_PRECO_FRETE = C.TABELA_PRECO_FRETE 
                                            INNER JOIN REGIOES_CEP D ON C.REGIAO_CEP = D.REGIAO_CEP 
                                            INNER JOIN TRANSPORTADORA_FRETE_FAIXA_PESO E ON B.TRANSPORTADORA = E.TRANSPORTADORA AND B.TABELA_PRECO_FRETE = E.TABELA_PRECO_FRETE AND C.FILIAL_ORIGEM = E.FILIAL_ORIGEM AND D.REGIAO_CEP = E.REGIAO_CEP 
                                                 WHERE A.INATIVO = 0 AND C.FILIAL_ORIGEM = '" + billingStore + "' AND (B.VALIDADE IS NULL OR B.VALIDADE >= '" + DateTime.Today.ToString("yyyyMMdd") + "')  AND (A.DATA_PARA_TRANSFERENCIA >= '" + this._StartTime + @"' OR B.DATA_PARA_TRANSFERENCIA >= '" + this._StartTime + @"' OR C.DATA_PARA_TRANSFERENCIA >= '" + this._StartTime + @"' OR E.DATA_PARA_TRANSFERENCIA >= '" + this._StartTime + "')";

                            this._RowsAffected += SqlTableDumper.DumpTableToFile(connection, carrierQuery, string.Format(@"{0}\{1}", this._WorkingFolder, "EcommerceCarrier.csv"));

                            this.SaveLogTracking("comando sql EcommerceCarrier :  " + carrierQuery);

                            this.SaveLogTracking("processo 15 SELECT RTRIM(A.TRANSPORTADORA)");
                            SqlHelper.KeepOpen = false;
                            connection.Close();
                        }
                    }

                    // Image labels are exported only when an image path is given and the optional
                    // function exists.
                    if (!string.IsNullOrWhiteSpace(imagePath))
                    {
                        using (var connection = new SqlConnection(ConnectionString))
                        {
                            SqlHelper.OpenConnection(connection);
                            if (connection == null || connection.State != ConnectionState.Open) return;
                            SqlHelper.KeepOpen = true;

                            using (var command = connection.CreateCommand())
                            {
                                command.CommandText = "SELECT OBJECT_ID('GalritecEcommerceImageLabel')";

                                if (command.ExecuteScalar() != DBNull.Value)
                                {
                                    try
                                    {
                                        command.CommandText = "SELECT A.SiteName, A.FileSequence, A.Label, A.DesignerCode, A.ProductType, A.IsMain FROM dbo.GalritecEcommerceImageLabel('" + this._StartTime + "') A";

                                        this._RowsAffected += SqlTableDumper.DumpTableToFile(connection, command.CommandText, string.Format(@"{0}\{1}", this._WorkingFolder, "EcommerceSiteImageLabel.csv"));
                                    }
                                    catch (Exception e)
                                    {
                                        TrackingLog.SaveLog(ManagerUser, string.Format("Error x106 :{0}", e.GetCompleteExceptionMessage()), false);
                                    }
                                }
                            }

                            SqlHelper.KeepOpen = false;
                            connection.Close();
                        }
                    }

                    // Color-mapping export from the optional function, filtered by _StartTime.
                    // Errors are logged and the export continues.
                    using (var connection = new SqlConnection(ConnectionString))
                    {
                        SqlHelper.OpenConnection(connection);
                        if (connection == null || connection.State != ConnectionState.Open) return;
                        SqlHelper.KeepOpen = true;

                        using (var command = connection.CreateCommand())
                        {
                            command.CommandText = "SELECT OBJECT_ID('GalritecEcommerceSkuColor')";

                            if (command.ExecuteScalar() != DBNull.Value)
                            {
                                try
                                {
                                    command.CommandText = "SELECT A.Color, A.EcommerceColor FROM dbo.GalritecEcommerceSkuColor('" + this._StartTime + "') A";

                                    this.SaveLogTracking("comando sql EcommerceSiteSkuColor :  " + command.CommandText);

                                    this._RowsAffected += SqlTableDumper.DumpTableToFile(connection, command.CommandText, string.Format(@"{0}\{1}", this._WorkingFolder, "EcommerceSiteSkuColor.csv"));
                                }
                                catch (Exception e)
                                {
                                    TrackingLog.SaveLog(ManagerUser, string.Format("Error x107 :{0}", e.GetCompleteExceptionMessage()), false);
                                }
                            }
                        }

                        SqlHelper.KeepOpen = false;
                        connection.Close();
                    }

                    // Promotion step: refresh the control table through the optional procedure,
                    // then dump collections changed since _StartTime. Any error is logged, and the
                    // remaining steps continue.
                    try
                    {
                        using (var connection = new SqlConnection(ConnectionString))
                        {
                            SqlHelper.OpenConnection(connection);
                            if (connection == null || connection.State != ConnectionState.Open) return;
                            SqlHelper.KeepOpen = true;

                            using (var command = connection.CreateCommand())
                            {
                                command.CommandText = "SELECT OBJECT_ID('GalritecEcommercePromoUpdate')";

                                if (command.ExecuteScalar() != DBNull.Value)
                                {
                                    command.CommandTimeout = 240;
                                    command.CommandType = CommandType.StoredProcedure;
                                    command.CommandText = "GalritecEcommercePromoUpdate";

                                    command.Parameters.Add(new SqlParameter("@Baseline", DateTimeBrazil.Now));

                                    command.ExecuteNonQuery();

                                    command.CommandText = "SELECT A.CollectionCode, A.StartDate FROM GalritecEcommercePromoControl A WHERE A.ChangedDate >= '" + this._StartTime + "'";

                                    this.SaveLogTracking("comando sql EcommercePromo :  " + command.CommandText);

                                    this._RowsAffected += SqlTableDumper.DumpTableToFile(connection, command.CommandText, string.Format(@"{0}\{1}", this._WorkingFolder, "EcommercePromo.csv"));
                                }
                            }

                            SqlHelper.KeepOpen = false;
                            connection.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        TrackingLog.SaveLog(ManagerUser, string.Format("Error x108 :{0}", ex.GetCompleteExceptionMessage()), false);
                    }

                    try
                    {
                        using (var connection = new SqlConnection(ConnectionString))
                        {
                            SqlHelper.OpenConnection(connection);
                            if (connection == null || connection.State != ConnectionState.Open) return;
                            SqlHelper.KeepOpen = true;

                            using (var command = connection.CreateCommand())
                            {
                                command.CommandText = "SELECT OBJECT_ID('GalritecEcommercePromoExceptionControl')";

                                // Creates the promotion-exception control table, keyed by
                                // ProductCode, when it is missing.
                                if (command.ExecuteScalar() == DBNull.Value)
                                {
                                    try
                                    {
                                        command.CommandText = @"CREATE TABLE dbo.GalritecEcommercePromoExceptionControl (ProductCode varchar(20) NOT NULL, StartDate datetime NOT NULL, EndDate datetime NOT NULL, ChangedDate datetime NOT NULL)";
                                        command.ExecuteNonQuery();
                                        command.CommandText = "ALTER TABLE dbo.GalritecEcommercePromoExceptionControl ADD CONSTRAINT PK_GalritecEcommercePromoExceptionControl PRIMARY KEY CLUSTERED (ProductCode)";
                                        command.ExecuteNonQuery();
                                        command.CommandText = "GRANT SELECT ON dbo.GalritecEcommercePromoExceptionControl TO public";
                                        command.ExecuteNonQuery();
                                    }
                                    catch (Exception e)
                                    {
                                        TrackingLog.SaveLog(ManagerUser, string.Format("Error x110 :{0}", e.GetCompleteExceptionMessage()), false);
                                    }
                                }
                            }

                            using (var command = connection.CreateCommand())
                            {
                                command.CommandText = "SELECT OBJECT_ID('GalritecEcommercePromoExceptionUpdate')";

                                // When the procedure already exists, its script is run again with
                                // CREATE PROCEDURE replaced by ALTER PROCEDURE. The stored
                                // definition is therefore refreshed from the embedded script on
                                // every run.
                                if (command.ExecuteScalar() == DBNull.Value)
                                {
                                    try
                                    {
                                        using (var sr = Assembly.GetExecutingAssembly().GetManifestResourceStream("Galritec.Integrador.Framework.GalritecEcommercePromoExceptionUpdate.sql"))
                                        {
                                            using (var reader = new StreamReader(sr))
                                            {
                                                command.CommandText = reader.ReadToEnd();
                                            }
                                        }

                                        command.ExecuteNonQuery();
                                        command.CommandText = "GRANT EXECUTE ON dbo.GalritecEcommercePromoExceptionUpdate TO public";
                                        command.ExecuteNonQuery();
                                    }
                                    catch (Exception e)
                                    {
                                        TrackingLog.SaveLog(ManagerUser, string.Format("Error x110 :{0}", e.GetCompleteExceptionMessage()), false);
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        using (var sr = Assembly.GetExecutingAssembly().GetManifestResourceStream("Galritec.Integrador.Framework.GalritecEcommercePromoExceptionUpdate.sql"))
                                        {
                                            using (var reader = new StreamReader(sr))
                                            {
                                                command.CommandText = reader.ReadToEnd().Replace("CREATE PROCEDURE", "ALTER PROCEDURE");
                                            }
                                        }

                                        command.ExecuteNonQuery();
                                        command.CommandText = "GRANT EXECUTE ON dbo.GalritecEcommercePromoExceptionUpdate TO public";
                                        command.ExecuteNonQuery();
                                    }
                                    catch (Exception e)
                                    {
                                        TrackingLog.SaveLog(ManagerUser, string.Format("Error x111 :{0}", e.GetCompleteExceptionMessage()), false);
                                    }
                                }
                            }

                            // Runs the exception procedure without checking that it exists. If
                            // creation failed, this throws, and the catch below logs it and skips
                            // the dump.
                            using (var command = connection.CreateCommand())
                            {
                                command.CommandTimeout = 240;
                                command.CommandType = CommandType.StoredProcedure;
                                command.CommandText = "GalritecEcommercePromoExceptionUpdate";

                                command.Parameters.Add(new SqlParameter("@Baseline", DateTimeBrazil.Now));

                                command.ExecuteNonQuery();
                            }

                            // Dumps the product exceptions changed since _StartTime, with their
                            // start and end dates.
                            using (var command = connection.CreateCommand())
                            {
                                command.CommandText = "SELECT OBJECT_ID('GalritecEcommercePromoExceptionControl')";
                                if (command.ExecuteScalar() != DBNull.Value)
                                {
                                    try
                                    {
                                        command.CommandText = @"SELECT A.ProductCode, A.StartDate, A.EndDate 
                                                              FROM GalritecEcommercePromoExceptionControl A 
                                                             WHERE A.ChangedDate >= '" + this._StartTime + "'";

                                        this._RowsAffected += SqlTableDumper.DumpTableToFile(connection, command.CommandText, string.Format(@"{0}\{1}", this._WorkingFolder, "EcommercePromoException.csv"));
                                    }
                                    catch (Exception e)
                                    {
                                        TrackingLog.SaveLog(ManagerUser, string.Format("Error GalritecEcommercePromoExceptionControl :{0}", e.GetCompleteExceptionMessage()), false);
                                    }
                                }
                            }

                            SqlHelper.KeepOpen = false;
                            connection.Close();
                        }
                    }
                    catch (Exception e)
                    {
                        TrackingLog.SaveLog(ManagerUser, string.Format("Error :{0}", e.GetCompleteExceptionMessage()), false);
                    }
                }
                finally
                {
                    SaveLogTracking("Inicio=>LoadImagesFile");

                    this.LoadImagesFile(imagePath, imageMovePath, true, startTime.Value);

                    SaveLogTracking("Fim=>LoadImagesFile");

                    SaveLogTracking("Inicio=>Convertendo DataTable");
                    // ProcessImage is converted after LoadImagesFile, so the CSV reflects the
                    // state that call left. The DataTableReader overload of DumpTableToFile writes
                    // it the same way as the SQL dumps.
                    var dtb = Util.ConvertToDataTable(ProcessImage);
                    SaveLogTracking("Fim=>Convertendo DataTable");

                    this._RowsAffected += SqlTableDumper.DumpTableToFile(new DataTableReader(dtb), string.Format(@"{0}\{1}", this._WorkingFolder, "ProcessImage.csv"));
                    SaveLogTracking(string.Format("Inicio=>Total de registros :{0}", _RowsAffected));
                    SaveLogTracking(string.Format("Fim=>Total de registros :{0}", _RowsAffected));

                    SaveLogTracking("Inicio=>Compactando imagens");
                    // Compression comes after every CSV, including ProcessImage.csv, has been
                    // written, so the archive sent next holds them all.
                    this.CompressFiles();
                    SaveLogTracking("Fim=>Compactando imagens");

                    SaveLogTracking("Inicio=>Envio dos arquivos para Api Galritec");
                    this.SendFile((int)TenantLoadTypeEnum.EcommerceInventory, ManagerUser.ClientToken.ClientId);
                    SaveLogTracking("Fim=>Envio dos arquivos para Api Galritec");

                    if (!string.IsNullOrWhiteSpace(imagePath))
                    {
                        SaveLogTracking("Inicio=>Envio das imagens");

                        // Images are sent after the data files, using the same start time.
                        this.SendImage(imagePath, imageMovePath, startTime.Value);

                        SaveLogTracking("Fim=>Envio das imagens");
                    }
                }
            }
            catch (Exception ex)
            {
                TrackingLog.SaveLog(ManagerUser, string.Format("Error :{0}", ex.GetCompleteExceptionMessage()), false);
                this.ProcessErrorResult.Error.Add(new ProcessMessageResult(string.Format("Error: {0}", ex.Message)));
            }
        }

        #endregion

        /// <summary>
        /// Quartz 3 entry point: runs Execute and hands Quartz a completed task.
        /// </summary>
        System.Threading.Tasks.Task IJob.Execute(IJobExecutionContext context)
        {
            // Execute does all its work synchronously before the completed task is returned, so
            // the scheduler sees the job end only after the work finishes.
            Execute(context);
            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>
        /// Scheduler entry point for both jobs. The lock on SyncBase._Lock, taken through the type,
        /// lets only one holder run at a time, and a 5-second sleep precedes each run. The job key
        /// name with the user id removed picks the action: key 'Sync42' for IdUser 42 gives 'Sync'.
        /// Settings are loaded from the IdUser in the job data before the switch, replacing
        /// ManagerUser.
        /// </summary>
        public void Execute(IJobExecutionContext context)
        {
            lock (SyncBase._Lock)
            {
                try
                {
                    Thread.Sleep(5000);
                    // This first log line uses whatever ManagerUser was loaded before, because the
                    // user for this job is loaded only below.
                    TrackingLog.SaveLog(ManagerUser, string.Format("Inicio Ecommerce metodo Execute: {0}", context.JobDetail.Key.Name.Replace(ManagerUser.IdUser.ToString(), string.Empty)), false);
                    var idUser = context.JobDetail.JobDataMap.GetInt("IdUser");
                    if (idUser <= 0)
                    {
                        TrackingLog.SaveLog(ManagerUser, "Error idUser <= 0 sai fora porque está zero metodo: Execute do Ecommerce", false);
                        return;
                    }
                    LoadSettingsManagerUserById(idUser);
                    // When ManagerUser is null after loading, the run stops with a log entry.
                    if (this.ManagerUser == null)
                    {
                        TrackingLog.SaveLog(ManagerUser, "Error this.ManagerUser == null metodo: Execute do Ecommerce", false);
                        return;
                    }
                    // Only 'Sync' and 'Upload' do work. Any other remainder falls through with
                    // just the start and end log lines.
                    switch (context.JobDetail.Key.Name.Replace(ManagerUser.IdUser.ToString(), string.Empty))
                    {
                        case "Sync":
                            try
                            {
                                // Each flag is turned into text and parsed back with bool.Parse,
                                // so its text must read True or False. A failure in the sync is
                                // logged with the tracking flag set to true.
                                this.EcommerceSync(bool.Parse(ManagerUser.EcommerceRequestSync.ToString() ?? "false"),
                                    bool.Parse(ManagerUser.EcommerceDownload.ToString() ?? "false"));
                            }
                            catch (Exception e)
                            {
                                TrackingLog.SaveLog(this.ManagerUser, @"Falha no metodo this.UploadProduct " + e.GetCompleteExceptionMessage(), true);
                            }
                            break;
                        case "Upload":
                            try
                            {
                                // Image paths are passed only when SendImage is on. Otherwise,
                                // empty strings make EcommerceUpload skip the image-label dump and
                                // SendImage.
                                this.EcommerceUpload(bool.Parse(this.ManagerUser.EcommerceUploadInventory.ToString() ?? "false"),
                                    bool.Parse(this.ManagerUser.EcommerceUploadShipping.ToString() ?? "false"),
                                                    bool.Parse(this.ManagerUser.SendImage.ToString() ?? "false") ? this.ManagerUser.SendImagePath : "",
                                                    bool.Parse(this.ManagerUser.SendImage.ToString() ?? "false") ? this.ManagerUser.MoveImagePath : "");
                            }
                            catch (Exception ex)
                            {
                                TrackingLog.SaveLog(this.ManagerUser, string.Format("Error Upload:{0}", ex.GetCompleteExceptionMessage()), false);
                            }
                            break;
                    }
                    TrackingLog.SaveLog(ManagerUser, string.Format("Fim Ecommerce metodo Execute: {0}", context.JobDetail.Key.Name.Replace(ManagerUser.IdUser.ToString(), string.Empty)), false);
                }
                catch (Exception ex)
                {
                    // Errors outside the two actions are recorded, logged and raised through
                    // OnError. The lock is released when the block exits.
                    this.ProcessErrorResult.Error.Add(new ProcessMessageResult(string.Format("Error: {0}", ex.Message)));
                    TrackingLog.SaveLog(ManagerUser, string.Format("Error:{0}", ex.GetCompleteExceptionMessage()), false);
                    OnError(new UnhandledExceptionEventArgs(ex, false));
                }
            }
        }

        /// <summary>
        /// Returns the error collector that the catch blocks in this class add to.
        /// </summary>
        public ProcessErrorResult ProcessResult()
        {
            return this.ProcessErrorResult;
        }
    }
}
