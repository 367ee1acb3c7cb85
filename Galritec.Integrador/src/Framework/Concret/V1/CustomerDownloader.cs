/*
 * Downloads customer updates, reads them from UploadCustomer\Statistics.json and writes each one
 * into CLIENTES_VAREJO over a single SQL Server connection. Each update's document is matched
 * against both CPF_CGC and CODIGO_CLIENTE after punctuation is removed. Every matching customer
 * code is updated in place; when nothing matches, a new row keyed by the document is inserted, but
 * only if a store name is present. A failure on one update or insert is logged, and the item loop
 * goes on.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Galritec.Catalog;
using Galritec.Cloud.Model;
using Galritec.Model;
using Galritec.ServiceClient;

#endregion

namespace Galritec.Integrador.Framework.Concret.V1
{
  internal class CustomerDownloader : BaseDownloader<CustomerUpdateInfo>
  {
    public CustomerDownloader(ManagerUserModel managerUser, ILogAppender logger, GalritecServiceClient client)
      : base(managerUser, logger, client)
    {
      _name = "Download de Clientes";
    }

    /// <summary>
    /// Unlike the base version, it calls ClearFolder on its own folder before downloading. It names
    /// the zip CustomerDownload-{StatsId}.zip, for example CustomerDownload-42.zip for StatsId 42.
    /// </summary>
    public override void Extract(string url, string basePath)
    {
      ClearFolder(basePath + "UploadCustomer");
      DownloadFile(url, basePath + "UploadCustomer", string.Format("CustomerDownload-{0}.zip", StatsId));

      var f = basePath + "UploadCustomer\\Statistics.json";
      // When the JSON file is missing, _list is empty rather than null, so the loop in Load runs
      // zero times.
      if (!File.Exists(f))
      {
        // enviar email de notificação de exceção => integrador
        ElasticEmail.SendMessage(Settings.Get("Remoto usuário"), "Exceção na sincronização UploadCustomer", "Statistics.json not found ", bool.Parse(Settings.Get("Utilizar proxy") ?? "false"));
        _list = new List<CustomerUpdateInfo>();
        return;
      }

      var list = new List<CustomerUpdateInfo>();

      // The file is read with the system default encoding, and Newtonsoft deserializes the whole
      // array in one pass.
      using (var sr = new StreamReader(f, Encoding.Default))
      {
        var serializer = new JsonSerializer();
        list = (List<CustomerUpdateInfo>)serializer.Deserialize(sr, typeof(List<CustomerUpdateInfo>));
      }

      _list = list;
    }

    /// <summary>
    /// Depends on Extract having filled _list. One connection serves every item, and no transaction
    /// is used, so each UPDATE or INSERT stands on its own.
    /// </summary>
    public override void Load()
    {
      using (var connection = new System.Data.SqlClient.SqlConnection(ConnectionString))
      {
        SqlHelper.OpenConnection(connection);

        // If the connection did not end up open, the method returns without touching the database.
        if (connection == null || connection.State != ConnectionState.Open)
          return;

        SqlHelper.KeepOpen = true;

        foreach (var item in _list)
        {
          // Codes are collected into a list and the reader is disposed before any UPDATE runs, so
          // the connection has no open reader while those commands execute on it.
          var codigosClientes = new List<string>();
          using (var command = connection.CreateCommand())
          {
            // Both columns are trimmed and stripped of '.', '-' and '/' before the comparison, so
            // a stored '123.456.789-01' matches a Document of '12345678901'. The Document itself
            // is compared as given. ISNULL turns a NULL column into '', so a null or empty
            // Document matches rows whose column is NULL or empty.
            command.CommandText = "SELECT CODIGO_CLIENTE FROM CLIENTES_VAREJO WITH (NOLOCK) WHERE ISNULL(REPLACE(REPLACE(REPLACE(LTRIM(RTRIM(CPF_CGC)), '.', ''), '-', ''), '/', ''), '') = @Document OR ISNULL(REPLACE(REPLACE(REPLACE(LTRIM(RTRIM(CODIGO_CLIENTE)), '.', ''), '-', ''), '/', ''), '') = @Document";
            command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Document", item.Document ?? ""));
            using (var reader = command.ExecuteReader())
            {
              while (reader.Read())
                codigosClientes.Add(reader.GetString(0).Trim());
            }
          }

          // If any code matches, only updates happen for this item. Each code gets its own
          // command, so one document that matches several rows updates all of them.
          if (codigosClientes.Count > 0)
          {
            //atualizar_se_existe
            foreach (var codigo in codigosClientes)
            {
              using (var command = connection.CreateCommand())
              {
                command.CommandTimeout = 60;
                // Every listed column is overwritten, with empty strings where the incoming field
                // is null, and DATA_PARA_TRANSFERENCIA is set to the literal '19000101'. FILIAL
                // and CADASTRAMENTO are left unchanged.
                command.CommandText = @"UPDATE CLIENTES_VAREJO 
                                           SET CLIENTE_VAREJO = @ClienteVarejo, 
                                               CPF_CGC = @CpfCgc, PF_PJ = @PfPj, 
                                               CEP = @Cep, 
                                               ENDERECO = @Endereco, 
                                               NUMERO = @Numero, 
                                               COMPLEMENTO = @Complemento, 
                                               BAIRRO = @Bairro, 
                                               CIDADE = @Cidade, 
                                               UF = @Uf, 
                                               PAIS = @Pais, 
                                               EMAIL = @Email, 
                                               RG_IE = @RgIe, 
                                               ANIVERSARIO = @Aniversario, 
                                               DDD = @Ddd, 
                                               TELEFONE = @Telefone, 
                                               CELULAR = @Celular, 
                                               SEXO = @Sexo, 
                                               PROFISSAO = @Profissao, 
                                               ESTADO_CIVIL = @EstadoCivil, 
                                               DATA_PARA_TRANSFERENCIA = '19000101' 
                                         WHERE CODIGO_CLIENTE = @CodigoCliente";
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClienteVarejo", item.CustomerName ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CpfCgc", item.Document));
                // An 11-character document is flagged as a person (CPF); any other length, for
                // example a 14-digit CNPJ, as a company. A null Document counts as a company.
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PfPj", (item.Document ?? "").Length == 11));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Cep", item.ZipCode ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Endereco", item.Address ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Numero", item.Number ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Complemento", item.AdditionalInfo ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Bairro", item.Address2 ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Cidade", item.City ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Uf", item.State ?? ""));
                // A null country is written as BRASIL, while other null text fields become empty
                // strings.
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pais", item.Country ?? "BRASIL"));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Email", item.EmailAddress ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RgIe", item.CustomerDocument2 ?? ""));
                // DBNull.Value is used for a null BirthDate because ADO.NET treats a parameter
                // whose Value is null as not supplied.
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Aniversario", SqlDbType.DateTime) { IsNullable = true, Value = item.BirthDate ?? (object)DBNull.Value });
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Ddd", item.AreaCode ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Telefone", item.PhoneNumber ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Celular", item.MobilePhoneNumber ?? ""));
                // Gender 1 maps to M, 2 to F, and any other value, such as 0, to an empty string.
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Sexo", item.Gender == 1 ? "M" : (item.Gender == 2 ? "F" : "")));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Profissao", item.Job ?? ""));
                // MaritalState 1 and 2 pass through as text. Every other value, such as 0 or 5, is
                // written as 3.
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EstadoCivil", item.MaritalState == 1 ? "1" : (item.MaritalState == 2 ? "2" : "3")));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CodigoCliente", codigo));
                // An update failure is only written to the tracking log for ManagerUser and is not
                // passed to OnError, unlike an insert failure.
                try
                {
                  command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                  TrackingLog.SaveLog(ManagerUser, ex.GetCompleteExceptionMessage(false), false);
                }
              }
            }
          }
          else
          {
            // An unmatched document is inserted only when StoreName has text. Otherwise the item
            // is skipped and nothing is logged.
            if (!string.IsNullOrWhiteSpace(item.StoreName))
            {
              //apenas_inserir
              using (var command = connection.CreateCommand())
              {
                command.CommandTimeout = 60;
                command.CommandText = @"INSERT INTO CLIENTES_VAREJO 
                                                    (CODIGO_CLIENTE, 
                                                     CPF_CGC, 
                                                     CLIENTE_VAREJO, 
                                                     FILIAL, 
                                                     PF_PJ, 
                                                     CEP, 
                                                     ENDERECO, 
                                                     NUMERO, 
                                                     COMPLEMENTO, 
                                                     BAIRRO, 
                                                     CIDADE, 
                                                     UF, 
                                                     PAIS, 
                                                     EMAIL, 
                                                     RG_IE, 
                                                     ANIVERSARIO, 
                                                     DDD, 
                                                     TELEFONE, 
                                                     CELULAR, 
                                                     SEXO, 
                                                     PROFISSAO, 
                                                     ESTADO_CIVIL, 
                                                     CADASTRAMENTO, 
                                                     DATA_PARA_TRANSFERENCIA
                                                     ) 
                                              VALUES 
                                                    (@CodigoCliente, 
                                                     @CpfCgc, 
                                                     @ClienteVarejo, 
                                                     @Filial, 
                                                     @PfPj, 
                                                     @Cep, 
                                                     @Endereco, 
                                                     @Numero, 
                                                     @Complemento, 
                                                     @Bairro, 
                                                     @Cidade, 
                                                     @Uf, 
                                                     @Pais, 
                                                     @Email, 
                                                     @RgIe, 
                                                     @Aniversario, 
                                                     @Ddd, 
                                                     @Telefone, 
                                                     @Celular, 
                                                     @Sexo, 
                                                     @Profissao, 
                                                     @EstadoCivil, 
                                                     @Cadastramento, 
                                                     '19000101'
                                                     )";
                // The raw Document becomes both the customer code and CPF_CGC. When it has no '.',
                // '-', '/' or edge spaces, a later item with the same Document finds this row
                // through the CODIGO_CLIENTE comparison and updates it instead of inserting it
                // again.
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CodigoCliente", item.Document));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CpfCgc", item.Document));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClienteVarejo", item.CustomerName ?? ""));
                // StoreName fills FILIAL, a column that the update branch never changes.
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Filial", item.StoreName));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PfPj", (item.Document ?? "").Length == 11));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Cep", item.ZipCode ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Endereco", item.Address ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Numero", item.Number ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Complemento", item.AdditionalInfo ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Bairro", item.Address2 ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Cidade", item.City ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Uf", item.State ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pais", item.Country ?? "BRASIL"));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Email", item.EmailAddress ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RgIe", item.CustomerDocument2 ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Aniversario", SqlDbType.DateTime) { IsNullable = true, Value = item.BirthDate ?? (object)DBNull.Value });
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Ddd", item.AreaCode ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Telefone", item.PhoneNumber ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Celular", item.MobilePhoneNumber ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Sexo", item.Gender == 1 ? "M" : (item.Gender == 2 ? "F" : "")));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Profissao", item.Job ?? ""));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EstadoCivil", item.MaritalState == 1 ? "1" : (item.MaritalState == 2 ? "2" : "3")));
                // DateTime.Today gives the local date with a time of 00:00.
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Cadastramento", DateTime.Today));

                // An insert failure is both written to the tracking log and passed to OnError as
                // non-terminating.
                try
                {
                  command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                  SaveLogTracking("Erro:" + ex.GetCompleteExceptionMessage(false));
                  OnError(new UnhandledExceptionEventArgs(ex, false));
                }
              }
            }
          }
        }

        // These lines run only when no exception escapes the loop. If one does, the using block
        // still disposes the connection.
        SqlHelper.KeepOpen = false;
        connection.Close();
      }
    }

    /// <summary>
    /// Passes query.DateTime to StartCustomerDownload and keeps the returned id in StatsId. Extract
    /// uses that id to name the zip, and SignalizeDownloadIsComplete passes it to EndStatistics.
    /// </summary>
    public override int SignalizeToDownload(SignalizationArguments query)
    {
      StatsId = _client.StartCustomerDownload(query.DateTime);
      return StatsId;
    }
  }
}
