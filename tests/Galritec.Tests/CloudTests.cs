/*
 * Exercises the service client and the Azure helpers against a local CloudStandIn that each test
 * creates and disposes. The tests cover a token grant and a full upload: start, a zipped blob,
 * then finish. They also check a rejected password, a refused connection, the deployment
 * environment after a cloud address is read, and text and file round trips through blob storage.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Galritec.Cloud.Model;
using Galritec.Framework;
using Galritec.ServiceClient;
using Ionic.Zip;
using Microsoft.WindowsAzure.Storage.Auth;
using Microsoft.WindowsAzure.Storage.Blob;
using Xunit;

namespace Galritec.Tests
{
    public class CloudTests
    {
        [Fact]
        public void Upload_through_the_client_keeps_the_sent_files()
        {
            using (var cloud = new CloudStandIn())
            {
                // The client below is built with the same user name and password as this
                // users.json record, so GetToken succeeds.
                cloud.Write("users.json", new[] { new { UserName = "loja", Password = "s3nha", TenantId = 7 } });
                var client = new GalritecServiceClient(cloud.BaseUrl, "loja", "s3nha", "C1", 30);

                // GetToken returns an object whose Result flag reports the grant; it does not
                // return a Task.
                Assert.True(client.GetToken().Result);

                // StartUpload returns the container Uri, the Account credential and the CargaId
                // that both the blob name and FinishUpload need.
                var start = client.StartUpload(1, false);
                Assert.True(start.Resultado);

                // Zipped and sent the way SyncBase.CompressFiles and SendFile do.
                var zipFile = Path.Combine(cloud.DataFolder, "Customer.zip");
                // The entry is written straight into a password-protected archive, so no CSV has
                // to exist on disk first.
                using (var zip = new ZipFile())
                {
                    zip.Password = "ZIP_PASSWORD_PLACEHOLDER";
                    zip.AddEntry("Customer.csv", "ID;NOME\n1;Ana\n");
                    zip.Save(zipFile);
                }
                // The blob name pads CargaId to nine digits, so CargaId 42 gives
                // uploadfile-000000042.zip under start.Uri. Account is passed as the credential
                // string for the blob.
                new CloudBlockBlob(new Uri(start.Uri + $"/uploadfile-{start.CargaId:000000000}.zip"), new StorageCredentials(start.Account)).UploadFromFile(zipFile);

                // FinishUpload receives the same CargaId as text; only after this call does the
                // cloud unpack the upload.
                Assert.True(client.FinishUpload(1, "C1", false, start.CargaId.ToString()).Resultado);
                // The unpacked CSV is expected under uploads/<CargaId>/, with text equal to the
                // zipped entry.
                Assert.Equal("ID;NOME\n1;Ana\n", File.ReadAllText(Path.Combine(cloud.DataFolder, "uploads", start.CargaId.ToString(), "Customer.csv")));
            }
        }

        [Fact]
        public void A_wrong_password_gets_no_token()
        {
            using (var cloud = new CloudStandIn())
            {
                cloud.Write("users.json", new[] { new { UserName = "loja", Password = "s3nha", TenantId = 7 } });

                // The password differs from the one stored in users.json.
                var token = new GalritecServiceClient(cloud.BaseUrl, "loja", "errada", "C1").GetToken();

                // A rejected login comes back as Result false with the OAuth error code and no
                // access token; it is not thrown.
                Assert.False(token.Result);
                Assert.Equal("invalid_grant", token.Error);
                Assert.Null(token.access_token);
            }
        }

        [Fact]
        public void A_refused_connection_reaches_the_caller_as_the_sends_own_exception()
        {
            // Port 0 lets the OS pick a free port. Stopping the listener leaves nothing there, so
            // the connection is refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            // The failure surfaces as an AggregateException from the wait on the send. Its direct
            // inner exception is the HttpRequestException, with no further wrapping.
            var error = Assert.Throws<AggregateException>(() => new GalritecServiceClient("http://127.0.0.1:" + port, "loja", "s3nha", "C1").GetToken());

            Assert.IsType<HttpRequestException>(error.InnerException);
        }

        [Fact]
        public void A_food_deployment_stays_food_after_a_user_reads_its_cloud_address()
        {
            // Environment is static and shared by the whole process, so it is saved here and
            // restored in finally.
            var environment = EnvironmentConfig.Environment;
            EnvironmentConfig.Environment = "production_food";
            try
            {
                // Reading RemoteUrl must not change EnvironmentConfig.Environment as a side
                // effect.
                Assert.NotNull(new ManagerUserModel { Staging = false }.RemoteUrl);

                Assert.Equal(EnvironmentEnum.Food, EnvironmentConfig.GetEnviromentEnum());
            }
            finally
            {
                EnvironmentConfig.Environment = environment;
            }
        }

        [Fact]
        public void AzureHelper_sends_text_and_files_and_reads_them_back()
        {
            // App.config names Azurite on 10000; a run on another AZURITE_PORT points it there (Mono allows it).
            if (Environment.GetEnvironmentVariable("AZURITE_PORT") != null)
                System.Configuration.ConfigurationManager.ConnectionStrings["AzureWebJobsStorage"].ConnectionString = CloudStandIn.AzureConnectionString;
            var container = AzureHelper.GetOrAddContainer("azurehelper-tests");
            // The round trip uses a non-ASCII character, which checks that the text encoding
            // survives the upload and the read.
            Assert.Equal("olá", AzureHelper.GetBlockBlobContent(AzureHelper.SendTextToBlob(container, "texto.txt", "olá")));

            // The temp file is deleted before the read-back, so the compared bytes can only come
            // from blob storage.
            var file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
            var blob = AzureHelper.SendFileToBlob("azurehelper-tests", "arquivo.bin", file);
            File.Delete(file);
            Assert.Equal(new byte[] { 1, 2, 3 }, AzureHelper.GetBlockBlobStreamContent(AzureHelper.GetBlockBlob("azurehelper-tests", "arquivo.bin")));
        }
    }
}
