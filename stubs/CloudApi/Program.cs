// Stand-in for the cloud web API (the remote service behind GalritecServiceClient, ConfigServiceClient
// and SyncBase's raw token and start-time calls); it is not that service. An HttpListener on
// 127.0.0.1 that answers from the JSON files of its data folder and keeps what it is sent; blobs
// go to Azurite. Usage: mono CloudApiStandIn.exe <port> <dataFolder> [azureConnectionString]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Galritec;
using Galritec.Cloud.Model;
using Galritec.Cloud.Model.Model.Sale;
using Galritec.Model;
using Galritec.ServiceClient;
using Ionic.Zip;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudApiStandIn
{
    internal static class Program
    {
        /// <summary>
        /// The zip password of SyncBase.PasswordZip, the same literal.
        /// </summary>
        private const string PasswordZip = "ZIP_PASSWORD_PLACEHOLDER";

        private static readonly object _Lock = new object();
        private static readonly Dictionary<string, string> _Tokens = new Dictionary<string, string>();
        private static readonly Dictionary<int, StatisticsStatusInfo> _Statistics = new Dictionary<int, StatisticsStatusInfo>();
        private static readonly Dictionary<string, int> _ImageLoads = new Dictionary<string, int>();
        private static string _Data;
        private static string _Journal;
        private static CloudBlobClient _Blobs;
        private static int _LastId;

        private static void Main(string[] args)
        {
            _Data = Path.GetFullPath(args[1]);
            _Journal = Path.Combine(_Data, "journal.jsonl");
            Directory.CreateDirectory(_Data);
            _LastId = File.Exists(_Journal) ? File.ReadAllLines(_Journal).Length : 0;
            _Blobs = CloudStorageAccount.Parse(args.Length > 2 ? args[2] : "UseDevelopmentStorage=true").CreateCloudBlobClient();

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{args[0]}/");
            listener.Start();
            Console.WriteLine($"Cloud API stand-in on http://127.0.0.1:{args[0]}/, data {_Data}");
            while (true)
            {
                var context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private static void Serve(HttpListenerContext context)
        {
            int status = 200;
            object answer;
            try
            {
                var path = context.Request.Url.AbsolutePath.TrimEnd('/');
                var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                var route = path.ToLowerInvariant();
                string user = null;
                var bearer = context.Request.Headers["Authorization"] ?? "";
                lock (_Lock)
                    _Tokens.TryGetValue(bearer.Replace("Bearer ", ""), out user);

                if (route.EndsWith("/token"))
                    answer = Token(HttpUtility.ParseQueryString(body), out status);
                else if (user == null)
                {
                    status = 401;
                    answer = new { Message = "Authorization has been denied for this request." };
                }
                else if (route.EndsWith("/api/setup/getstarttime"))
                    answer = StartTime(int.Parse(context.Request.QueryString["type"]));
                else if (route.Contains("/api/integrador/") || route.Contains("/api/unicosale/"))
                {
                    var operation = path.Substring(path.LastIndexOf('/') + 1);
                    var request = body.Trim().Length == 0 ? new JObject() : JObject.Parse(body);
                    answer = Operation(operation, request, user);
                    if (answer == null)
                        status = 404;
                    else
                        Journal(operation, request, user, (answer as GalritecApiResult)?.Result ?? true);
                }
                else
                {
                    status = 404;
                    answer = null;
                }
            }
            catch (Exception ex)
            {
                status = 500;
                answer = new { Message = ex.ToString() };
            }

            var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer ?? new { Message = "Rota não encontrada." }));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>
        /// Password grant against users.json; the token is kept in memory until the stand-in stops.
        /// </summary>
        private static object Token(System.Collections.Specialized.NameValueCollection form, out int status)
        {
            var user = Read<List<UserData>>("users.json").FirstOrDefault(it => it.UserName == form["username"] && it.Password == form["password"]);
            if (form["grant_type"] != "password" || user == null)
            {
                status = 400;
                return new { error = "invalid_grant", error_description = "O nome de usuário ou a senha está incorreto." };
            }

            var token = Guid.NewGuid().ToString("N");
            lock (_Lock)
                _Tokens[token] = user.UserName;
            status = 200;
            return new TokenResult { access_token = token, token_type = "bearer", expires_in = 86400, TenantId = user.TenantId, username = user.UserName, IssuedDateTime = DateTime.Now, ExpiresDateTime = DateTime.Now.AddDays(1) };
        }

        /// <summary>
        /// One case per client operation; null for an unknown one.
        /// </summary>
        private static object Operation(string operation, JObject request, string user)
        {
            switch (operation.ToLowerInvariant())
            {
                case "getparameter":
                    var parameters = Read<Dictionary<string, string>>("GetParameter.json");
                    var name = (string)request["name"];
                    return parameters.ContainsKey(name) ? new ParameterModelResult { Name = name, Value = parameters[name], Message = parameters[name] } : new ParameterModelResult { Name = name, Result = false };
                case "getstarttime":
                    return StartTime((int)request["type"]);
                case "startupload":
                    return StartLoad("uploads", null);
                case "startimageupload":
                    return StartLoad("vitrineimages", user);
                case "finishupload":
                    return FinishUpload(int.Parse((string)request["cargaId"]));
                case "endimageupload":
                    return EndImageUpload(user);
                case "finishdownload":
                    return new FinalizaCargaArquivoResult { Resultado = true };
                case "endstatistics":
                case "setecommercestatus":
                case "setecommercetracking":
                case "startecommercehandling":
                case "setproductcategories":
                    return new GalritecApiResult();
                case "getcampaigns":
                    return Read<List<StatisticsCampaignDetail>>("GetCampaigns.json").Where(it => !(bool)request["activeOnly"] || it.EndDate == null || it.EndDate >= DateTime.Today).ToList();
                case "getsharedinventorystores":
                    return new SharedInventoryStoresResult { StoreCodes = Read<List<string>>("GetSharedInventoryStores.json") };
                case "canexecuteprocess":
                    return new ExecuteProcessResult { CanExecute = Read<List<IntegrationTypeEnum>>("CanExecuteProcess.json").Contains(request.ToObject<ExecuteProcessRequest>().IntegrationType) };
                case "tenantcompanytype":
                    return Read<TenantCompanyTypeResult>("TenantCompanyType.json");
                case "getsettings":
                    return Read<GetSettingsResult>("GetSettings.json");
                case "getemployee":
                    return Employees(request.ToObject<EmployeeRequest>());
                case "enumecommerce":
                    var orders = Read<Dictionary<string, List<EnumEcommerceItem>>>("EnumEcommerce.json");
                    var type = ((EcommerceProcessingType)(int)request["type"]).ToString();
                    return new EnumEcommerceResult { Requests = orders.ContainsKey(type) ? orders[type] : new List<EnumEcommerceItem>() };
                case "startprogrambalance":
                case "startprogramstatement":
                case "startcampaignstatement":
                case "startcampaigns":
                case "startcampaignstatementitem":
                case "starteligiblecampaign":
                case "startcustomerdownload":
                case "startecommercerequest":
                    return StartDownload(operation);
                case "statusstatistics":
                    lock (_Lock)
                        return _Statistics.TryGetValue((int)request["id"], out var info) ? info : new StatisticsStatusInfo { Status = -2 };
                case "gettotalsales":
                case "getsalesdaily":
                    return Sales(request.ToObject<DtoTotalSalesRequest>(), operation.ToLowerInvariant() == "getsalesdaily");
            }
            return null;
        }

        /// <summary>
        /// The time of the last finished upload of the type in the journal, else the type's date in
        /// GetStartTime.json, else 1900-01-01.
        /// </summary>
        private static DateTime StartTime(int type)
        {
            var last = (File.Exists(_Journal) ? File.ReadAllLines(_Journal) : new string[0]).Select(JObject.Parse)
                .LastOrDefault(it => (string)it["Operation"] == "FinishUpload" && (bool)it["Result"] && (int)it["Request"]["type"] == type);
            if (last != null)
                return (DateTime)last["Time"];
            var dates = Read<Dictionary<string, DateTime>>("GetStartTime.json");
            return dates.ContainsKey(type.ToString()) ? dates[type.ToString()] : new DateTime(1900, 1, 1);
        }

        /// <summary>
        /// A new load id and the container with a SAS to write into it.
        /// </summary>
        private static IniciaCargaArquivoResult StartLoad(string containerName, string imageUser)
        {
            var container = _Blobs.GetContainerReference(containerName);
            container.CreateIfNotExists();
            var id = Interlocked.Increment(ref _LastId);
            if (imageUser != null)
                lock (_Lock)
                    _ImageLoads[imageUser] = id;
            var sas = container.GetSharedAccessSignature(new SharedAccessBlobPolicy { Permissions = SharedAccessBlobPermissions.Read | SharedAccessBlobPermissions.Write | SharedAccessBlobPermissions.Create | SharedAccessBlobPermissions.List, SharedAccessExpiryTime = DateTimeOffset.UtcNow.AddHours(2) });
            return new IniciaCargaArquivoResult { Resultado = true, Mensagem = $"Carga {id} iniciada.", CargaId = id, Uri = container.Uri, Account = sas };
        }

        /// <summary>
        /// Fetches uploadfile-{id}.zip and keeps its files in uploads/{id}.
        /// </summary>
        private static FinalizaCargaArquivoResult FinishUpload(int id)
        {
            var result = new FinalizaCargaArquivoResult();
            var blob = _Blobs.GetContainerReference("uploads").GetBlockBlobReference($"uploadfile-{id:000000000}.zip");
            if (!blob.Exists())
            {
                result.AddError(result.Mensagem = $"Arquivo da carga {id} não encontrado.");
                return result;
            }

            using (var stream = new MemoryStream())
            {
                blob.DownloadToStream(stream);
                stream.Position = 0;
                using (var zip = ZipFile.Read(stream))
                {
                    zip.Password = PasswordZip;
                    zip.ExtractAll(Path.Combine(_Data, "uploads", id.ToString()), ExtractExistingFileAction.OverwriteSilently);
                }
            }
            result.Resultado = true;
            result.Mensagem = $"Carga {id} concluída.";
            return result;
        }

        /// <summary>
        /// Keeps the images {id}_{name} of the user's last image load in uploads/{id}.
        /// </summary>
        private static FinalizaCargaArquivoResult EndImageUpload(string user)
        {
            int id;
            lock (_Lock)
                _ImageLoads.TryGetValue(user, out id);
            var folder = Directory.CreateDirectory(Path.Combine(_Data, "uploads", id.ToString())).FullName;
            var images = _Blobs.GetContainerReference("vitrineimages").ListBlobs(id + "_", true).OfType<CloudBlockBlob>().ToList();
            foreach (var image in images)
                image.DownloadToFile(Path.Combine(folder, image.Name.Substring(image.Name.IndexOf('_') + 1)), FileMode.Create);
            return new FinalizaCargaArquivoResult { Resultado = true, Mensagem = $"{images.Count} imagens recebidas." };
        }

        /// <summary>
        /// Zips {operation}.json as Statistics.json into a public blob; StatusStatistics then gives
        /// its URL, or -1 when the data file is missing. A status for the operation in
        /// StatusStatistics.json is given instead: -5 (time not allowed) by the start itself, any
        /// other by StatusStatistics.
        /// </summary>
        private static int StartDownload(string operation)
        {
            Read<Dictionary<string, int>>("StatusStatistics.json").TryGetValue(operation, out var status);
            if (status == -5)
                return status;
            var id = Interlocked.Increment(ref _LastId);
            var file = Path.Combine(_Data, operation + ".json");
            var info = new StatisticsStatusInfo { Status = -1, Message = $"Arquivo {operation}.json não encontrado." };
            if (File.Exists(file))
            {
                var container = _Blobs.GetContainerReference("statistics");
                container.CreateIfNotExists(BlobContainerPublicAccessType.Blob);
                var blob = container.GetBlockBlobReference($"Statistics-{id}.zip");
                using (var zip = new ZipFile())
                using (var stream = new MemoryStream())
                {
                    zip.AddEntry("Statistics.json", File.ReadAllBytes(file));
                    zip.Save(stream);
                    stream.Position = 0;
                    blob.UploadFromStream(stream);
                }
                info = new StatisticsStatusInfo { Status = 1, Message = blob.Uri.ToString() };
            }
            if (status != 0)
                info = new StatisticsStatusInfo { Status = status, Message = $"Status {status} de {operation} em StatusStatistics.json." };
            lock (_Lock)
                _Statistics[id] = info;
            return id;
        }

        /// <summary>
        /// Employees of GetEmployee.json by type and id; with ValidPassword, the password check.
        /// </summary>
        private static EmployeeListResult Employees(EmployeeRequest request)
        {
            var rows = Read<List<EmployeeData>>("GetEmployee.json").Where(it => !it.Inactive && (request.Id == 0 || it.Id == request.Id) && (request.EmployeeTypeId == null || it.EmployeeType?.Id == request.EmployeeTypeId)).ToList();
            var result = new EmployeeListResult { EmployeeType = rows.FirstOrDefault()?.EmployeeType };
            if (rows.Count == 0)
                result.AddError("Nenhum funcionário encontrado.");
            else if (request.ValidPassword && rows[0].Password != request.EmployeePassword)
                result.AddError("Senha inválida.");
            else
                rows.ForEach(it => result.Employee.Add(new EmployeeResult { Id = it.Id, Code = it.Code, Name = it.Name }));
            return result;
        }

        /// <summary>
        /// Tickets of sales.json for the request's stores and dates: per-day totals of the
        /// uncancelled ones (GetTotalSales) or the tickets per day (GetSalesDaily).
        /// </summary>
        private static GalritecApiResult Sales(DtoTotalSalesRequest request, bool daily)
        {
            var stores = request.Stores.Split(',').Select(it => it.Trim()).ToList();
            var start = DateTime.Parse(request.StartDate, CultureInfo.InvariantCulture).Date;
            var end = DateTime.Parse(request.EndDate, CultureInfo.InvariantCulture).Date;
            var result = Read<List<SaleTicketItem>>("sales.json")
                .Where(it => stores.Contains(it.StoreCode) && it.SaleDate?.Date >= start && it.SaleDate?.Date <= end)
                .GroupBy(it => it.StoreCode)
                .Select(store => new Store
                {
                    StoreCode = store.Key,
                    StoreItem = daily ? new List<StoreItem>() : store.Where(it => !it.Cancel).GroupBy(it => it.SaleDate.Value.Date).Select(day => new StoreItem
                    {
                        SaleDate = day.Key,
                        TotalQuantitySale = day.Sum(it => it.TotalQuantitySale),
                        SubtotalSale = day.Sum(it => it.SubtotalSale),
                        TotalSale = day.Sum(it => it.TotalSale),
                        TotalQuantityDevol = day.Sum(it => it.TotalQuantityDevol),
                        TotalDevol = day.Sum(it => it.TotalDevol)
                    }).ToList(),
                    StoreTicket = !daily ? new List<StoreTicket>() : store.GroupBy(it => it.SaleDate.Value.Date).Select(day => new StoreTicket { SaleDate = day.Key, StoreTicketItem = day.Select(it => JObject.FromObject(it).ToObject<StoreTicketItem>()).ToList() }).ToList()
                }).ToList();
            return daily ? (GalritecApiResult)new DtoTotalSalesDailyResult { Stores = result } : new DtoTotalSalesResult { Stores = result };
        }

        private static void Journal(string operation, JObject request, string user, bool result)
        {
            lock (_Lock)
                File.AppendAllText(_Journal, JsonConvert.SerializeObject(new { Time = DateTime.Now, User = user, Operation = operation, Request = request, Result = result }) + "\n");
        }

        private static T Read<T>(string file) where T : new()
        {
            var path = Path.Combine(_Data, file);
            return File.Exists(path) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(path)) : new T();
        }

        private class UserData
        {
            public string UserName { get; set; }
            public string Password { get; set; }
            public int TenantId { get; set; }
        }

        private class EmployeeData
        {
            public int Id { get; set; }
            public string Code { get; set; }
            public string Name { get; set; }
            public string Password { get; set; }
            public bool Inactive { get; set; }
            public EmployeeTypeResult EmployeeType { get; set; }
        }
    }
}
