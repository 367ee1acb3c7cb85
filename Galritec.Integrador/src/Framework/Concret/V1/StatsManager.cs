/*
 * Coordinates a statistics run. Each registered download handler asks the service to build a data
 * file, and the manager polls until the files are ready or a timeout passes. Each handler then
 * extracts its file, confirms the download, loads it into the local database and reports its last
 * error. The date comes from SyncBase unless SetArguments was called first with explicit
 * arguments, and SyncBase also supplies the connection string, base folder and the final
 * FinishDownload call. Any exception aborts the run, marks every remaining handler complete and
 * reports through SyncBase.OnError.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using Galritec.Model;
using Galritec.ServiceClient;

namespace Galritec.Integrador.Framework.Concret.V1
{
    /// <summary>
    /// Instances keep state across runs: Handlers loses entries whose files never got ready, and
    /// _arguments stays set after the first run, so a later GetDataAndLoad reuses the same date.
    /// </summary>
    internal class StatsManager<T> : IStatsManager
    {
        private ILogAppender _logger;
        private GalritecServiceClient _client;
        private IList<IDownloadHandler> Handlers;
        private SyncBase _sync;
        private SignalizationArguments _arguments;
        private TenantLoadTypeEnum _type;

        public StatsManager(ILogAppender logger, GalritecServiceClient client, SyncBase sync, TenantLoadTypeEnum? type = null)
        {
            _logger = logger;
            _client = client;
            _sync = sync;
            // The load type is cast to byte for GetStartTime and FinishDownload, and it is
            // Statistics when no type is given.
            _type = type ?? TenantLoadTypeEnum.Statistics;

            Handlers = new List<IDownloadHandler>();
        }

        /// <summary>
        /// Adiciona um determinado componente
        /// </summary>
        /// <param name="downloadHandler"></param>
        public void AddComponent(IDownloadHandler downloadHandler)
        {
            _logger.Info($"Adicionando o componente que obtém o {downloadHandler.GetName()}");
            // Handlers are signalled, extracted and loaded in the order they were added.
            Handlers.Add(downloadHandler);
        }

        /// <summary>
        /// Defini a data contida na tabela tipo 5 como parametro
        /// </summary>
        public void SetArguments()
        {
            // Asks SyncBase for the start time of this load type for the current client and
            // version. A null result leaves _arguments unchanged, which makes GetDataAndLoad stop
            // early.
            DateTime? _date = _sync.GetStartTime((byte) _type,
                _sync.ManagerUser.ClientToken.ClientId, SyncBase.ClientVersion);

            if (!_date.HasValue)
            {
                _logger.Info("Não foi possível obter a Data de sincronização para dados de estatísticas.");
            }
            else
            {
                _arguments = new SignalizationArguments
                {
                    DateTime = _date.Value
                };
            }
        }

        /// <summary>
        /// Permite passar explicitamente a data para ser utilizado como parametro
        /// </summary>
        /// <param name="arguments"></param>
        public void SetArguments(SignalizationArguments arguments)
        {
            // Null is accepted; GetDataAndLoad then falls back to the SyncBase date.
            _arguments = arguments;
        }

        /// <summary>
        /// Para cada um dos Handler(Componentes) são adicionados Sinalização para ser feito o download no servidor
        /// Espera para que cada um dos componentes estejam completos para realizar processe os downloads e realizar a carga no banco local
        /// </summary>
        public void GetDataAndLoad()
        {
            var statsRequestList = new Dictionary<int, string>();
            try
            {
                // Explicit arguments win, and the SyncBase date is looked up only when none were
                // set. Without any date the run ends with no error reported.
                if (_arguments == null)
                    SetArguments();

                if (_arguments == null)
                    return;

                // With no handlers, the loops below do nothing, the wait returns an empty result
                // at once, and FinishDownload is still called. Tables are checked, and created
                // when any is missing, only when handlers exist. The result of the creation is not
                // checked.
                if (!Handlers.Any())
                {
                    _logger.Info("Nenhuma opção foi selecionada para fazer o download de estatística");
                }
                else if (!CheckTables())
                {
                    CreateDatabaseTables();
                }

                foreach (var item in Handlers)
                {
                    //Sinaliza ao servidor que deseja baixar estatísticas de acordo com os handler passados
                    _logger.Info($"Sinalizando o servidor para gerar o arquivo do componente: {item.GetName()}");
                    // Each handler also stores this id in its own StatsId, which later links it to
                    // its ready file URL.
                    var statsId = item.SignalizeToDownload(_arguments);
                    if (statsId > 0)
                    {
                        // Ids above zero are tracked. A duplicate id makes Dictionary.Add throw,
                        // and the outer catch ends the run.
                        statsRequestList.Add(statsId, item.GetName());
                    }
                    else
                    {
                        // A zero or negative id stops the whole run: handlers already signalled
                        // are not waited for, and FinishDownload is not called. The value -5 only
                        // adds a more specific log line.
                        if (statsId == -5)
                            _logger.Info($"Horário não permitido para executar o componente: {item.GetName()}");

                        _logger.Info($"Não foi possível solicitar ao servidor para seja gerado o arquivo de dados. statsId: {statsId}");
                        return;
                    }
                }

                //Aguarda os arquivos serem gerados
                var fileReadyUrlList = WaitAllFilesToBeReady(statsRequestList);

                //Verifica se existe algum item para o qual o arquivo não está pronto
                foreach (var item in Handlers.ToList())
                {
                    // Handlers whose file did not get ready, through timeout, server error or an
                    // unknown request, are marked complete and dropped. Iterating a ToList copy
                    // allows removing them inside the loop.
                    if (!fileReadyUrlList.ContainsKey(item.StatsId))
                    {
                        _logger.Info($"O arquivo para: '{item.GetName()}' não ficou pronto. Provalmente o timeout ocorreu antes da conclusão do arquivo");
                        item.SignalizeDownloadIsComplete();
                        Handlers.Remove(item);
                    }
                }

                //Realiza o download de todos os arquivos e procede com a carga no banco de dados
                foreach (var item in Handlers)
                {
                    _logger.Info($"Extraindo  o arquivo do componente: {item.GetName()}");
                    // The indexer finds every remaining handler, because handlers without a ready
                    // URL were removed above. The order is extract into the base folder, confirm
                    // to the server, load, then check errors. An exception in any step skips the
                    // remaining handlers through the outer catch.
                    item.Extract(fileReadyUrlList[item.StatsId], _sync._BaseFolder);

                    _logger.Info($"Sinalizando o servidor que o arquivo foi extraído com sucesso do componente: {item.GetName()}");
                    item.SignalizeDownloadIsComplete();

                    _logger.Info($"Realizando a carga do arquivo do componente: {item.GetName()}");
                    item.Load();

                    _logger.Info($"Verificando se houve alguma falha do componente: {item.GetName()}");
                    item.CheckLastError();
                }

                try
                {
                    _logger.Info($"Sinalizando o servidor que o processo de estatística foi concluído");
                    // FinishDownload runs only after every remaining handler has loaded. Its
                    // failure is only logged and is not reported through OnError.
                    _sync.FinishDownload((byte)_type, _sync.ManagerUser.ClientToken.ClientId);
                }
                catch (Exception exFinish)
                {
                    _logger.Info(exFinish.ToString());
                }
            }
            catch (Exception ex)
            {
                // On failure, every handler still in Handlers is marked complete, each call
                // guarded so one failure does not block the rest. The error is then added to
                // ProcessErrorResult and raised through OnError as non-terminating.
                _logger.Info(ex.ToString());
                foreach (var item in Handlers)
                {
                    try
                    {
                        item.SignalizeDownloadIsComplete();
                    }
                    catch { }
                }

                _sync.ProcessErrorResult.Error.Add(new ProcessMessageResult($"Error: {ex.Message}"));
                _sync.OnError(new UnhandledExceptionEventArgs(ex, false));
            }
        }

        /// <summary>
        /// Cria as tabelas caso não existam para que sejam populadas com as informações baixadas
        /// </summary>
        public bool CreateDatabaseTables()
        {
            // Returns false only when SyncBase.CreateDatabase throws; it does not check that the
            // connection opened, and GetDataAndLoad ignores the result.
            _logger.Info("Tentando criar tabelas de estatísticas no banco ERP");
            var ret = true;
            using (var sqlConn = new SqlConnection(_sync.ConnectionString))
            {
                SqlHelper.OpenConnection(sqlConn);
                SqlHelper.KeepOpen = true;
                try
                {
                    _sync.CreateDatabase(_sync.ConnectionString);
                }            
                catch (Exception e)
                {
                    ret = false;
                    _logger.Info($"{_sync.ManagerUser}Error: {e.GetExceptionMessages()}");
                }

                SqlHelper.KeepOpen = false;
                sqlConn.Close();

                return ret;
            }
        }

        /// <summary>
        /// Verificar se os tabelas que serão utilizadas nas estatísticas existem no ERP
        /// </summary>
        public bool CheckTables()
        {
            // Starts as true and turns false for each missing object. OBJECT_ID yields NULL, read
            // as DBNull, for an unknown name, so any one of the six missing gives false.
            var posExist = true;
            using (var sqlConn = new SqlConnection(_sync.ConnectionString))
            {
                SqlHelper.OpenConnection(sqlConn);
                // A connection that did not open returns false, which leads GetDataAndLoad to
                // attempt table creation.
                if (sqlConn == null || (sqlConn.State != System.Data.ConnectionState.Open))
                    return false;

                SqlHelper.KeepOpen = true;

                try
                {
                    _logger.Info(" Verificação da existência de objetos");
                    using (var comm = sqlConn.CreateCommand())
                    {
                        comm.CommandText = "SELECT OBJECT_ID('GALRITEC_FIDELIDADE_SALDO')";
                        if(comm.ExecuteScalar() is DBNull)
                        { 
                            _logger.Info(" objeto não encontrado SELECT OBJECT_ID('GALRITEC_FIDELIDADE_SALDO') ");
                            posExist = false;
                        }
                        comm.CommandText = "SELECT OBJECT_ID('GALRITEC_FIDELIDADE_SALDO_HISTORICO')";
                        if (comm.ExecuteScalar() is DBNull)
                        {
                            _logger.Info(" objeto não encontrado SELECT OBJECT_ID('GALRITEC_FIDELIDADE_SALDO_HISTORICO') ");
                            posExist = false;
                        }
                        comm.CommandText = "SELECT OBJECT_ID('GALRITEC_FIDELIDADE_MOVIMENTO')";
                        if (comm.ExecuteScalar() is DBNull)
                        {
                            _logger.Info(" objeto não encontrado SELECT OBJECT_ID('GALRITEC_FIDELIDADE_MOVIMENTO') ");
                            posExist = false;
                        }
                        comm.CommandText = "SELECT OBJECT_ID('GALRITEC_CAMPANHA')";
                        if (comm.ExecuteScalar() is DBNull)
                        {
                            _logger.Info(" objeto não encontrado SELECT OBJECT_ID('GALRITEC_CAMPANHA' ");
                            posExist = false;
                        }
                        comm.CommandText = "SELECT OBJECT_ID('GALRITEC_CAMPANHA_ATIVADA')";
                        if (comm.ExecuteScalar() is DBNull)
                        {
                            _logger.Info(" objeto não encontrado SELECT OBJECT_ID('GALRITEC_CAMPANHA_ATIVADA') ");
                            posExist = false;
                        }
                        comm.CommandText = "SELECT OBJECT_ID('GALRITEC_CAMPANHA_ITEM_ATIVADA')";
                        if (comm.ExecuteScalar() is DBNull)
                        {
                            _logger.Info(" objeto não encontrado SELECT OBJECT_ID('GALRITEC_CAMPANHA_ITEM_ATIVADA') ");
                            posExist = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    // An exception ends the checks early and the value found so far is returned,
                    // so objects not yet checked count as present.
                    _logger.Info($"Erro ao verificar as tabelas no banco ERP {e.GetExceptionMessages()}");
                }

                SqlHelper.KeepOpen = false;
                sqlConn.Close();
                return posExist;
            }
        }

        /// <summary>
        /// Lista a serem observada em relação a finalização do download
        /// </summary>
        /// <param name="statisticsRequestList">Dicionario com o item a ser observado</param>
        /// <returns>Dictionary of StatsId and URL</returns>
        private IDictionary<int, string> WaitAllFilesToBeReady(IDictionary<int, string> statisticsRequestList)
        {
            // Maps each ready id to the URL the server returns in Message. Ids that fail or stay
            // pending never reach the result, and the caller's dictionary is emptied as ids
            // resolve.
            var fileReadyUrlList = new Dictionary<int, string>();

            var start = DateTime.Now;
            var timeout = 720;
            _logger.Info($"Aguardando até {timeout} minutos para que todos os arquivos de estatística estejam prontos para download");

            var elapsedTimeInMiutes = 0d;
            // Elapsed time is measured after each sleep and polling round, so the last round can
            // start just under 720 minutes and end after it. A round of 10 s sleep plus 5 s of
            // status calls runs about four times a minute.
            while (statisticsRequestList.Count > 0 && (elapsedTimeInMiutes < timeout))
            {
                //Faz um verificação a cada 10 segundo
                Thread.Sleep(10000);

                // A ToList copy is used so resolved ids can be removed from the dictionary while
                // iterating.
                foreach (var item in statisticsRequestList.ToList())
                {
                    var statitics = _client.StatusStatistics(item.Key);
                    switch (statitics.Status)
                    {
                        // Status 0 means still pending; the id stays in the list for the next
                        // round.
                        case 0:
                            _logger.Info($"Aguarde... O arquivo ainda não está pronto para o componente: '{item.Value}'");
                            break;
                        // Statuses -1 and -2 drop the id for good, so its handler is later removed
                        // as not ready.
                        case -1:
                            _logger.Info($"Ocorreu o seguinte erro no servidor: {statitics.Message}. Componente: '{item.Value}'");
                            statisticsRequestList.Remove(item.Key);
                            break;
                        case -2:
                            _logger.Info($"A requisição não foi localizada no servidor: '{item.Value}'");
                            statisticsRequestList.Remove(item.Key);
                            break;
                        default:
                            // A positive status means ready, with the URL in Message. Any other
                            // negative value is logged and the id stays pending until the timeout.
                            if (statitics.Status > 0)
                            {
                                fileReadyUrlList.Add(item.Key, statitics.Message);
                                statisticsRequestList.Remove(item.Key);
                            }
                            else
                            {
                                _logger.Info($"Retorno desconhecido do servidor ao aguardar o arquivo do componente: '{item.Value}'. Valor retornado: {statitics.Status}");
                            }
                            break;
                    }
                }

                elapsedTimeInMiutes = DateTime.Now.Subtract(start).TotalMinutes;
                _logger.Info($"Aguardando por mais {timeout} minutos para que o(s) arquivo(s) de estatística(s) estejam pronto(s)");
            }

            return fileReadyUrlList;
        }

        public bool InitSync()
        {
            // Delegates to SyncBase with fixed "Statistics" names; no other member of this class
            // calls it.
            return _sync.InitSync("Statistics", "Statistics.zip");
        }
    }
}
