/*
 * Base class for a synchronisation agent that moves data between a local SQL Server database, a
 * remote web API and Azure blob storage. LoadSettingsManagerUserById must run first: it loads the
 * per-user settings into ManagerUser and builds Client, and nearly every other member dereferences
 * those two. An upload runs InitSync to prepare and empty the folders, writes CSV files into the
 * working folder (LoadImagesFile does this for image rows), runs CompressFiles to zip them into
 * the Sync folder, and runs SendFile to push the zip to a blob and confirm it. Downloads go
 * through DownloadFile, which extracts the package, and FinishDownload, which confirms it.
 * Failures are routed through OnError, which raises the Error event and, when running as a Windows
 * service, also writes to the event log and sends an e-mail.
 */
using Ionic.Zip;
using Microsoft.WindowsAzure.Storage.Auth;
using Microsoft.WindowsAzure.Storage.Blob;
using Microsoft.WindowsAzure.Storage.RetryPolicies;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using Galritec.Cloud.Model;
using Galritec.Framework;
using Galritec.Model;
using Galritec.ServiceClient;
using System.Threading;
using Galritec.Integrador.Framework;
using System.Net.Cache;
using System.Management;

namespace Galritec.Integrador
{
    public class SyncBase
    {
        /// <summary>
        /// Read once when the type is initialised from the executing assembly's version. It is sent
        /// as the clientVersion argument by both start-time requests.
        /// </summary>
        public static String ClientVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        /// <summary>
        /// Virtual hook that writes the text, prefixed with "Erro ", to the tracking log.
        /// Subclasses can override it to send these messages somewhere else.
        /// </summary>
        public virtual void SaveLogTracking(string pValue)
        {

            TrackingLog.SaveLog($"Erro {pValue}");
        }

        public Galritec.Integrador.Framework.ILoyaltyBase ClientService { get; set; }
        /// <summary>
        /// Serialised under the JSON name "ProcessImage". LoadImagesFile clears this list and
        /// refills it with one row per accepted image, then dumps it to ProcessImage.csv, so it
        /// only holds rows from the latest call.
        /// </summary>
        [JsonProperty(PropertyName = "ProcessImage")]
        public List<ProcessImage> ProcessImage
        {
            get { return _ProcessImage; }
            set { _ProcessImage = value; }
        }
        /// <summary>
        /// Read by GetHttpClient to decide whether requests go through the system default proxy.
        /// The value also decides whether that process-wide proxy is cleared.
        /// </summary>
        public bool UseProxy { get; set; }
        /// <summary>
        /// Static, so a single lock object is shared by every instance of this class and of its
        /// subclasses.
        /// </summary>
        protected static Object _Lock = new object();
        private List<ProcessImage> _ProcessImage = new List<ProcessImage>();

        private ManagerUserModel _ManagerUser;
        /// <summary>
        /// Per-user settings: remote URL and credentials, local database details, folders and image
        /// options. Most members dereference it without a null check, so it must be set before they
        /// are called.
        /// </summary>
        public ManagerUserModel ManagerUser { get { return _ManagerUser; } set { _ManagerUser = value; } }

        private GalritecServiceClient _Client;
        /// <summary>
        /// Typed service client. It is created lazily by LoadSettingsManagerUserById or by the
        /// parameterless GetAccessToken when still null, and is never replaced after that.
        /// </summary>
        public GalritecServiceClient Client { get { return _Client; } set { _Client = value; } }

        /// <summary>
        /// <para>Inicializa variáveis de classe a partir das configurações de sistema.</para>
        /// <para>
        /// <see cref="ManagerUser">ManagerUser</see>, 
        /// <see cref="_Client">GalritecServiceClient</see>
        /// </para>
        /// </summary>
        /// <param name="IdUser">id do usuário</param>
        public void LoadSettingsManagerUserById(int IdUser)
        {
            // The stored value is JSON for a DefaultSettings object that holds a list of users. A
            // missing value becomes "" and the method returns at once, leaving ManagerUser and
            // Client unchanged.
            var jsonData = Settings.Get(RegisterWindowsKeyName._keYNameListByUsers) ?? "";

            if (String.IsNullOrEmpty(jsonData)) return;

            DefaultSettings settings = JsonConvert.DeserializeObject<DefaultSettings>(jsonData);
            // Only the first entry with a matching IdUser is taken, so a duplicate id resolves to
            // the earliest entry in the stored list.
            settings.ManagerUserModel = settings.ListUserSettings.Where(it => it.IdUser == IdUser).FirstOrDefault();

            // An unknown id is logged and the method returns without touching ManagerUser or
            // Client.
            if (settings.ManagerUserModel == null)
            {
                TrackingLog.SaveLog(null, "Não foi possível obter o usuário no registro", true);
                return;
            }

            // When the stored token has no ClientId, the token is created if needed and given the
            // machine's unique client id. The whole settings JSON is then written back so that
            // later runs read the same id.
            if (settings.ManagerUserModel.ClientToken?.ClientId == null)
            {
                settings.ManagerUserModel.ClientToken = settings.ManagerUserModel.ClientToken ?? new ClientConnectionToken();
                settings.ManagerUserModel.ClientToken.ClientId = AppSettingsJaldaNia.UniqueClientId;

                Settings.Set(RegisterWindowsKeyName._keYNameListByUsers, settings.AsJson(true, false));

                if (ManagerUser == null)
                {
                    ManagerUser = new ManagerUserModel();
                    ManagerUser.ClientToken = new ClientConnectionToken();
                }

                // ManagerUser is taken from the stored settings only inside this branch. When a
                // ClientId was already stored, ManagerUser keeps whatever instance it held before
                // this call.
                ManagerUser = settings.ManagerUserModel;
            }

            // The client is built once, from the first user loaded. Loading another user id later
            // keeps the existing client and its credentials.
            if (Client == null)
                Client = new GalritecServiceClient(settings.ManagerUserModel.RemoteUrl, settings.ManagerUserModel.ClientToken.RemoteUsername, settings.ManagerUserModel.ClientToken.RemotePassword, settings.ManagerUserModel.ClientToken.ClientId, 30);

            // Compares the in-memory user with the stored one on store type, the multi-company
            // selections and two flags. A mismatch is recorded in ProcessErrorResult and reported
            // through OnError; nothing is thrown. Right after the branch above assigns
            // ManagerUser, both sides are the same object, so the check always passes.
            if (ManagerUser.LstOptTypeStoreSelectValue.Value != settings.ManagerUserModel.LstOptTypeStoreSelectValue.Value
                || ManagerUser.LstTypeMultiCompanySelectValue.Value != settings.ManagerUserModel.LstTypeMultiCompanySelectValue.Value
                || ManagerUser.LstMultiCompanySelectValue.Value != settings.ManagerUserModel.LstMultiCompanySelectValue.Value
                || ManagerUser.IsTypeStore != settings.ManagerUserModel.IsTypeStore
                || ManagerUser.IsCompanyByProduct != settings.ManagerUserModel.IsCompanyByProduct)
            {
                ProcessErrorResult.Error.Add(new ProcessMessageResult("Error: As propriedades do usuário do regedit estão inválidas"));
                OnError(new UnhandledExceptionEventArgs(new Exception("As propriedades do usuário do regedit estão inválidas"), false));
            }
        }
        /// <summary>
        /// Pass-through to ManagerUser.ClientToken. Both ManagerUser and its ClientToken must be
        /// non-null for the getter and the setter to work.
        /// </summary>
        public String RemoteUsername
        {
            get
            {
                return ManagerUser.ClientToken.RemoteUsername;
            }
            set
            {
                ManagerUser.ClientToken.RemoteUsername = value;
            }
        }

        public String RemotePassword
        {
            get
            {
                return ManagerUser.ClientToken.RemotePassword;
            }
            set
            {
                ManagerUser.ClientToken.RemotePassword = value;
            }
        }
        /// <summary>
        /// Built from ManagerUser by GetConnectionString on the first read and cached afterwards.
        /// Later changes to ManagerUser are not picked up until the property is set to null or an
        /// empty string, which forces a rebuild on the next read.
        /// </summary>
        public String ConnectionString
        {
            get
            {
                if (String.IsNullOrEmpty(_ConnectionString))
                    _ConnectionString = GetConnectionString();
                return _ConnectionString;
            }
            set
            {
                _ConnectionString = value;
            }
        }

        public event UnhandledExceptionEventHandler Error;

        /// <summary>
        /// Subscribers to Error are notified first. Then, when the setting "Executar como servico"
        /// reads "true", the full exception text goes to the Application event log. The setting
        /// must parse as a boolean; a missing value counts as false. Every path through this method
        /// expects ExceptionObject to be an Exception.
        /// </summary>
        public virtual void OnError(UnhandledExceptionEventArgs e)
        {
            if (Error != null)
                Error(this, e);

            if (Boolean.Parse(Settings.Get("Executar como servico") ?? "false"))
            {
                // Source = nome do serviço
                using (EventLog eventLog = new EventLog("Application"))
                {
                    // The entry is written under this event source with event id 101 and category
                    // 1.
                    eventLog.Source = "GalritecService";
                    // Every caller passes an Exception as ExceptionObject.
                    eventLog.WriteEntry(((Exception)e.ExceptionObject).GetCompleteExceptionMessage(), EventLogEntryType.Error, 101, 1);

                    String exceptionMessage = ((Exception)e.ExceptionObject).GetCompleteExceptionMessage();

                    // An e-mail is sent unless the message contains one of five substrings:
                    // deadlock, database connection failure, InternalServerError, syntax near
                    // 'www', or a transport failure while receiving results. The recipient is the
                    // "Remoto usuário" setting, and _CurrentAction is appended to the subject when
                    // it is not blank.
                    if (!exceptionMessage.Contains("was deadlocked on lock resources")
                        && !exceptionMessage.Contains("estabelecer conexão com o banco")
                        && !exceptionMessage.Contains("InternalServerError")
                        && !exceptionMessage.Contains("Incorrect syntax near 'www'")
                        && !exceptionMessage.Contains("transporte durante o recebimento de resultados"))

                        Galritec.Integrador.Framework.ElasticEmail.SendMessage(Settings.Get("Remoto usuário"),
                            "Exceção na sincronização" + (String.IsNullOrWhiteSpace(_CurrentAction) ? "" : " " + _CurrentAction),
                            ((Exception)e.ExceptionObject).GetCompleteExceptionMessage(true),
                            Boolean.Parse(Settings.Get("Utilizar proxy") ?? "false"));
                }
            }
        }
        /// <summary>
        /// Collects error messages from LoadSettingsManagerUserById and from
        /// GetAccessToken(HttpClient), so callers can inspect them after a run.
        /// </summary>
        public ProcessErrorResult ProcessErrorResult = new ProcessErrorResult();
        /// <summary>
        /// Returns a new HttpClient on every call. With UseProxy set, the system default proxy gets
        /// the current network credentials and is used by the handler. Otherwise
        /// WebRequest.DefaultWebProxy is cleared for the whole process, which also affects the
        /// WebClient that DownloadFile configures from that same property.
        /// </summary>
        protected HttpClient GetHttpClient()
        {
            HttpClient client = null;
            if (this.UseProxy)
            {

                if (WebRequest.DefaultWebProxy != null)
                    WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;


                client = new HttpClient(new HttpClientHandler
                {
                    UseCookies = true,
                    UseProxy = true,
                    Proxy = WebRequest.DefaultWebProxy
                });
            }
            else
            {
                WebRequest.DefaultWebProxy = null;
                client = new HttpClient();
            }

            // JSON is requested, the Expect: 100-continue handshake is turned off, and the timeout
            // is two hours (TimeSpan(2, 0, 0)).
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.ExpectContinue = false;
            client.Timeout = new TimeSpan(2, 0, 0);

            return client;
        }

        /// <summary>
        /// Posts an OAuth password grant (grant_type, username, password) as form data to
        /// {RemoteUrl}/Token?clientId=... and blocks on the result. A transport failure is reported
        /// through OnError and the method returns, leaving the previously stored token as it is.
        /// </summary>
        protected void GetAccessToken(HttpClient client)
        {
            var result = "";

            try
            {
                // Request URL
                var connectionUrl = new Uri(string.Format("{0}/Token?clientId={1}", ManagerUser.RemoteUrl, ManagerUser.ClientToken.ClientId));

                // Request
                var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, (connectionUrl));

                httpRequestMessage.Content = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>{
                    new KeyValuePair<string, string>("grant_type", "password")
                    , new KeyValuePair<string, string>("username", ManagerUser.ClientToken.RemoteUsername)
                    , new KeyValuePair<string, string>("password", ManagerUser.ClientToken.RemotePassword)
                });

                // Response
                HttpResponseMessage httpResponseMessage = client.SendAsync(httpRequestMessage).Result;
                // Success is judged only from the body text, not from the HTTP status code.
                result = httpResponseMessage.Content.ReadAsStringAsync().Result;
            }
            catch (Exception e)
            {
                OnError(new UnhandledExceptionEventArgs(e, false));
                return;
            }

            // An empty body or one mentioning invalid_grant counts as a failed login. The error
            // description, when present, is reported and recorded, and _AccessToken is not
            // changed.
            if (String.IsNullOrWhiteSpace(result) || result.Contains("invalid_grant"))
            {
                // The null-conditional accesses below cover a body that does not deserialise into
                // an object.
                var tokenResult = JsonConvert.DeserializeObject<TokenResult>(result);

                OnError(new UnhandledExceptionEventArgs(new Exception(tokenResult?.Error_description), false));
                ProcessErrorResult.Error.Add(new ProcessMessageResult("Não foi possível obter o login no Zenratix: " + tokenResult?.Error_description));
            }
            else
            {
                try
                {
                    // The parsed token is stored on ManagerUser.ClientToken, where SendFile,
                    // LoadImagesFile and SendImage check it after calling this method.
                    ManagerUser.ClientToken._AccessToken = JsonConvert.DeserializeObject<TokenResult>(result);
                }
                catch (Exception e)
                {
                    OnError(new UnhandledExceptionEventArgs(new Exception("Failed to parse token: " + result, e), false));
                }
            }
        }

        /// <summary>
        /// Must run before CompressFiles and SendFile, which read the folders and file name set
        /// here. _RowsAffected is reset so that SendFile skips the upload unless new rows are
        /// counted. Any IO error is logged and false is returned.
        /// </summary>
        public bool InitSync(String workingFolder, String syncFile)
        {
            try
            {
                _RowsAffected = 0;

                _BaseFolder = _ManagerUser.BaseFolderUser;
                // The working folder lies under the user's base folder. For example, base
                // "C:\Data\" with workingFolder "Out" gives "C:\Data\Out".
                _WorkingFolder = Path.Combine(_BaseFolder, workingFolder);
                _SyncFile = syncFile;

                // Criar a pasta para ser sincronizada, caso não exista
                if (!Directory.Exists(_WorkingFolder))
                    Directory.CreateDirectory(_WorkingFolder);

                // Limpar a pasta antes da sincronização
                var files = Directory.GetFiles(_WorkingFolder, "*.*");
                // Only files are deleted; subfolders of the working folder are kept.
                foreach (var file in files)
                    File.Delete(file);

                // Remover o arquivo que será lido para sincronizar
                if (!Directory.Exists(_BaseFolder + "Sync"))
                    Directory.CreateDirectory(_BaseFolder + "Sync");
                // "Sync" is appended to the base folder without a separator, so BaseFolderUser
                // must end with one. For example, "C:\Data\" gives "C:\Data\Sync", where the
                // previous archive named syncFile is removed.
                if (File.Exists(String.Format(_BaseFolder + "Sync\\{0}", _SyncFile)))
                    File.Delete(String.Format(_BaseFolder + "Sync\\{0}", _SyncFile));
            }
            catch (Exception ex)
            {
                TrackingLog.SaveLog(ManagerUser, "Erro: " + ex.GetCompleteExceptionMessage(), true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Logs in through the token endpoint and also through _Client.GetToken, whose result here
        /// is only read through _Client._TokenResult. It returns null when no access token is
        /// stored or the client reports a token error. Otherwise it GETs /api/Setup/GetStartTime
        /// with a bearer header and parses the JSON body as a DateTime. _Client must already exist.
        /// </summary>
        public DateTime? GetStartTime(Byte type, String clientId, String clientVersion)
        {
            HttpClient client = GetHttpClient();

            GetAccessToken(client);

            _Client.GetToken();

            if (ManagerUser.ClientToken._AccessToken == null)
            {
                TrackingLog.SaveLog("Erro de login - Não foi possível obter o token no Zenratix");
                return default(DateTime?);
            }
            else if (!String.IsNullOrWhiteSpace(_Client._TokenResult?.Error))
            {
                TrackingLog.SaveLog("Erro de login - Não foi possível obter o token no Zenratix: " + _Client._TokenResult.Error);
                return default(DateTime?);
            }

            // Resultado
            var result = new DateTime(1900, 1, 1);

            // The full request URL, including the client id, is written to the tracking log before
            // the call.
            TrackingLog.SaveLog(String.Format("Url de acesso: {0}/api/Setup/GetStartTime?type={1}&clientId={2}&clientVersion={3}", ManagerUser.RemoteUrl, type.ToString(), clientId ?? "", clientVersion));


            // Request
            var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, new Uri(String.Format("{0}/api/Setup/GetStartTime?type={1}&clientId={2}&clientVersion={3}", ManagerUser.RemoteUrl, type.ToString(), clientId ?? "", clientVersion)));
            httpRequestMessage.Headers.Add("Authorization", "Bearer " + ManagerUser.ClientToken._AccessToken.access_token.ToString());

            try
            {
                // Response
                HttpResponseMessage httpResponseMessage = client.SendAsync(httpRequestMessage).Result;
                // Any failure, whether sending, reading or parsing the body as a DateTime, is
                // logged and returns null instead of the 1900 default.
                result = JsonConvert.DeserializeObject<DateTime>(httpResponseMessage.Content.ReadAsStringAsync().Result);
            }
            catch (Exception ex)
            {
                TrackingLog.SaveLog(ManagerUser, ex.ToString(), true);
                return default(DateTime?);
            }
            // The parsed time is also kept in _StartTime in "yyyyMMdd HH:mm" form: eight date
            // digits, a space, then hour and minute.
            _StartTime = result.ToString("yyyyMMdd HH:mm");
            return result;
        }

        /// <summary>
        /// Builds a SQL Server connection string from the local settings in ManagerUser. With
        /// Windows authentication the user id and password are left blank; otherwise null
        /// credentials become "". The application name includes the remote username, and the
        /// connect timeout is 15 seconds.
        /// </summary>
        public String GetConnectionString()
        {
            String server = ManagerUser.LocalServer;
            String user = ManagerUser.LocalUsername;
            Boolean windowsAuthentication = ManagerUser.LocalWindowsAuthentication;
            String password = ManagerUser.LocalPassword;
            String database = ManagerUser.LocalDatabase;

            var result = String.Empty;
            var connectionStringBuilder = new SqlConnectionStringBuilder()
            {
                ApplicationName = String.Format("Integrador Único {0}", ManagerUser.ClientToken.RemoteUsername),
                DataSource = server,
                InitialCatalog = database,
                IntegratedSecurity = windowsAuthentication,
                UserID = windowsAuthentication ? "" : user ?? "",
                Password = windowsAuthentication ? "" : password ?? "",
                ConnectTimeout = 15
            };
            result = connectionStringBuilder.ConnectionString;

            return result;
        }

        /// <summary>
        /// Reads an embedded SQL script and runs it as a single command with a 60-second timeout.
        /// The text must therefore be valid as one batch. An empty script or a connection that did
        /// not open ends the method quietly, and any exception, including a missing resource, is
        /// only logged.
        /// </summary>
        public void CreateDatabase(String pConnectionString)
        {
            try
            {
                var dbSettings = "";

                Assembly assembly = Assembly.GetExecutingAssembly();
                String resourceName = "Galritec.Integrador.Framework.Database.sql";

                // GetManifestResourceStream returns null when no resource has this name. The
                // StreamReader constructor then throws, and the catch below logs the error.
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                using (StreamReader reader = new StreamReader(stream))
                {
                    dbSettings = reader.ReadToEnd();
                }

                if (String.IsNullOrWhiteSpace(dbSettings)) return;

                using (DbConnection dbConnection = new DbConnGeneric().GetDbConnection(pConnectionString))
                {
                    SqlHelper.OpenConnection(dbConnection);

                    if (dbConnection == null || dbConnection.State != ConnectionState.Open) return;

                    using (DbCommand dbCommand = dbConnection.CreateCommand())
                    {
                        dbCommand.CommandTimeout = 60;
                        dbCommand.CommandText = dbSettings;
                        dbCommand.ExecuteNonQuery();
                    }
                    dbConnection.Close();
                }
            }
            catch (Exception ex)
            {
                TrackingLog.SaveLog(ex.GetCompleteExceptionMessage());
            }
        }

        /// <summary>
        /// Rows written to CSV during the current run. InitSync resets it, LoadImagesFile adds to
        /// it, and SendFile does nothing while it is zero.
        /// </summary>
        internal Int32 _RowsAffected;
        /// <summary>
        /// Root folder for the user, copied from ManagerUser.BaseFolderUser by InitSync. It must
        /// end with a path separator because "Sync" is appended directly.
        /// </summary>
        public string _BaseFolder;
        internal string _WorkingFolder;
        /// <summary>
        /// Name of the archive that CompressFiles writes to the Sync folder and SendFile uploads.
        /// </summary>
        protected string _SyncFile;
        /// <summary>
        /// Start time from the last successful GetStartTime(Byte, ...) call, formatted as "yyyyMMdd
        /// HH:mm".
        /// </summary>
        protected string _StartTime;
        /// <summary>
        /// Text appended to the subject of error e-mails sent by OnError when it is not blank.
        /// </summary>
        protected string _CurrentAction;
        protected TokenResult _AccessToken;
        private string _ConnectionString;
        /// <summary>
        /// Password applied to the archives written by CompressFiles and CompressFileJson.
        /// </summary>
        private String PasswordZip = "ZIP_PASSWORD_PLACEHOLDER";

        /// <summary>
        /// Zips every *.csv in the working folder into the Sync folder under _SyncFile. The loop
        /// runs for i = 1, 2 and 3, so at most three attempts are made. It stops at the first
        /// success, and after three failures it returns without raising anything.
        /// </summary>
        public void CompressFiles()
        {
            int Retrys = 4;
            bool Result = false;
            for (var i = 1; i < Retrys; i++)
            {
                try
                {
                    // Compactando os arquivos
                    using (ZipFile zip = new ZipFile())
                    {
                        zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                        zip.UseZip64WhenSaving = Zip64Option.AsNecessary;
                        zip.Password = PasswordZip;
                        // false with an empty directory name puts every file at the archive root,
                        // without the folder path.
                        zip.AddFiles(Directory.GetFiles(_WorkingFolder, "*.csv"), false, "");
                        zip.Save(String.Format(_BaseFolder + "Sync\\{0}", _SyncFile));
                        Result = true;
                    }
                }
                catch (Exception ex)
                {
                    TrackingLog.SaveLog($"Erro no metodo CompressFiles(): {ex.GetCompleteExceptionMessage()}");
                    Result = false;
                }
                if (Result) break;
            }
        }

        /// <summary>
        /// Este metodo é responsavel por compactar
        /// os arquivos do tipo json na pasta de trabalho
        /// </summary>
        protected void CompressFileJson()
        {
            // numero de tentativas para compactar os arquivos
            var Retrys = 4;
            bool Result = false;

            // i runs from 1 while below 4, so at most three attempts. Unlike CompressFiles, the
            // archive holds *.json files and is saved inside the working folder itself, not under
            // Sync.
            for (var i = 1; i < Retrys; i++)
            {
                try
                {
                    // Compactando os arquivos
                    using (ZipFile zip = new ZipFile())
                    {
                        zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                        zip.UseZip64WhenSaving = Zip64Option.AsNecessary;
                        zip.Password = PasswordZip;
                        // Captura todos os arquivos do tipo Json
                        zip.AddFiles(Directory.GetFiles(_WorkingFolder, "*.json"), false, "");
                        zip.Save(String.Format(_WorkingFolder + "\\{0}", _SyncFile));
                        Result = true;
                    }
                }
                catch (Exception ex)
                {
                    TrackingLog.SaveLog($"Erro no metodo CompressFileJson(): {ex.GetCompleteExceptionMessage()}");
                    Result = false;
                }
                if (Result) break;
            }
        }

        public ObservableCollection<StatisticsCampaignDetail> GetCampaigs(Boolean activeOnly)
        {
            // Delegates straight to the service client; no token is fetched here.
            return Client.GetCampaigs(activeOnly);
        }

        /// <summary>
        /// Does nothing when no rows were counted since InitSync. It refreshes the access token,
        /// asks the service for an upload slot (tracking id, container URI and account credential),
        /// uploads the Sync archive as a block blob, and then confirms with FinishUpload. The
        /// working folder is emptied only when every step succeeds, so after a failure the CSV
        /// files stay where they are.
        /// </summary>
        public void SendFile(Byte type, String clientId, Boolean updateSalePoints = false)
        {
            if (_RowsAffected == 0) return;

            HttpClient client = GetHttpClient();

            GetAccessToken(client);

            try
            {
                // Obter a URL, Account do Azure e Número de rastreio
                // Retorno esperado: Numero de rastreio, URL, Account do Azure	
                IniciaCargaArquivoResult startFile = Client.StartUpload(type, updateSalePoints);

                if (!startFile.Resultado)
                {
                    OnError(new UnhandledExceptionEventArgs(new Exception(String.Format("Não foi possível iniciar a carga do arquivo:\r\n{0}", startFile.Mensagem)), false));
                    return;
                }
                TrackingLog.SaveLog(ManagerUser, $"Numero de rastreio do arquivo {startFile.CargaId}", true);
                
                // Realiza o upload do arquivo usando o blob do Azure
                CloudBlockBlob blockBlob = new CloudBlockBlob(new Uri(startFile.Uri.ToString() + String.Format("/uploadfile-{0:000000000}.zip", startFile.CargaId)), new StorageCredentials(startFile.Account));
                blockBlob.UploadFromFile(String.Format(_BaseFolder + "Sync\\{0}", _SyncFile));

                // Realiza a finalização da carga do arquivo
                // Retorno esperado: Positivo ou Negativo com Mensagem
                var finishUpload = Client.FinishUpload(type, ManagerUser.ClientToken.ClientId, updateSalePoints, startFile.CargaId.ToString());

                if (!finishUpload.Resultado)
                {
                    TrackingLog.SaveLog(ManagerUser, $"Não foi possível concluir a carga do arquivo:\r\n{finishUpload.Mensagem}", true);
                    OnError(new UnhandledExceptionEventArgs(new Exception(String.Format("Não foi possível concluir a carga do arquivo:\r\n{0}", finishUpload.Mensagem)), false));
                    return;
                }
            }
            catch (Exception ex)
            {
                TrackingLog.SaveLog(ManagerUser, $"Não foi possível concluir a carga do arquivo:\r\n{ex.GetCompleteExceptionMessage()}", true);
                OnError(new UnhandledExceptionEventArgs(ex, false));
                return;
            }

            // Limpa o diretorio temporario
            foreach (var file in Directory.GetFiles(_WorkingFolder, "*.*"))
                File.Delete(file);
        }

        /// <summary>
        /// Confirms to the service that the load of this type for this client was downloaded. Only
        /// after a positive answer is the working folder emptied. A negative answer is reported
        /// through OnError; an exception is logged and reported as well.
        /// </summary>
        public void FinishDownload(Byte type, String clientId)
        {
            try
            {
                // Realiza a confirmação do download da carga para remover a referencia no serviço Web
                var finishDownloadFile = Client.FinishDownload(type, clientId);
                if (!finishDownloadFile.Resultado)
                {
                    OnError(new UnhandledExceptionEventArgs(new Exception(String.Format("Não foi possível concluir o download do arquivo:\r\n{0}", finishDownloadFile.Mensagem)), false));
                    return;
                }

                // Remover/Limpar os arquivos da pasta de trabalho para sincronização
                foreach (var file in Directory.GetFiles(_WorkingFolder, "*.*"))
                    File.Delete(file);
            }
            catch (Exception ex)
            {
                TrackingLog.SaveLog(ManagerUser, ex.GetCompleteExceptionMessage(), true);

                OnError(new UnhandledExceptionEventArgs(ex, false));
            }
        }


        /// <summary>
        /// carrega as imagens da pasta de origem e registra os dados de cada imagem a ser enviada.
        /// </summary>
        public List<FileInfo> LoadImagesFile(string sourcePath, string movePath, bool fullsync, DateTime startTime)
        {
            TrackingLog.SaveLog("Inicio=>LoadImagesFile");

            var httpClient = GetHttpClient();

            if (String.IsNullOrWhiteSpace(sourcePath)) return new List<FileInfo>();

            TrackingLog.SaveLog("Inicio=>GetAccessToken");

            GetAccessToken(httpClient);

            TrackingLog.SaveLog("Fim=>GetAccessToken");

            //Necessita de Autenticação
            if (ManagerUser.ClientToken._AccessToken == null)
            {
                TrackingLog.SaveLog("this.ManagerUser.ClientToken._AccessToken == null sai dora ");
                return null;
            }

            List<FileInfo> filesAfterSendToS3 = new List<FileInfo>();
            List<FileInfo> uploadImages = new List<FileInfo>();
            var start = new IniciaCargaArquivoResult();
            try
            {
                TrackingLog.SaveLog("Inicio=>StartImageUpload");
                // The upload slot's URI and tracking id returned here are used to build each row's
                // ImagePath and TenantId.
                start = Client.StartImageUpload();
                TrackingLog.SaveLog("Fim=>StartImageUpload");

                DirectoryInfo sourceDirectory = new DirectoryInfo(sourcePath);

                if (sourceDirectory == null)
                {
                    TrackingLog.SaveLog("uploadImages sourceDirectory == null");
                    return uploadImages;
                }

                // If movePath cannot be created, the empty list is returned before any image is
                // read.
                try
                {
                    if (!Directory.Exists(movePath))
                        Directory.CreateDirectory(movePath);
                }
                catch { return uploadImages; }

                #region Método para excluir a pasta com as imagens maior que 4MB

                // Removes a folder of discarded oversized images under sourcePath and makes sure
                // SendErrorImagePath exists. Failures in either step are ignored.
                try
                {
                    try
                    {
                        if (Directory.Exists($@"{sourcePath}\Imagens_descartadas_tamanho_muito_grande"))
                            Directory.Delete($@"{sourcePath}\Imagens_descartadas_tamanho_muito_grande", recursive: true);
                    }
                    catch { }

                    if (!Directory.Exists(ManagerUser.SendErrorImagePath))
                        Directory.CreateDirectory(ManagerUser.SendErrorImagePath);
                }
                catch { }
                #endregion

                // These are compared with the lower-cased file extension, so ".JPG" matches
                // ".jpg".
                var extensions = new List<String>() { ".bmp", ".gif", ".jpeg", ".jpg", ".png", ".tiff" };

                //Obter todos os arquivos da pasta indicada apenas com extensões do tipo imagem
                try
                {
                    TrackingLog.SaveLog($"fullsync;{fullsync}");

                    // A full sync takes every image; otherwise only images created or written
                    // within six hours before startTime or later qualify. For example, startTime
                    // 10:00 admits files touched at 04:00 or later. SubDirectories decides whether
                    // subfolders are searched. If enumeration fails, the error is logged and the
                    // list stays empty.
                    if (fullsync)
                    {
                        if (!ManagerUser.SubDirectories)
                            uploadImages = sourceDirectory.GetFiles().Where(it => extensions.Contains(it.Extension.ToLower())).ToList();
                        else
                            uploadImages = sourceDirectory.GetFiles("*", SearchOption.AllDirectories).Where(it => extensions.Contains(it.Extension.ToLower())).ToList();

                        TrackingLog.SaveLog($"Total de imagens da variavel uploadImages=>{uploadImages.Count()}");
                    }
                    else
                    {
                        startTime = startTime.AddHours(-6);
                        if (!ManagerUser.SubDirectories)
                            uploadImages = sourceDirectory.GetFiles().Where(it => extensions.Contains(it.Extension.ToLower()) && (it.CreationTime >= startTime || it.LastWriteTime >= startTime)).ToList();
                        else
                            uploadImages = sourceDirectory.GetFiles("*", SearchOption.AllDirectories).Where(it => extensions.Contains(it.Extension.ToLower()) && (it.CreationTime >= startTime || it.LastWriteTime >= startTime)).ToList();
                    }
                }
                catch (Exception ex)
                {
                    TrackingLog.SaveLog($"Error fullsync {ex.GetCompleteExceptionMessage()}");
                }

                // Cleared so that rows from an earlier call are not written again.
                ProcessImage.Clear();

                List<String> urlImagens = new List<String>();
                List<String> proutsCodes = new List<String>();

                #region MAKE DELTA FOR SPECIAL ENTITY AND CREATE CSV FILES

                try
                {
                    foreach (FileInfo file in uploadImages)
                    {
                        //Método para listar as imagens maiores que 4MB que não serão processadas
                        if (file.Length >= 4194304)
                        {
                            TrackingLog.SaveLog($"A imagem não foi processada porque o tamanho está muito grande =>{file.Name}");
                            try
                            {
                                File.Copy(file.FullName, $"{ManagerUser.SendErrorImagePath}\\{file.Name}", true);

                                // deletar arquivo em threads para não atrapalhar a execução
                                ThreadPool.QueueUserWorkItem((a) =>
                                {
                                    // Background deletion: up to five attempts, each failure
                                    // followed by a 10-second wait, so a locked file is retried
                                    // for about 50 seconds before it is left in place.
                                    for (var c = 0; c < 5; c++)
                                    {
                                        try
                                        {
                                            File.Delete(file.FullName);
                                        }
                                        catch
                                        {
                                            TrackingLog.SaveLog($"Erro ao deletar a imagem =>{file.Name} ");

                                            // aguarda 10 segundos
                                            Thread.Sleep(10000);

                                            continue;
                                        }

                                        break;
                                    }
                                });
                            }
                            catch { throw; }

                            TrackingLog.SaveLog($"Imagem com o tamanho muito grande =>{file.Name}");
                        }
                        else
                        {
                            // Identifica se o arquivo é imagem
                            var charactereSplit = Convert.ToChar(_Client.GetParameter("CHAR_IMAGE_SEPARATOR").Message);
                            charactereSplit = charactereSplit.IsNullOrEmpty() ? '_' : charactereSplit;
                            // A dot is replaced by '_', so the dot before the extension is never
                            // treated as the separator.
                            charactereSplit = charactereSplit == '.' ? '_' : charactereSplit;

                            //Url = destino de cada imagem
                            string Url = "";
                            string codProd = "";
                            string codVariation = "";
                            String[] words = new String[0];

                            // With '/', codes are taken by position. The name is split on the
                            // listed punctuation and extension tokens are dropped.
                            // INDEX_IMAGE_SEQUENCIAL, counted from 1, removes one token, and the
                            // remaining tokens are joined. For example, tokens ABC123, RED, 01
                            // with sequence 3 join to "ABC123RED".
                            if (charactereSplit == '/')
                            {
                                var extensionsReplace = new String[] { "bmp", "gif", "jpeg", "jpg", "png", "tiff" };
                                int DSequence = Convert.ToInt32(_Client.GetParameter("INDEX_IMAGE_SEQUENCIAL")?.Message ?? "0");
                                var DProduct = _Client.GetParameter("INDEX_IMAGE_PRODUCT")?.Message ?? "";
                                var DVariation = _Client.GetParameter("INDEX_IMAGE_VARIATION")?.Message ?? "";
                                var WordsImgs = file.Name.RemoveSpecialChars().Split(new[] { '@', '$', '%', '¨', '&', '{', '}', '[', ']', '_', '-', '(', ')', '.' }, StringSplitOptions.RemoveEmptyEntries).Where(t => !extensionsReplace.Contains(t, StringComparer.InvariantCultureIgnoreCase)).ToList();
                                if (DSequence > 0)
                                    WordsImgs.RemoveAt(DSequence - 1);
                                // The product and variation parameters are "start:length" with
                                // start counted from 1. On "ABC123RED", "1:6" gives ABC123 and
                                // "7:3" gives RED. An empty parameter makes int.Parse throw, which
                                // ends the loop.
                                int[] IndexSizeProd = Array.ConvertAll(DProduct.Trim().Split(':'), int.Parse);
                                int[] IndexSizeVar = Array.ConvertAll(DVariation.Trim().Split(':'), int.Parse);
                                codProd = string.Join("", WordsImgs).Substring(IndexSizeProd[0] - 1, IndexSizeProd[1]).ToString();
                                codVariation = string.Join("", WordsImgs).Substring(IndexSizeVar[0] - 1, IndexSizeVar[1]).ToString();
                            }
                            else
                            {
                                // Carregar o codigo do produto e cor/tamanho da imagem.
                                words = file.Name.Split(charactereSplit);
                                // Without '/', the first part is the product code and the second
                                // the variation. "123.jpg" gives product 123 with an empty
                                // variation. With '_', "123_RED.jpg" gives product 123 and
                                // variation "RED.jpg".
                                codProd = words.Count() == 1 ? words[0].Substring(0, words[0].IndexOf(".")) : words[0].ToString();
                                codVariation = words.Count() == 1 ? String.Empty : words[1].ToString();
                            }


                            // Add para a lista de arquivos que deveram subir pra AZURE
                            filesAfterSendToS3.Add(file);

                            // Montar a Url de destino
                            Url = start.Uri.ToString().Replace("vitrineimages", "vitrinesentimages");
                            urlImagens.Add($"{Url}/{file.Name}");

                            // This SELECT text is never executed; it is only collected for the log
                            // written in the finally block.
                            var selectProduct = $"Select * from Product(Nolock) Where Code = '{codProd}'";
                            proutsCodes.Add(selectProduct);

                            // Only the date part of the current time is stored in CreationDate.
                            var dataRes = DateTimeBrazil.Now;
                            // Registros a serem adicionados na processimage
                            ProcessImage.Add(new ProcessImage()
                            {
                                CreationDate = dataRes.Date,
                                TenantId = start.CargaId,
                                ProductCode = codProd,
                                VariationCode = codVariation,
                                ImagePath = Url + String.Format("/{0}_{1}", start.CargaId, file.Name)
                            });
                        }
                    }

                    // The rows go through a DataTable into ProcessImage.csv in the working folder.
                    // The dumper's return value is added to _RowsAffected, which later decides
                    // whether SendFile uploads anything.
                    var dtProcessImage = Util.ConvertToDataTable(ProcessImage, 0);

                    // Escrever o CSV para sincronizaçao com banco
                    _RowsAffected += SqlTableDumper.DumpTableToFile(new DataTableReader(dtProcessImage), $@"{_WorkingFolder}\ProcessImage.csv");
                }
                finally
                {
                    // The image URLs and product queries are logged and the lists cleared even
                    // when the loop above throws.
                    TrackingLog.SaveLog("Inicio=>Relação das imagens upload");
                    TrackingLog.SaveLog(String.Join(",", urlImagens.ToArray()));
                    TrackingLog.SaveLog("Fim=>Relação das imagens upload");
                    TrackingLog.SaveLog("Inicio=>Relação das querys dos produtos");
                    TrackingLog.SaveLog(String.Join(",", proutsCodes.ToArray()));
                    TrackingLog.SaveLog("Fim=>Relação das querys dos produtos");

                    // Limpar as listas
                    urlImagens.Clear();
                    proutsCodes.Clear();
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any error inside the block ends processing here. The files already added to the
                // return list are still returned, even though the CSV may not have been written.
                TrackingLog.SaveLog(ManagerUser, $"Erro ao realizar o split: {ex.GetCompleteExceptionMessage()}", true);
            }

            TrackingLog.SaveLog("Fim=>LoadImagesFile");

            return filesAfterSendToS3;
        }

        /// <summary>
        /// envia as imagens carregadas no metodo LoadImagesFile para o armazenamento de blobs
        /// </summary>
        public void SendImage(string sourcePath, string movePath, DateTime startTime)
        {
            HttpClient client = GetHttpClient();

            GetAccessToken(client);

            //Necessita de autenticação
            if (ManagerUser.ClientToken._AccessToken == null)
            {
                TrackingLog.SaveLog(ManagerUser, "Error: O objeto this.ManagerUser.ClientToken._AccessToken está nulo", true);
                return;
            }

            #region SEND IMAGES 
            try
            {
                var fullSync = true;

                // Carregar as imagens
                var uploadImages = LoadImagesFile(sourcePath, movePath, fullSync, startTime);

                // Não tem imagem para ser realizado o processo
                if (uploadImages.Count == 0) return;

                // Iniciar o envio de imagens através da chamada da api e obter as configurações
                var start = Client.StartImageUpload();

                // When the service refuses the upload slot, the error is reported and no image is
                // sent.
                if (!start.Resultado)
                {
                    OnError(new UnhandledExceptionEventArgs(new Exception(String.Format("Não foi possível iniciar o envio de imagens:\r\n{0}", start.Mensagem)), false));
                    return;
                }

                // Iniciar o envio das imagens
                foreach (var file in uploadImages)
                {
                    //Método para chamar apenas imagens menores que 4MB
                    if (file.Length >= 4194304)
                    {
                        TrackingLog.SaveLog($"Imagem com o tamanho muito grande =>{file.Name} ");
                        continue;
                    }

                    var fullPath = start.Uri.ToString() + String.Format("/{0}_{1}", start.CargaId, file.Name);

                    try
                    {
                        CloudBlockBlob blockBlob = new CloudBlockBlob(new Uri(fullPath), new StorageCredentials(start.Account));

                        // Uploads larger than 1 MiB are split into 256 KiB blocks, so a 3 MiB
                        // image is sent as 12 blocks. One thread is used, and failed requests are
                        // retried up to 5 times with exponential back-off starting at 5 seconds.
                        blockBlob.ServiceClient.DefaultRequestOptions = new BlobRequestOptions
                        {
                            SingleBlobUploadThresholdInBytes = 1024 * 1024,
                            ParallelOperationThreadCount = 1,
                            RetryPolicy = new ExponentialRetry(TimeSpan.FromSeconds(5), 5)
                        };

                        try
                        {
                            TrackingLog.SaveLog($"Inicio=>Envio de imagem =>{file.Name} ");

                            blockBlob.StreamWriteSizeInBytes = 256 * 1024;
                            blockBlob.UploadFromFile(file.FullName);

                            TrackingLog.SaveLog($"Fim=>Envio de imagem =>{file.Name} ");
                        }
                        catch (Exception ex)
                        {
                            TrackingLog.SaveLog($"Erro blockBlob.UploadFromFile =>{ex.GetCompleteExceptionMessage()} ");
                            // A failed upload skips the copy and delete below, so the file stays
                            // in the source folder.
                            continue;
                        }

                        if (fullSync)
                        {
                            var destFile = movePath + "\\" + file.Name;

                            // Only a sent image is copied to movePath and then deleted; one that
                            // failed stays for the next run.
                            File.Copy(file.FullName, destFile, true);

                            // deletar arquivo em threads para não atrapalhar a execução
                            ThreadPool.QueueUserWorkItem((a) =>
                            {
                                // Same background deletion as in LoadImagesFile: up to five
                                // attempts with a 10-second wait after each failure.
                                for (var c = 0; c < 5; c++)
                                {
                                    try
                                    {
                                        File.Delete(file.FullName);
                                    }
                                    catch (Exception ex)
                                    {
                                        TrackingLog.SaveLog($"Erro ao deletar a imagem =>{file.Name} ");
                                        TrackingLog.SaveLog($"Erro ao deletar a imagem =>{ex.GetCompleteExceptionMessage()} ");

                                        // aguarda 10 segundos
                                        Thread.Sleep(10000);

                                        continue;
                                    }

                                    break;
                                }
                            });
                        }
                    }
                    catch
                    {
                        // Any other per-file error, such as a failed copy to movePath, is
                        // swallowed so the remaining images are still processed.
                        ;
                    }
                }

                // Informar o termino do envio de imagens a api
                var end = Client.EndImageUpload(uploadImages.Count);
            }
            catch (Exception ex)
            {
                TrackingLog.SaveLog(ManagerUser, ex.GetCompleteExceptionMessage(), true);
                OnError(new UnhandledExceptionEventArgs(ex, false));
            }
            #endregion
        }

        /// <summary>
        /// Downloads a zip package into folder under fileName and extracts it there, overwriting
        /// existing files. A download error is logged and rethrown. The folder is created if
        /// missing, and an existing file with the same name is deleted first.
        /// </summary>
        protected void DownloadFile(string url, string folder, String fileName)
        {
            #region DOWNLOAD FILE FROM SERVER 
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);

            if (File.Exists(folder + "\\" + fileName))
                File.Delete(folder + "\\" + fileName);

            var webClient = new WebClient();
            webClient.UseDefaultCredentials = true;
            webClient.Proxy = WebRequest.DefaultWebProxy;
            // Bypassing the cache, sending "no-cache" and appending a random query value make sure
            // a fresh copy is fetched rather than a cached one.
            webClient.CachePolicy = new RequestCachePolicy(RequestCacheLevel.BypassCache);
            webClient.Headers.Add("Cache-Control", "no-cache");

            try
            {
                webClient.DownloadFile(String.Format("{0}?random={1}", url, new Random().Next().ToString()), folder + "\\" + fileName);
            }
            catch (Exception ex)
            {
                TrackingLog.SaveLog(ManagerUser, ex.GetCompleteExceptionMessage(), true);
                throw ex;
            }

            // Statistics.json is removed before extraction, so it only exists afterwards if the
            // new package contains it.
            if (File.Exists(folder + "\\Statistics.json"))
                File.Delete(folder + "\\Statistics.json");

            using (ZipFile zip = ZipFile.Read(folder + "\\" + fileName))
            {
                // The trailing separator stops a sibling folder from matching the prefix. For
                // example, target "C:\data\" does not match an entry that resolves to
                // "C:\data2\x".
                var targetFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

                foreach (ZipEntry entry in zip)
                {
                    var entryPath = Path.GetFullPath(Path.Combine(targetFolder, entry.FileName));
                    // Each entry must resolve inside the target folder; an entry such as "..\x"
                    // throws before anything is extracted.
                    if (!entryPath.StartsWith(targetFolder, StringComparison.OrdinalIgnoreCase))
                        throw new InvalidDataException(String.Format("Entrada inválida no pacote: {0}", entry.FileName));
                }

                zip.ExtractAll(folder, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
            }
            #endregion
        }

        /// <summary>
        /// Deletes top-level files in folder whose creation or last-write time is at or before
        /// midnight three days ago. Because either time is enough, a file created four days ago but
        /// written yesterday is still deleted. Subfolders are untouched. The first error stops the
        /// loop and is logged.
        /// </summary>
        protected void ClearFolder(String folder)
        {
            if (!Directory.Exists(folder)) return;

            DirectoryInfo directoryInfo = new DirectoryInfo(folder);

            if (directoryInfo == null) return;

            try
            {
                foreach (FileInfo file in directoryInfo.GetFiles().Where(it => it.CreationTime <= DateTime.Today.AddDays(-3) || it.LastWriteTime <= DateTime.Today.AddDays(-3)).ToList())
                    file.Delete();
            }
            catch (Exception ex)
            {
                TrackingLog.SaveLog(ManagerUser, ex.GetCompleteExceptionMessage(), true);
            }
        }

        /// <summary>
        /// Fetches a token through the service client only while _AccessToken is null, creating the
        /// client first if needed. A null result or an invalid_grant error triggers exactly one
        /// more attempt. Whatever the second attempt returns is kept, and once _AccessToken holds
        /// any object, including one with Error set, later calls fetch nothing.
        /// </summary>
        protected void GetAccessToken()
        {
            if (this.ManagerUser.ClientToken._AccessToken == null)
            {
                try
                {
                    this.ManagerUser.ClientToken._AccessToken = null;

                    if (_Client == null)
                        _Client = new GalritecServiceClient(ManagerUser.RemoteUrl, ManagerUser.ClientToken.RemoteUsername, ManagerUser.ClientToken.RemotePassword, ManagerUser.ClientToken.ClientId, 30);

                    this.ManagerUser.ClientToken._AccessToken = _Client.GetToken();

                    // Se o objeto AccessToken estiver nulo ou o token retornado estiver expirado tente uma segunda vez 
                    if (this.ManagerUser.ClientToken._AccessToken == null || (this.ManagerUser.ClientToken._AccessToken.Error != null && this.ManagerUser.ClientToken._AccessToken.Error.Contains("invalid_grant")))
                        this.ManagerUser.ClientToken._AccessToken = _Client.GetToken();

                    if (this.ManagerUser.ClientToken._AccessToken == null || (this.ManagerUser.ClientToken._AccessToken.Error != null && this.ManagerUser.ClientToken._AccessToken.Error.Contains("invalid_grant")))
                        return;
                }
                catch (Exception ex)
                {
                    TrackingLog.SaveLog(ManagerUser, ex.GetCompleteExceptionMessage(), true);
                    OnError(new UnhandledExceptionEventArgs(ex, false));
                }
            }
        }

        /// <summary>
        /// Returns null when no token could be obtained or the service returns no time. If an
        /// exception is thrown, it is logged and the initial 1900 value is returned instead of
        /// null.
        /// </summary>
        protected DateTime? GetStartTime(TenantLoadTypeEnum type, String storeId, string storeTerminalId, Boolean upload)
        {
            Nullable<DateTime> startTime = new DateTime(1900, 1, 1);

            try
            {
                GetAccessToken();

                if (ManagerUser.ClientToken._AccessToken == null) return null;

                // The server keeps one start time per load type and client, so the store, the
                // terminal and the direction are not sent.
                startTime = _Client.GetStartTimeClient((byte)type, ManagerUser.ClientToken.ClientId, ClientVersion);

                if (startTime == null) return null;

                return startTime;
            }
            catch (Exception ex)
            {
                TrackingLog.SaveLog(ManagerUser, ex.GetCompleteExceptionMessage(), true);
            }
            return startTime;
        }

        public bool CanExecuteProcess(ExecuteProcessRequest request)
        {
            // No token is fetched here, so _Client must already exist and hold a valid login.
            var result = _Client.CanExecuteProcess(request);
            return result.CanExecute;
        }

        public TenantCompanyTypeResult TenantCompanyType()
        {
            // Ensures a token exists before the call. The service call runs even when the token
            // could not be obtained.
            GetAccessToken();

            var result = _Client.TenantCompanyType();

            return result;
        }
    }
}
