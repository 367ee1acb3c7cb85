/*
 * Runs the statistics download job and manual downloads against a shared StatisticsFixture. Watch
 * gives two lists: the cloud calls, each an operation name followed by its JSON request, and the
 * SQL journal lines. The tests check the values loaded into the GALRITEC_ tables and the order of
 * the cloud calls. They also check the transaction around the eligible campaign reload, and how
 * status codes and a failing handler end a run. Changes to the cloud data files are undone in
 * finally.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Galritec.Tests
{
    /// <summary>
    /// Tests in the "Statistics" collection share one fixture and run one after another.
    /// </summary>
    [Collection("Statistics")]
    public class StatisticsJobTests
    {
        private readonly StatisticsFixture _Stats;

        public StatisticsJobTests(StatisticsFixture stats)
        {
            _Stats = stats;
        }

        [Fact]
        public void The_job_loads_every_package_into_the_GALRITEC_tables()
        {
            var (cloud, sql) = _Stats.Watch(() => _Stats.RunJob());

            // Caps, truncations, trims and date defaults of the downloaders.
            foreach (var (table, values) in new[]
            {
                ("CREATE TABLE GALRITEC_CAMPANHA_ELEGIVEL", ""),
                ("INSERT INTO GALRITEC_FIDELIDADE_SALDO ", "@Documento='12345678909', @DataSaldo=2024-03-01 10:00:00.000, @PrimeiroVencimento=2024-12-31 00:00:00.000, @PontosReservado=10, @TotalPontos=999999.99"),
                ("INSERT INTO GALRITEC_FIDELIDADE_SALDO ", "@Documento='98765432100', @DataSaldo=2024-03-01 10:00:00.000, @PrimeiroVencimento=NULL"),
                ("INSERT INTO GALRITEC_FIDELIDADE_MOVIMENTO ", "@CodigoFilial='000001', @Ticket='12345678', @DataVenda=2024-03-01 11:30:00.000, @IdPrograma=3, @ProgramaFidelidade='Clube Galritec', @Documento='12345678909', @ClassificacaoCliente='OURO', @ValorVendaBruta=120.5"),
                ("INSERT INTO GALRITEC_CAMPANHA ", "@CampaignId=7, @CampaignName='Semana do Cliente', @CreationDate=2024-02-01 00:00:00.000, @StartDate=1900-01-01 00:00:00.000, @EndDate=2100-12-31 00:00:00.000, @CustomerActivationQty=1, @DiscountPercent=10, @DiscountValue=0, @CommercialDescription=''"),
                ("INSERT INTO GALRITEC_CAMPANHA_ATIVADA ", "@CodigoFilial='000001', @Ticket='123456789', @DataVenda=2024-03-01 11:30:00.000, @IdCampanha=7, @NomeCampanha='Semana do Cliente', @Nsu='NSU1', @PontosAdicionais=5, @ValorDesconto=11.05"),
                ("INSERT INTO GALRITEC_CAMPANHA_ITEM_ATIVADA ", "@Ticket='123456789', @DataVenda=2024-03-01 11:30:00.000, @Item=2, @IdCampanha=7"),
                ("DELETE FROM GALRITEC_CAMPANHA_ELEGIVEL WHERE ID_CAMPANHA = 7", ""),
                ("BULK GALRITEC_CAMPANHA_ELEGIVEL ", "ID_CAMPANHA='7', NOME_CAMPANHA='Semana do Cliente', DOCUMENTO='12345678909', UTILIZADO='True', DESCONTO_TOTAL='11.05'"),
                ("BULK GALRITEC_CAMPANHA_ELEGIVEL ", "DOCUMENTO='98765432100', UTILIZADO='False', DESCONTO_TOTAL='0'"),
            })
                Assert.Contains(sql, it => it.Contains(table) && it.Contains(values));
            // The eligibility asks for the campaign of the settings, not the campaign statement's request.
            Assert.Contains("StartEligibleCampaign {\"campaignStatementId\":7,\"activeOnly\":false}", cloud);
            // The full run closes six statistics downloads.
            Assert.Equal(6, cloud.Count(it => it.StartsWith("EndStatistics")));
            // FinishDownload is the last cloud call, carrying type 5 and the client id.
            Assert.Equal("FinishDownload {\"type\":5,\"clientId\":\"4f7c2d1e-0000-4000-8000-000000000005\"}", cloud.Last());
        }

        [Fact]
        public void The_eligible_campaign_download_reloads_the_campaigns_customers()
        {
            // The campaign id is passed as text but is sent in the request as the number 7.
            var (cloud, sql) = _Stats.Watch(() => _Stats.Manual().DownloadEligibleCampaign("7"));

            // Start calls are compared whole and the rest by operation name only, so this checks
            // both the exact sequence and the start request.
            Assert.Equal(new[] { "StartEligibleCampaign {\"campaignStatementId\":7,\"activeOnly\":false}", "StatusStatistics", "EndStatistics", "FinishDownload" }, cloud.Select(it => it.StartsWith("Start") ? it : it.Split(' ')[0]));
            Assert.Contains("DELETE FROM GALRITEC_CAMPANHA_ELEGIVEL WHERE ID_CAMPANHA = 7", sql);
            // The delete and the bulk copies commit together.
            var load = sql.SkipWhile(it => it != "BEGIN TRANSACTION").ToList();
            // The delete is the first statement after BEGIN TRANSACTION.
            Assert.Equal("DELETE FROM GALRITEC_CAMPANHA_ELEGIVEL WHERE ID_CAMPANHA = 7", load.ElementAtOrDefault(1));
            // The line right after the last BULK row is the commit, so nothing else runs inside
            // the transaction.
            Assert.Equal("COMMIT TRANSACTION", load.SkipWhile(it => !it.StartsWith("BULK")).SkipWhile(it => it.StartsWith("BULK")).FirstOrDefault());
            // The two eligible customers are bulk-copied in this order, with no others.
            Assert.Equal(new[]
            {
                "BULK GALRITEC_CAMPANHA_ELEGIVEL ID_CAMPANHA='7', NOME_CAMPANHA='Semana do Cliente', DOCUMENTO='12345678909', UTILIZADO='True', DESCONTO_TOTAL='11.05'",
                "BULK GALRITEC_CAMPANHA_ELEGIVEL ID_CAMPANHA='7', NOME_CAMPANHA='Semana do Cliente', DOCUMENTO='98765432100', UTILIZADO='False', DESCONTO_TOTAL='0'",
            }, sql.Where(it => it.StartsWith("BULK")));
        }

        // Error (-1) and not found (-2) leave that file out and load the others; a start refused
        // for the time (-5) ends the run at once.
        [Theory]
        [InlineData(-1, true)]
        [InlineData(-2, true)]
        [InlineData(-5, false)]
        public void A_file_that_does_not_get_ready_is_left_out_and_a_refused_start_ends_the_run(int status, bool othersLoaded)
        {
            // The status file makes the StartProgramStatement download report the given code,
            // which leaves the other files at their normal status.
            _Stats.Cloud.Write("StatusStatistics.json", new Dictionary<string, int> { ["StartProgramStatement"] = status });
            try
            {
                var (cloud, sql) = _Stats.Watch(() => _Stats.Manual().DownloadStatistics(true, true, false, false));

                // With -1 or -2, the balance still loads. With -5, nothing loads at all.
                Assert.Equal(othersLoaded, sql.Any(it => it.Contains("INSERT INTO GALRITEC_FIDELIDADE_SALDO ")));
                Assert.DoesNotContain(sql, it => it.Contains("INSERT INTO GALRITEC_FIDELIDADE_MOVIMENTO"));
                // With -1 or -2, two downloads end and FinishDownload still follows. With -5,
                // neither happens.
                Assert.Equal(othersLoaded ? 2 : 0, cloud.Count(it => it.StartsWith("EndStatistics")));
                Assert.Equal(othersLoaded, cloud.Any(it => it.StartsWith("FinishDownload")));
            }
            finally
            {
                // Deleting the status file puts the normal statuses back for later tests.
                File.Delete(Path.Combine(_Stats.Cloud.DataFolder, "StatusStatistics.json"));
            }
        }

        [Fact]
        public void A_handler_that_fails_ends_the_run_without_loading_the_others()
        {
            // A campaign without a name makes the campaign load fail.
            var campaigns = Path.Combine(_Stats.Cloud.DataFolder, "StartCampaigns.json");
            var package = File.ReadAllText(campaigns);
            // Only the padded name is replaced by JSON null; the other campaign fields stay as
            // they were.
            File.WriteAllText(campaigns, package.Replace("\" Semana do Cliente \"", "null"));
            try
            {
                // The instance is kept so that ProcessResult can be read after the run.
                var statistics = _Stats.Manual();
                var (cloud, sql) = _Stats.Watch(() => statistics.DownloadStatistics(false, true, true, false));

                // Movements load before the campaign handler fails.
                Assert.Contains(sql, it => it.Contains("INSERT INTO GALRITEC_FIDELIDADE_MOVIMENTO"));
                Assert.DoesNotContain(sql, it => it.Contains("INSERT INTO GALRITEC_CAMPANHA"));
                // Four downloads end before the failure stops the run, and FinishDownload is never
                // sent.
                Assert.Equal(4, cloud.Count(it => it.StartsWith("EndStatistics")));
                Assert.DoesNotContain(cloud, it => it.StartsWith("FinishDownload"));
                Assert.False(statistics.ProcessResult().IsValid);
            }
            finally
            {
                // The original package is restored, since the other tests expect the named
                // campaign.
                File.WriteAllText(campaigns, package);
            }
        }
    }
}
