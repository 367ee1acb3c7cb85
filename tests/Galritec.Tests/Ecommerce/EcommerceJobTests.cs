using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Galritec.Tests
{
    [Collection("Ecommerce")]
    public class EcommerceJobTests
    {
        /// <summary>
        /// xUnit creates one fixture for the "Ecommerce" collection and passes it to every test
        /// class in it.
        /// </summary>
        private readonly EcommerceFixture _Jobs;

        public EcommerceJobTests(EcommerceFixture jobs)
        {
            _Jobs = jobs;
        }

        [Fact]
        public void Sync_job_writes_the_orders_into_the_ERP_and_reports_status_handling_tracking_and_invoiced_orders()
        {
            // The first Value access runs the Sync job. Later accesses return the same Run without
            // running it again.
            var run = _Jobs.SyncRun.Value;

            Assert.NotEmpty(run.Lines("INSERT INTO CLIENTES_VAREJO", "@CodigoCliente='12345678901', @ClienteVarejo='ANA SOUZA', @PfPj=1", "@Cep='01310100', @Endereco='AV PAULISTA'", "@Ddd='11', @Telefone='987654321'"));
            Assert.NotEmpty(run.Lines("INSERT INTO CONTATO ", "@Contato='ANA SOUZA'", "@Ddi='55', @Ddd1='11', @Telefone1='987654321'"));
            Assert.NotEmpty(run.Lines("INSERT INTO LOJA_PEDIDO ", "@Pedido=1001", "@CodigoCliente='12345678901', @Vendedor='07', @CodigoTabPreco='EC', @OperacaoVenda='ECOM'", "@Obs='Entregar após as 18h'"));
            Assert.NotEmpty(run.Lines("INSERT INTO LOJA_PEDIDO ", "@Pedido=1002", "@Entregue=1, @DigitacaoEncerrada=1", "@Obs='Presente'"));
            Assert.NotEmpty(run.Lines("INSERT INTO LOJA_PEDIDO_PGTO", "@Pedido=1001", "@CodigoAdministradora='01', @NumeroTitulo='PG-1001'", "@ParcelasCartao=2"));
            Assert.NotEmpty(run.Lines("INSERT INTO LOJA_PEDIDO_PRODUTO", "@Pedido=1002", "@Produto='P001', @CorProduto='AZ', @Tamanho=2", "@EmbrulhaPresente=1"));
            // Four commits, the same count as the store and order pairs that get a status call
            // below.
            Assert.Equal(4, run.Sql.Count(it => it == "COMMIT TRANSACTION"));
            // The calls are sorted ordinally before comparing, so the order in which they arrive
            // does not matter.
            Assert.Equal(new[] { "001 1001", "001 1002", "001 1003", "002 1001" }, run.Calls("SetEcommerceStatus").Select(it => $"{it["storeCode"]} {it["sequence"]}").OrderBy(it => it, System.StringComparer.Ordinal));
            Assert.All(run.Calls("SetEcommerceStatus"), it => Assert.Equal(0, (int)it["status"]));
            // "V-1001" appears twice: once for each store's part of order 1001.
            Assert.Equal(new[] { "V-1001", "V-1001", "V-1002", "V-1003" }, run.Calls("StartEcommerceHandling").Select(it => (string)it["orderId"]).OrderBy(it => it));
            // Store "0'2" holds an apostrophe, which reaches the cloud call unchanged. These calls
            // are compared in the order made.
            Assert.Equal(new[] { "001 900 BR123456789BR", "0'2 901 BR987654321BR" }, run.Calls("SetEcommerceTracking").Select(it => $"{it["storeCode"]} {it["requestId"]} {it["trackingNumber"]}"));
            Assert.NotEmpty(run.Lines("EXEC GalritecEcommerceUpdateTracking", "@CodigoFilialOrigem='001', @Pedido=900"));
            Assert.Contains(run.Files, it => Path.GetFileName(it) == "EcommerceStatusPartial.csv" && File.ReadAllText(it).Contains("7890000000011"));
        }

        [Theory]
        [InlineData("PG6", "\\")]
        [InlineData("PG10", "E")]
        [InlineData("PG16", "V")]
        [InlineData("PG39", "E")]
        [InlineData("PG3", "A")]
        [InlineData("PG-MKT", "(")]
        public void The_payment_type_and_the_marketplace_give_the_ERP_payment_type(string title, string type)
        {
            Assert.NotEmpty(_Jobs.SyncRun.Value.Lines("INSERT INTO LOJA_PEDIDO_PGTO", $"@TipoPgto='{type}'", $"@NumeroTitulo='{title}'"));
        }

        [Fact]
        public void The_billing_store_list_goes_quoted_into_the_tracking_and_invoiced_order_queries()
        {
            var run = _Jobs.SyncRun.Value;

            // Within the quoted list the apostrophe of "0'2" is doubled, as SQL string literals
            // need.
            Assert.NotEmpty(run.Lines("FROM dbo.GalritecEcommerceTracking(", "A.StoreCode IN ('001','0''2')"));
            Assert.NotEmpty(run.Lines("FROM LOJA_PEDIDO A", "A.CODIGO_FILIAL_ORIGEM IN ('001','0''2')"));
        }

        /// <summary>
        /// Order 1001 totals 240, with a discount of 20 and freight of 10. Store 001 holds 96 of
        /// it, 40%, so it gets 8 and 4. Store 002 holds 144, 60%, so it gets 12 and 6. Each payment
        /// equals its store's total.
        /// </summary>
        [Theory]
        [InlineData("001", "@QtdeTotal=1, @ValorTotal=96.0, @Desconto=8.0", "@Frete=4.0", "@Valor=96.0")]
        [InlineData("002", "@QtdeTotal=3, @ValorTotal=144.0, @Desconto=12.0", "@Frete=6.0", "@Valor=144.0")]
        public void An_order_with_items_of_two_stores_is_split_with_discount_freight_and_payment_prorated(string store, string totals, string freight, string payment)
        {
            var run = _Jobs.SyncRun.Value;

            Assert.NotEmpty(run.Lines("INSERT INTO LOJA_PEDIDO ", $"@CodigoFilial='{store}', @Pedido=1001", totals, freight));
            Assert.NotEmpty(run.Lines("INSERT INTO LOJA_PEDIDO_PGTO", $"@CodigoFilial='{store}', @Pedido=1001", payment));
        }

        [Fact]
        public void An_item_with_an_unknown_barcode_rolls_the_order_back_and_reports_no_status()
        {
            var barcodes = Path.Combine(_Jobs.Sql.DataFolder, "PRODUTOS_BARRA.csv");
            var table = File.ReadAllText(barcodes);
            // Keeps only the first line, the header, so no barcode lookup finds a product.
            File.WriteAllText(barcodes, table.Split('\n')[0]);
            try
            {
                var run = _Jobs.Watch(() => _Jobs.Manual().EcommerceSync(false, true));

                Assert.NotEmpty(run.Lines("INSERT INTO LOJA_PEDIDO ", "@Pedido=1002"));
                Assert.NotEmpty(run.Lines("FROM PRODUTOS_BARRA", "@ProductSearch="));
                // Every order is rolled back after its header insert and barcode lookup. With no
                // commit, no status or handling call is made.
                Assert.Equal(4, run.Sql.Count(it => it == "ROLLBACK TRANSACTION"));
                Assert.DoesNotContain(run.Sql, it => it == "COMMIT TRANSACTION" || it.Contains("INSERT INTO LOJA_PEDIDO_PRODUTO"));
                Assert.Empty(run.Calls("SetEcommerceStatus"));
                Assert.Empty(run.Calls("StartEcommerceHandling"));
            }
            finally
            {
                // Restores the table even if an assertion failed.
                File.WriteAllText(barcodes, table);
            }
        }

        [Fact]
        public void An_order_without_a_payment_list_is_stored_and_reported()
        {
            var orders = Path.Combine(_Jobs.Cloud.DataFolder, "StartEcommerceRequest.json");
            var list = File.ReadAllText(orders);
            // Replaces the cloud's orders with one order that has no payment list.
            _Jobs.Cloud.Write("StartEcommerceRequest.json", new[] { new { OrderId = "V-1004", Sequence = 1004, StoreCode = "001", DateTime = "2024-03-04T13:00:00", SuggestedSalesmanCode = "07",
                CustomerDocument = "11122233344", CustomerName = "Carla Dias", PaymentValue = 80, Items = new[] { new { Barcode = "7890000000011", Quantity = 1, Price = 80 } } } });
            try
            {
                var run = _Jobs.Watch(() =>
                {
                    _Jobs.Manual().EcommerceSync(false, true);
                    // Handling calls are made off the calling thread, so this waits up to ten
                    // seconds for V-1004's. SpinUntil returns false on timeout rather than
                    // throwing.
                    SpinWait.SpinUntil(() => _Jobs.Cloud.Journal().Any(it => (string)it["Operation"] == "StartEcommerceHandling" && (string)it["Request"]["orderId"] == "V-1004"), 10000);
                });

                Assert.NotEmpty(run.Lines("INSERT INTO LOJA_PEDIDO_PRODUTO", "@Pedido=1004"));
                Assert.Contains("COMMIT TRANSACTION", run.Sql);
                Assert.Equal(new[] { "001 1004" }, run.Calls("SetEcommerceStatus").Select(it => $"{it["storeCode"]} {it["sequence"]}"));
            }
            finally
            {
                // Restores the original order list for the other tests.
                File.WriteAllText(orders, list);
            }
        }

        [Fact]
        public void Manual_sync_applies_the_clouds_invoice_status_and_handling_updates_to_the_ERP_orders()
        {
            var orders = Path.Combine(_Jobs.Sql.DataFolder, "LOJA_PEDIDO.csv");
            var table = File.ReadAllText(orders);
            // Appends an ERP order 501 for store 001 to the order table.
            File.WriteAllText(orders, table + "2024-03-01,001,501,False\n");
            try
            {
                var run = _Jobs.Watch(() => _Jobs.Manual().EcommerceSync(true, false));

                // The status numbers are cast to the client's enum so the expected values read by
                // name, in the order the calls were made.
                Assert.Equal(new[] { "501 Processed", "502 AuthorizationCaptured", "503 HandlingFinish" }, run.Calls("SetEcommerceStatus").Select(it => $"{it["sequence"]} {(Galritec.ServiceClient.EcommerceProcessingStatus)(int)it["status"]}"));
                Assert.NotEmpty(run.Lines("UPDATE VENDAS SET OBS", "@Pedido='501', @Obs='NF 7788 emitida'"));
                Assert.NotEmpty(run.Lines("UPDATE LOJA_PEDIDO SET DIGITACAO_ENCERRADA = 0", "PEDIDO = 501"));
                Assert.NotEmpty(run.Lines("CHEQUE_CARTAO = @ChequeCartao", "PEDIDO = 502 AND PARCELA = 1", "@ChequeCartao='V-502'"));
                Assert.NotEmpty(run.Lines("INSERT INTO LOJA_PEDIDO_VENDEDOR", "VALUES(@CodigoFilial, 502, 1001, @Vendedor, 1)", "@Vendedor='07'"));
                // The verbatim string is the four characters backslash, r, backslash, n, so no
                // vendor update may hold that escaped text.
                Assert.DoesNotContain(run.Lines("UPDATE LOJA_PEDIDO_VENDEDOR"), it => it.Contains(@"\r\n"));
                Assert.NotEmpty(run.Lines("DATA_VENDA = '20240305'", "PEDIDO = 503", "@TicketVenda='T503'"));
            }
            finally
            {
                File.WriteAllText(orders, table);
            }
        }

        [Fact]
        public void Upload_job_sends_inventory_card_holders_carriers_labels_colours_promotions_and_images()
        {
            // Puts an image named for product P001, colour AZ, into the send folder for the upload
            // to pick up.
            File.WriteAllBytes(Path.Combine(_Jobs.Images, "send", "P001_AZ.jpg"), new byte[] { 0xFF, 0xD8, 0xFF, 1 });

            var run = _Jobs.Watch(() => _Jobs.RunJob("Upload", "EcommerceUpload"));

            // Sorted ordinally so the comparison does not depend on upload order.
            Assert.Equal(new[] { "EcommerceCarrier.csv", "EcommerceCodeCardHolderLoad.csv", "EcommercePromo.csv", "EcommercePromoException.csv", "EcommerceSiteImageLabel.csv", "EcommerceSiteSkuColor.csv", "P001_AZ.jpg", "ProcessImage.csv", "ProductInventory.csv" },
                run.Files.Select(Path.GetFileName).OrderBy(it => it, System.StringComparer.Ordinal));
            Assert.Contains("CORREIOS", File.ReadAllText(run.Files.Single(it => it.EndsWith("EcommerceCarrier.csv"))));
            // Takes the text between the first '=' and the next comma of each inventory call, i.e.
            // the first parameter's value. The store order is asserted as run.
            Assert.Equal(new[] { "'001'", "'002'" }, run.Sql.Where(it => it.StartsWith("GalritecInventoryUpdate")).Select(it => it.Split('=')[1].Split(',')[0]));
            Assert.NotEmpty(run.Lines("ALTER PROCEDURE dbo.GalritecEcommercePromoExceptionUpdate", "INSERT INTO GalritecEcommercePromoExceptionControl"));
            Assert.NotEmpty(run.Lines("GalritecEcommercePromoExceptionUpdate @Baseline="));
            Assert.Equal(7, (int)run.Calls("FinishUpload").Single()["type"]);
        }

        [Fact]
        public void Manual_upload_runs_the_product_upload_then_the_e_commerce_files_without_the_carriers_when_shipping_is_off()
        {
            // Shipping is passed as false, so the carriers file must be absent while the other
            // e-commerce files are sent.
            var run = _Jobs.Watch(() => _Jobs.Manual().EcommerceUpload(true, false, "", ""));

            Assert.Contains(run.Calls("GetStartTime"), it => (int)it["type"] == 2);
            var files = run.Files.Select(Path.GetFileName).ToList();
            Assert.Contains("ProductInventory.csv", files);
            Assert.Contains("EcommercePromoException.csv", files);
            Assert.DoesNotContain("EcommerceCarrier.csv", files);
        }
    }
}
