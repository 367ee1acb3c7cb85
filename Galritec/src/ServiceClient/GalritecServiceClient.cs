/*
 * Turns each cloud operation into a blocking, typed call: a public method packs its arguments into
 * an anonymous object or passes a request model, Post serializes it to JSON and sends it with the
 * held token, and the reply body is deserialized into the method's return type. The token is state
 * shared by every call on one instance: Post calls GetToken when none is held or the held one has
 * expired, and GetToken stores what it receives in _TokenResult, refused or not. Base URL,
 * credentials and client id are fixed at construction, and GetToken and Post both send through the
 * one HttpClient created there.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Galritec.Cloud.Model;
using Galritec.Model;
using Newtonsoft.Json;

namespace Galritec.ServiceClient
{
    /// <summary>
    /// Client of the cloud web API: a password-grant token (kept in _TokenResult) and one JSON POST
    /// per operation to {url}/api/integrador/{operation} with the token as Bearer.
    /// </summary>
    public class GalritecServiceClient
    {
        private readonly string _Url;
        private readonly string _UserName;
        private readonly string _Password;
        private readonly string _ClientId;
        private readonly HttpClient _Http;

        /// <summary>
        /// A timeout of 100 seconds, the same as HttpClient's own default.
        /// </summary>
        public GalritecServiceClient(string url, string userName, string password, string clientId)
            : this(url, userName, password, clientId, 100)
        {
        }

        /// <summary>
        /// No client id here, so StartUpload, StartImageUpload and EndImageUpload send clientId as
        /// null.
        /// </summary>
        public GalritecServiceClient(string url, string userName, string password, int timeout)
            : this(url, userName, password, null, timeout)
        {
        }

        public GalritecServiceClient(string url, string userName, string password, string clientId, int timeout)
        {
            this._Url = (url ?? "").TrimEnd('/');
            this._UserName = userName;
            this._Password = password;
            this._ClientId = clientId;
            // The timeout is in seconds and covers each request, token request included; a request
            // that runs over it fails inside the blocking .Result calls.
            this._Http = new HttpClient(new TokenHandler { InnerHandler = new HttpClientHandler() }) { Timeout = TimeSpan.FromSeconds(timeout) };
        }

        public static bool Staging { get; set; }

        public TokenResult _TokenResult { get; private set; }

        /// <summary>
        /// Null until GetToken has stored a token.
        /// </summary>
        public int? TenantId => this._TokenResult?.TenantId;

        /// <summary>
        /// Asks a new token; a refused login comes back with Error, Result false and the reason in
        /// Message.
        /// </summary>
        public TokenResult GetToken()
        {
            // The password grant is posted form-encoded rather than as JSON, and it is sent
            // directly instead of through Post, so it carries no Bearer header.
            var content = new FormUrlEncodedContent(new Dictionary<string, string> { { "grant_type", "password" }, { "username", this._UserName }, { "password", this._Password } });
            // The status code is not checked here: a refused login answers with a body that still
            // deserializes into TokenResult, with its error fields filled.
            var response = this._Http.PostAsync(this._Url + "/Token", content).Result;
            // An empty or "null" body deserializes to null and is replaced by a TokenResult whose
            // Error is the status name, for example "BadRequest".
            var token = JsonConvert.DeserializeObject<TokenResult>(response.Content.ReadAsStringAsync().Result) ?? new TokenResult { Error = response.StatusCode.ToString() };
            if (!string.IsNullOrEmpty(token.Error))
                token.AddError(token.Error_description ?? token.Error);
            // A refused token replaces the held one too; it carries no access_token, so the next
            // Post calls GetToken again.
            return this._TokenResult = token;
        }

        public ParameterModelResult GetParameter(string name) => this.Post<ParameterModelResult>("GetParameter", new { name });

        /// <summary>
        /// Posts to the GetStartTime operation and reads the reply as a bare JSON date.
        /// </summary>
        public DateTime GetStartTimeClient(byte type, string clientId, string clientVersion) => this.Post<DateTime>("GetStartTime", new { type, clientId, clientVersion });

        /// <summary>
        /// Uses the client id given at construction, whereas FinishUpload and FinishDownload take
        /// it as an argument.
        /// </summary>
        public IniciaCargaArquivoResult StartUpload(byte type, bool updateSalePoints) => this.Post<IniciaCargaArquivoResult>("StartUpload", new { type, updateSalePoints, clientId = this._ClientId });

        public FinalizaCargaArquivoResult FinishUpload(byte type, string clientId, bool updateSalePoints, string cargaId) => this.Post<FinalizaCargaArquivoResult>("FinishUpload", new { type, clientId, updateSalePoints, cargaId });

        public FinalizaCargaArquivoResult FinishDownload(byte type, string clientId) => this.Post<FinalizaCargaArquivoResult>("FinishDownload", new { type, clientId });

        public IniciaCargaArquivoResult StartImageUpload() => this.Post<IniciaCargaArquivoResult>("StartImageUpload", new { clientId = this._ClientId });

        public FinalizaCargaArquivoResult EndImageUpload(int count) => this.Post<FinalizaCargaArquivoResult>("EndImageUpload", new { count, clientId = this._ClientId });

        /// <summary>
        /// Posts the GetCampaigns operation despite the method's spelling.
        /// </summary>
        public ObservableCollection<StatisticsCampaignDetail> GetCampaigs(bool activeOnly) => this.Post<ObservableCollection<StatisticsCampaignDetail>>("GetCampaigns", new { activeOnly });

        public SharedInventoryStoresResult GetSharedInventoryStores() => this.Post<SharedInventoryStoresResult>("GetSharedInventoryStores", new { });

        public GalritecApiResult SetProductCategories(string category1, string category2, string category3, string category4, string category5, string clientId) => this.Post<GalritecApiResult>("SetProductCategories", new { category1, category2, category3, category4, category5, clientId });

        public ExecuteProcessResult CanExecuteProcess(ExecuteProcessRequest request) => this.Post<ExecuteProcessResult>("CanExecuteProcess", request);

        public TenantCompanyTypeResult TenantCompanyType() => this.Post<TenantCompanyTypeResult>("TenantCompanyType", new { });

        /// <summary>
        /// The Start operations return the server's int unchanged, with no check on its value.
        /// </summary>
        public int StartProgramBalance() => this.Post<int>("StartProgramBalance", new { });

        public int StartProgramStatement(DateTime startDate, int days) => this.Post<int>("StartProgramStatement", new { startDate, days });

        public int StartCampaignStatement(DateTime startDate, int days) => this.Post<int>("StartCampaignStatement", new { startDate, days });

        public int StartCampaigns(DateTime startDate, int days) => this.Post<int>("StartCampaigns", new { startDate, days });

        public int StartCampaignStatementItem(DateTime startDate, int days) => this.Post<int>("StartCampaignStatementItem", new { startDate, days });

        public int StartEligibleCampaign(int campaignStatementId, bool activeOnly) => this.Post<int>("StartEligibleCampaign", new { campaignStatementId, activeOnly });

        public int StartCustomerDownload(DateTime startDate) => this.Post<int>("StartCustomerDownload", new { startDate });

        public int StartEcommerceRequest(DateTime startDate) => this.Post<int>("StartEcommerceRequest", new { startDate });

        public StatisticsStatusInfo StatusStatistics(int id) => this.Post<StatisticsStatusInfo>("StatusStatistics", new { id });

        public GalritecApiResult EndStatistics(int id) => this.Post<GalritecApiResult>("EndStatistics", new { id });

        /// <summary>
        /// Json.NET writes an enum as its number by default, so InvoiceUpdate goes as 0,
        /// StatusUpdate as 1 and HandlingUpdate as 2; SetEcommerceStatus sends its status the same
        /// way.
        /// </summary>
        public EnumEcommerceResult EnumEcommerce(EcommerceProcessingType type) => this.Post<EnumEcommerceResult>("EnumEcommerce", new { type });

        public GalritecApiResult SetEcommerceStatus(string storeCode, int sequence, EcommerceProcessingStatus status) => this.Post<GalritecApiResult>("SetEcommerceStatus", new { storeCode, sequence, status });

        public GalritecApiResult SetEcommerceTracking(string storeCode, int requestId, string trackingUrl, string trackingNumber) => this.Post<GalritecApiResult>("SetEcommerceTracking", new { storeCode, requestId, trackingUrl, trackingNumber });

        public GalritecApiResult StartEcommerceHandling(string storeCode, string orderId) => this.Post<GalritecApiResult>("StartEcommerceHandling", new { storeCode, orderId });

        /// <summary>
        /// A null lastPingTime is still sent, as a JSON null, under Json.NET's default null
        /// handling.
        /// </summary>
        public GetSettingsResult GetSettings(string clientId, string clientVersion, string storeCode, string terminalCode, string application, string machineName, int tenantRevision, DateTime? lastPingTime, string requestLogUserName)
            => this.Post<GetSettingsResult>("GetSettings", new { clientId, clientVersion, storeCode, terminalCode, application, machineName, tenantRevision, lastPingTime, requestLogUserName });

        public EmployeeListResult GetEmployee(EmployeeRequest request) => this.Post<EmployeeListResult>("GetEmployee", request);

        /// <summary>
        /// Posts the request as JSON with the current token (a new one when none is held or it has
        /// expired); a reply other than success throws with its status and body.
        /// </summary>
        private T Post<T>(string operation, object request)
        {
            // Post does not look at the Result of a refreshed token, so after a refused login the
            // request still goes out with a null access token.
            if (this._TokenResult?.access_token == null || this._TokenResult.ExpiresDateTime <= DateTime.Now)
                this.GetToken();

            var message = new HttpRequestMessage(HttpMethod.Post, $"{this._Url}/api/integrador/{operation}");
            message.Headers.Authorization = new AuthenticationHeaderValue("Bearer", this._TokenResult.access_token);
            // The anonymous object's property names become the JSON keys as written; for example,
            // new { name } becomes {"name":"..."}.
            message.Content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

            var response = this._Http.SendAsync(message).Result;
            // The body is read before the status check so that a failure message can include the
            // server's text.
            var body = response.Content.ReadAsStringAsync().Result;
            if (!response.IsSuccessStatusCode)
                throw new HttpRequestException($"{operation}: {(int)response.StatusCode} {response.ReasonPhrase} {body}");

            // Under Json.NET's defaults, reply properties that T lacks are ignored.
            return JsonConvert.DeserializeObject<T>(body);
        }
    }
}
