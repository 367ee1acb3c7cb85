using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using Galritec.Cloud.Model;
using Galritec.Cloud.Model.Model.Sale;
using Galritec.Integrador.Config.Model;
using Galritec.Integrador.Config.Model.VO;
using Galritec.Integrador.Config.Services;
using Newtonsoft.Json;
using Xunit;

namespace Galritec.Tests
{
    /// <summary>
    /// The admin program's parts that run without WPF. DifferencesCompareViewModel itself does not
    /// load here: its base reads WPF's Application and its compare shows a MessageBox, and Mono has
    /// no PresentationFramework; its rules are those of the two VOs tested below.
    /// </summary>
    public class ConfigTests
    {
        private static readonly DateTime Day = new DateTime(2024, 3, 1);

        /// <summary>
        /// Equal totals are not reported; a different total or a null list on either side reports
        /// the store and day.
        /// </summary>
        [Theory]
        [InlineData(100, 100, false)]
        [InlineData(100, 90, true)]
        [InlineData(100, null, true)]
        [InlineData(null, 100, true)]
        public void Synthetic_compare_reports_the_store_days_whose_totals_differ_or_are_missing(int? erp, int? cloud, bool reported)
        {
            // Null gives that side no list at all, not an empty list.
            var erpRows = erp == null ? null : new List<SaleSyntheticBdResult> { new SaleSyntheticBdResult { StoresCode = "01", SaleDate = Day, TotalSale = erp.Value } };
            var cloudRows = cloud == null ? null : new List<SaleSyntheticApiResult> { new SaleSyntheticApiResult { StoreCode = "01", SaleDate = Day, TotalSale = cloud.Value } };

            var result = new SaleSyntheticVo(erpRows, cloudRows).CompareResult;

            // The expected pairs are typed (string, DateTime?) so that they compare equal to the
            // selected pairs.
            Assert.Equal(reported ? new[] { ("01", (DateTime?)Day) } : new (string, DateTime?)[0], result.Select(it => (it.StoresCode, it.SaleDate)));
        }

        /// <summary>
        /// Each row gives the joined types expected: a receipt only in the cloud, one only in the
        /// ERP, one only in the ERP but cancelled (nothing), two different totals (a row per side),
        /// a paid value under the total, and a full match (nothing).
        /// </summary>
        [Theory]
        [InlineData(null, false, 0, 50, "Zenratix")]
        [InlineData(50, false, 50, null, "ERP")]
        [InlineData(50, true, 50, null, "")]
        [InlineData(50, false, 50, 40, "ERP,Zenratix")]
        [InlineData(50, false, 45, 50, "ERP +")]
        [InlineData(50, false, 50, 50, "")]
        public void Analytical_compare_lists_the_receipts_by_kind_of_difference(int? erpTotal, bool cancelled, int paid, int? cloudTotal, string types)
        {
            // The ERP codes carry spaces that the cloud codes lack. The all-equal row still
            // reports nothing, and the last assertion expects the trimmed "01" and "7".
            var erp = erpTotal == null ? null : new List<SaleAnalyticalBdResult> { new SaleAnalyticalBdResult { StoreCode = "01 ", SaleNumber = " 7", SaleDate = Day, TotalSale = erpTotal.Value, ValorVendaBruta = erpTotal.Value, ValorPago = paid, Cancel = cancelled } };
            var cloud = cloudTotal == null ? null : new List<SaleAnalyticalApiResult> { new SaleAnalyticalApiResult { StoreCode = "01", SaleNumber = "7", SaleDate = Day, TotalSale = cloudTotal.Value } };

            var result = new SaleAnalyticalVo(erp, cloud).CompareResult;

            Assert.Equal(types, string.Join(",", result.Select(it => it.Type)));
            Assert.All(result, it => Assert.Equal(("01", "7"), (it.StoreCode, it.SaleNumber)));
        }

        [Fact]
        public void ConfigServiceClient_reads_the_daily_totals_and_receipts_from_the_cloud()
        {
            using (var cloud = new CloudStandIn())
            {
                cloud.Write("users.json", new[] { new { UserName = "loja", Password = "s3nha", TenantId = 7 } });
                // With a store "01" range from Day to Day, the expected total is 10 + 5 = 15. The
                // cancelled receipt 3, store "02" and the next day are left out of it, but receipt
                // 3 is still listed among the receipts.
                cloud.Write("sales.json", new[]
                {
                    new SaleTicketItem { StoreCode = "01", SaleNumber = "1", SaleDate = Day, TotalSale = 10 },
                    new SaleTicketItem { StoreCode = "01", SaleNumber = "2", SaleDate = Day, TotalSale = 5 },
                    new SaleTicketItem { StoreCode = "01", SaleNumber = "3", SaleDate = Day, TotalSale = 8, Cancel = true },
                    new SaleTicketItem { StoreCode = "02", SaleNumber = "4", SaleDate = Day, TotalSale = 9 },
                    new SaleTicketItem { StoreCode = "01", SaleNumber = "5", SaleDate = Day.AddDays(1), TotalSale = 3 },
                });
                // The client takes the base URL from its program's CloudUrl setting: it runs in a
                // domain whose configuration points it at the stand-in.
                var config = Path.Combine(cloud.DataFolder, "config.xml");
                File.WriteAllText(config, $"<configuration><appSettings><add key=\"CloudUrl\" value=\"{cloud.BaseUrl}\"/></appSettings></configuration>");
                // ApplicationBase is the current base directory so the new domain can load the
                // test and client assemblies.
                var domain = AppDomain.CreateDomain("config", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
                // The call returns a proxy, so each CloudCalls method runs inside the configured
                // domain.
                var calls = (CloudCalls)domain.CreateInstanceAndUnwrap(typeof(CloudCalls).Assembly.FullName, typeof(CloudCalls).FullName);
                // Single fails the test unless exactly one store comes back.
                var totals = JsonConvert.DeserializeObject<DtoTotalSalesResult>(calls.TotalSales("s3nha")).Stores.Single();
                var receipts = JsonConvert.DeserializeObject<DtoTotalSalesDailyResult>(calls.SalesDaily()).Stores.Single().StoreTicket.Single();
                // The wrong password comes back as the caught exception's message, which must
                // start with the call name and a 401 status.
                Assert.StartsWith("GetTotalSales: 401 ", calls.TotalSales("errada"));
                // The values used by the assertions are plain objects already deserialized in this
                // domain, so they outlive the unloaded one.
                AppDomain.Unload(domain);

                Assert.Equal(("01", Day, 15m), (totals.StoreCode, totals.StoreItem.Single().SaleDate.Value, totals.StoreItem.Single().TotalSale));
                Assert.Equal(new[] { "1", "2", "3" }, receipts.StoreTicketItem.Select(it => it.SaleNumber));
            }
        }

        /// <summary>
        /// Derives from MarshalByRefObject so it is called through a proxy. It returns only
        /// strings, which cross the domain boundary by value.
        /// </summary>
        public class CloudCalls : MarshalByRefObject
        {
            public string TotalSales(string password)
            {
                try
                {
                    return JsonConvert.SerializeObject(new ConfigServiceClient("loja", password, "C1", 30).GetTotalSales("01", Day, Day));
                }
                catch (HttpRequestException ex)
                {
                    // Returning the message keeps the HttpRequestException from having to cross
                    // the domain boundary.
                    return ex.Message;
                }
            }

            public string SalesDaily() => JsonConvert.SerializeObject(new ConfigServiceClient("loja", "s3nha", "C1", 30).GetSalesDaily("01", Day, Day));
        }
    }
}
