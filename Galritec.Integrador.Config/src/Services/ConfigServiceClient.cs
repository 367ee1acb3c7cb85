using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Galritec.Cloud.Model.Model.Sale;
using Galritec.ServiceClient;
using Newtonsoft.Json;

namespace Galritec.Integrador.Config.Services
{
    /// <summary>
    /// Client of the cloud's sale totals (api/unicosale) at the base URL of EnvironmentConfig. The
    /// bearer token comes from the password grant of GalritecServiceClient.
    /// </summary>
    public class ConfigServiceClient
    {
        private readonly string _Url;
        private readonly GalritecServiceClient _Login;
        private readonly HttpClient _Http;

        public ConfigServiceClient(string remoteUser, string remotePassword, string clientId, int timeout)
        {
            this._Url = EnvironmentConfig.UrlEnvironment.TrimEnd('/');
            this._Login = new GalritecServiceClient(this._Url, remoteUser, remotePassword, clientId, timeout);
            this._Http = new HttpClient { Timeout = TimeSpan.FromSeconds(timeout) };
        }

        /// <summary>
        /// Per store ("01,02"), one total per day.
        /// </summary>
        public DtoTotalSalesResult GetTotalSales(string stores, DateTime startDate, DateTime endDate) => this.Post<DtoTotalSalesResult>("GetTotalSales", stores, startDate, endDate);

        /// <summary>
        /// Per store, the receipts of each day.
        /// </summary>
        public DtoTotalSalesDailyResult GetSalesDaily(string stores, DateTime startDate, DateTime endDate) => this.Post<DtoTotalSalesDailyResult>("GetSalesDaily", stores, startDate, endDate);

        /// <summary>
        /// A reply other than success throws with its status and body.
        /// </summary>
        private T Post<T>(string operation, string stores, DateTime startDate, DateTime endDate)
        {
            var request = new DtoTotalSalesRequest { Stores = stores, StartDate = startDate.ToString("yyyy-MM-dd"), EndDate = endDate.ToString("yyyy-MM-dd") };
            var message = new HttpRequestMessage(HttpMethod.Post, $"{this._Url}/api/unicosale/{operation}");
            message.Headers.Authorization = new AuthenticationHeaderValue("Bearer", (this._Login._TokenResult ?? this._Login.GetToken()).access_token);
            message.Content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

            var response = this._Http.SendAsync(message).Result;
            var body = response.Content.ReadAsStringAsync().Result;
            if (!response.IsSuccessStatusCode)
                throw new HttpRequestException($"{operation}: {(int)response.StatusCode} {response.ReasonPhrase} {body}");

            return JsonConvert.DeserializeObject<T>(body);
        }
    }
}
