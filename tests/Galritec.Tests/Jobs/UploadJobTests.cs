/*
 * Runs the upload jobs and manual uploads against a shared JobsFixture. Watch returns the files
 * uploaded and the SQL journal lines recorded during the action. Several tests change shared
 * fixture data, such as ERP CSV tables, registry settings and cloud JSON files. They put it back
 * in finally, because every test in the collection sees the same fixture. The checks cover which
 * files an upload produces, which queries it sends, and when it sends nothing at all.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Galritec.Cloud.Model;
using Galritec.Integrador;
using Galritec.Integrador.Framework;
using Xunit;

namespace Galritec.Tests
{
    /// <summary>
    /// Tests in the "Jobs" collection share one fixture and run one after another, so the data
    /// changes below cannot overlap.
    /// </summary>
    [Collection("Jobs")]
    public class UploadJobTests
    {
        private readonly JobsFixture _Jobs;

        public UploadJobTests(JobsFixture jobs)
        {
            _Jobs = jobs;
        }

        /// <summary>
        /// Each case gives: the job name; the space-separated files it must upload; "file=text",
        /// where text must appear in that file; and "|"-separated SQL fragments the journal must
        /// contain, or empty for none.
        /// </summary>
        [Theory]
        [InlineData("Customer", "Customer.csv", "Customer.csv=\"MARIA DA SILVA\"", "UPDATE CLIENTES_VAREJO|@ClienteVarejo='MARIA DA SILVA SANTOS'")]
        [InlineData("Product", "Product.csv Barcode.csv ProductVariation.csv Category1.csv Category2.csv Store.csv StoreTerminal.csv Salesman.csv ProductInventory.csv ProcessImage.csv"
            + " StoreDailySaleGoal.csv StoreMonthlySaleGoal.csv StoreSalesmanSaleGoal.csv P001_AZ.png P002_PT.jpeg", "ProcessImage.csv=\"P001\",\"AZ.png\"",
            "ALTER PROCEDURE dbo.GalritecSaleGoalUpdate|GalritecInventoryUpdate @StoreCode='102'")]
        [InlineData("Sale", "Sale.csv SaleItem.csv SalePayment.csv SaleItemSalesman.csv SaleCategory.csv", "SaleItem.csv=\"T0001\",\"1\",\"V01\"", "")]
        [InlineData("Inventory", "ProductSalePrice.csv ProductOriginalPrice.csv ProductCostPrice.csv", "ProductSalePrice.csv=\"7891000000035\"", "")]
        public void The_job_uploads_the_files_computed_from_the_ERP_rows(string job, string files, string content, string statements)
        {
            // The job runs through the scheduler, and Watch keeps only what this run added.
            var (uploaded, sql) = _Jobs.Watch(() => _Jobs.RunJob(job));

            // Every expected file must be among the uploads and must not be empty.
            foreach (var file in files.Split(' '))
                Assert.True(uploaded.Any(it => Path.GetFileName(it) == file && new FileInfo(it).Length > 0), file);
            // Every uploaded CSV must hold a header plus at least one data row.
            foreach (var csv in uploaded.Where(it => it.EndsWith(".csv")))
                Assert.True(File.ReadAllLines(csv).Length > 1, csv);
            // The split takes the file name before '=' and the text after it. For
            // "Customer.csv=\"MARIA DA SILVA\"", the quoted name must appear in the uploaded
            // Customer.csv.
            Assert.Contains(content.Split('=')[1], File.ReadAllText(uploaded.First(it => Path.GetFileName(it) == content.Split('=')[0])));
            // RemoveEmptyEntries makes an empty statements value produce no checks.
            foreach (var statement in statements.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                Assert.Contains(sql, it => it.Contains(statement));
        }

        [Fact]
        public void With_subfolders_the_product_upload_sends_the_images_of_the_folder_tree_and_leaves_other_files()
        {
            // Creates tree/2024 below Images and uses tree as the root, so the image sits one
            // level down.
            var folder = Directory.CreateDirectory(Path.Combine(_Jobs.Images, "tree", "2024")).Parent.FullName;
            // Begins with the PNG signature bytes, so the file looks like a real PNG.
            File.WriteAllBytes(Path.Combine(folder, "2024", "P003_AZ.png"), new byte[] { 0x89, 0x50, 0x4E, 0x47, 7 });
            // A non-image file placed at the root of the tree.
            File.WriteAllText(Path.Combine(folder, "notas.txt"), "lista de fotos");
            var sent = Path.Combine(_Jobs.Images, "tree-sent");

            var (uploaded, _) = _Jobs.Watch(() => _Jobs.Manual(it =>
            {
                // SubDirectories turns on the walk below the root folder.
                it.ManagerUser.SubDirectories = true;
                it.UploadProduct(false, false, false, new List<string>(), folder, sent, false, null);
            }));

            Assert.Contains(uploaded, it => Path.GetFileName(it) == "P003_AZ.png");
            // The text file stays where it was and is not moved into the sent folder.
            Assert.True(File.Exists(Path.Combine(folder, "notas.txt")));
            Assert.False(File.Exists(Path.Combine(sent, "notas.txt")));
        }

        [Fact]
        public void As_a_service_a_manual_upload_with_filters_not_yet_saved_still_uploads()
        {
            // Service mode is a registry setting shared by the fixture, so it is reset in finally.
            Settings.Set("Executar como servico", "true");
            try
            {
                var user = _Jobs.User;
                // The filter is set only on this in-memory user and is never saved back to the
                // settings.
                user.LstOptTypeStoreSelectValue = new SelectItem { Value = "'LOJA'" };

                // Loyalty is built directly around that unsaved user instead of going through the
                // fixture's Manual.
                var (uploaded, _) = _Jobs.Watch(() => new Loyalty { ManagerUser = user }.UploadSale(3, false));

                Assert.Contains(uploaded, it => Path.GetFileName(it) == "Sale.csv");
            }
            finally
            {
                Settings.Set("Executar como servico", "false");
            }
        }

        [Fact]
        public void A_start_time_of_2050_12_31_skips_the_extraction_and_the_upload()
        {
            // The stand-in gives the last upload's time when it has one: its journal goes first.
            File.Delete(_Jobs.Cloud.JournalPath);
            // The key "3" matches the 3 passed to UploadSale below.
            _Jobs.Cloud.Write("GetStartTime.json", new Dictionary<string, DateTime> { ["3"] = new DateTime(2050, 12, 31) });
            try
            {
                // The same 3 selects the start time written above.
                var (uploaded, sql) = _Jobs.Watch(() => _Jobs.Manual(it => it.UploadSale(3, false)));

                Assert.Empty(uploaded);
                // The sale table is never queried, so the extraction is skipped as well as the
                // upload.
                Assert.DoesNotContain(sql, it => it.Contains("LOJA_VENDA"));
            }
            finally
            {
                // Only the start-time file is removed; the deleted journal is not put back.
                File.Delete(Path.Combine(_Jobs.Cloud.DataFolder, "GetStartTime.json"));
            }
        }

        [Fact]
        public void Preview_writes_the_queries_and_the_files_instead_of_uploading()
        {
            // Under Mono, C:\Galritec\... is a path below the current folder, kept as C:/Galritec/...
            var folder = Directory.CreateDirectory(Path.Combine(_Jobs.Images, "C:", "Galritec", "Integrador", "PreVisualizacao", "Product")).FullName;
            // Current directory is process-wide. Pointing it at Images makes the relative
            // C:/Galritec/... path resolve into the folder created above, and finally restores it.
            var current = Environment.CurrentDirectory;
            Environment.CurrentDirectory = _Jobs.Images;
            try
            {
                // The final true argument sends the output to the preview folder instead of
                // uploading it.
                var (uploaded, _) = _Jobs.Watch(() => _Jobs.Manual(it => it.UploadProduct(true, true, false, new List<string> { "Grupo", "Grife", null, null, null }, "", "", false, null, true)));

                // Nothing reaches the cloud; the queries and CSVs are only written under the
                // preview folder.
                Assert.Empty(uploaded);
                Assert.Contains("FROM PRODUTOS A", File.ReadAllText(Path.Combine(folder, "Queries.txt")));
                Assert.Contains("CAMISA POLO", File.ReadAllText(Path.Combine(folder, "Product.csv")));
                Assert.Contains("LOJA PAULISTA", File.ReadAllText(Path.Combine(folder, "Store.csv")));
            }
            finally
            {
                Environment.CurrentDirectory = current;
            }
        }

        [Theory]
        [InlineData("PRODUTOS_BARRA", "Inventory")]
        [InlineData("LOJA_VENDA_PRODUTO", "Sale")]
        public void Nothing_is_uploaded_when_a_table_has_no_rows(string table, string job)
        {
            // ERP tables are CSV files in the SQL data folder, one per table.
            var csv = Path.Combine(_Jobs.Sql.DataFolder, table + ".csv");
            var rows = File.ReadAllText(csv);
            // Keeps the text up to and including the first newline, so only the header remains.
            // For example, "A,B\n1,2\n" becomes "A,B\n".
            File.WriteAllText(csv, rows.Substring(0, rows.IndexOf('\n') + 1));
            try
            {
                var (uploaded, sql) = _Jobs.Watch(() => _Jobs.Manual(it =>
                {
                    if (job == "Sale")
                        it.UploadSale(3, false);
                    else
                        it.UploadInventory(true, "01", true, "02", true, "03", false);
                }));

                // The table is still queried, so the upload stops because it found no rows, not
                // because it skipped the query.
                Assert.Contains(sql, it => it.Contains("FROM " + table));
                Assert.Empty(uploaded);
            }
            finally
            {
                // The original rows go back even if an assertion fails, since other tests read
                // this table.
                File.WriteAllText(csv, rows);
            }
        }

        [Fact]
        public void The_customer_download_inserts_the_new_customers_with_the_ERP_codes()
        {
            // No ERP customer: none to upload, and every customer of the package is new.
            var customers = Path.Combine(_Jobs.Sql.DataFolder, "CLIENTES_VAREJO.csv");
            var rows = File.ReadAllText(customers);
            // The same truncation leaves CLIENTES_VAREJO with only its header.
            File.WriteAllText(customers, rows.Substring(0, rows.IndexOf('\n') + 1));
            try
            {
                var (_, sql) = _Jobs.Watch(() => _Jobs.Manual(it => it.UploadCustomer(true)));
                var inserts = sql.Where(it => it.Contains("INSERT INTO CLIENTES_VAREJO")).ToList();

                // Two inserts, one per customer in the package, checked in journal order.
                Assert.Equal(2, inserts.Count);
                foreach (var value in new[] { "@CodigoCliente='12345678909'", "@Filial='LOJA PAULISTA'", "@PfPj=1", "@Pais='BRASIL'", "@Sexo='F'", "@EstadoCivil='2'" })
                    Assert.Contains(value, inserts[0]);
                foreach (var value in new[] { "@CodigoCliente='11222333000181'", "@PfPj=0", "@Pais='ARGENTINA'", "@Sexo=''", "@EstadoCivil='3'" })
                    Assert.Contains(value, inserts[1]);
            }
            finally
            {
                File.WriteAllText(customers, rows);
            }
        }
    }
}
