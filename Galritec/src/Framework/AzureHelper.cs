/*
 * Wraps one Azure Storage account, read once from the AzureWebJobsStorage connection string,
 * behind static helpers for blob containers, block blobs and queues, plus a call to a web jobs
 * API. The blob and queue clients are created on first use and then shared by every later call.
 * Overloads that take a container or queue name resolve or create the target first, then hand the
 * reference to the overloads that take a reference. Read helpers and the web jobs lookup swallow
 * exceptions and return empty or null values, while queue writes let failures other than a missing
 * queue reach the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using Microsoft.WindowsAzure.Storage.Queue;
using Microsoft.WindowsAzure.Storage.Queue.Protocol;
using Newtonsoft.Json;
using Galritec.Framework.Model;

namespace Galritec.Framework
{
    public static class AzureHelper
    {
        /// <summary>
        /// Parsed once in the static constructor; every client below is created from it.
        /// </summary>
        private static CloudStorageAccount _storageAccount;
        private static CloudBlobClient _blobClient;
        private static CloudQueueClient _queueClient;
        /// <summary>
        /// Absolute primary blob endpoint of the account, set by the static constructor.
        /// </summary>
        public static string urlBlobStorage;

        static AzureHelper()
        {
            // If the connection string entry is missing or fails to parse, the static constructor
            // throws and the whole class becomes unusable, with later access raising
            // TypeInitializationException.
            _storageAccount = CloudStorageAccount.Parse(System.Configuration.ConfigurationManager.ConnectionStrings["AzureWebJobsStorage"].ConnectionString);
            urlBlobStorage = _storageAccount.BlobStorageUri.PrimaryUri.AbsoluteUri;
        }

        public static CloudBlobContainer GetOrAddContainer(string containerName)
        {
            // Created on the first call and kept for all later container lookups.
            if (_blobClient == null)
            {
                _blobClient = _storageAccount.CreateCloudBlobClient();
            }

            CloudBlobContainer cloudBlobContainer = _blobClient.GetContainerReference(containerName);

            // Resolves to the extension method further down, which checks Exists first and only
            // then asks the service to create the container.
            cloudBlobContainer.CreateContainerIfNotExists();

            return cloudBlobContainer;
        }

        public static CloudQueue GetOrAddQueue(string queueName, bool checkQueueExistence = true)
        {
            if (_queueClient == null)
            {
                _queueClient = _storageAccount.CreateCloudQueueClient();
            }

            CloudQueue cloudQueue = _queueClient.GetQueueReference(queueName);

            // Passing false skips both service round trips and assumes the queue exists;
            // EnqueueMessage then falls back to creating it when the add fails with 404.
            if (checkQueueExistence && !cloudQueue.Exists())
            {
                cloudQueue.CreateIfNotExists();
            }

            return cloudQueue;
        }

        public static CloudBlockBlob SendStreamToBlob(string containerName, string blobName, Stream stream, string contentType = null)
        {
            var container = GetOrAddContainer(containerName);
            return SendStreamToBlob(container, blobName, stream, contentType);
        }

        /// <summary>
        /// Takes an existing container reference and does not create it; the name-based overload
        /// above does that first.
        /// </summary>
        public static CloudBlockBlob SendStreamToBlob(CloudBlobContainer container, string blobName, Stream stream, string contentType = null)
        {
            // The reference carries the requested content type, so the upload stores it with the
            // blob.
            var blob = GetBlockBlob(container, blobName, contentType);

            blob.UploadFromStream(stream);

            return blob;
        }

        public static CloudBlockBlob SendTextToBlob(CloudBlobContainer container, string blobName, string text, string contentType = null)
        {
            var blob = GetBlockBlob(container, blobName, contentType);

            blob.UploadText(text);

            return blob;
        }

        public static CloudBlockBlob SendFileToBlob(string containerName, string blobName, string filePath, string contentType = null)
        {
            var container = GetOrAddContainer(containerName);

            var blob = GetBlockBlob(container, blobName, contentType);

            // Reads the local file at filePath and uploads its bytes under blobName.
            blob.UploadFromFile(filePath);

            return blob;
        }
        /// <summary>
        /// Get Blob Reference.
        /// </summary>
        public static CloudBlockBlob GetBlockBlob(string containerName, string blobName, string contentType = null)
        {
            var container = GetOrAddContainer(containerName);
            return GetBlockBlob(container, blobName, contentType);
        }

        /// <summary>
        /// Declared as an extension, so it can also be called as container.GetBlockBlob(name).
        /// </summary>
        public static CloudBlockBlob GetBlockBlob(this CloudBlobContainer container, string blobName, string contentType = null)
        {
            var blob = container.GetBlockBlobReference(blobName);
            // Only the local reference changes here and no request is made; a null contentType
            // keeps whatever the reference already holds.
            blob.Properties.ContentType = contentType ?? blob.Properties.ContentType;
            return blob;
        }

        /// <summary>
        /// Returns the web jobs for the current environment whose names contain either service bus
        /// name. Any exception, a timeout after 30 seconds or a status other than 200 yields an
        /// empty list.
        /// </summary>
        public static List<AzureWebJob> GetLastWebJobsStatus()
        {
            var webJobs = new List<AzureWebJob>();
            try
            {
                using (var client = new HttpClient())
                {
                    string url = string.Empty;
                    string authorization = string.Empty;

                    // Each known environment picks its own endpoint and basic credentials; any
                    // other value leaves both strings empty.
                    switch (EnvironmentConfig.GetEnviromentEnum())
                    {
                        case EnvironmentEnum.Shopping:
                            url = "https://shopping-jobs.example/api/webjobs";
                            authorization = "Basic <SHOPPING_WEBJOBS_CREDENTIALS>";
                            break;
                        case EnvironmentEnum.Stage:
                            url = "https://stage-jobs.example/api/webjobs";
                            authorization = "Basic <STAGE_WEBJOBS_CREDENTIALS>";
                            break;
                        case EnvironmentEnum.Food:
                            url = "https://food-jobs.example/api/webjobs";
                            authorization = "Basic <FOOD_WEBJOBS_CREDENTIALS>";
                            break;
                        default:
                            break;
                    }
                    client.Timeout = TimeSpan.FromSeconds(30);
                    client.DefaultRequestHeaders.Clear();
                    // Clearing first drops any default headers, so this Authorization header is
                    // the only one sent.
                    client.DefaultRequestHeaders.Add("Authorization", authorization);

                    var result = client.GetAsync(url).Result;
                    if (result.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        var json = result.Content.ReadAsStringAsync().Result;
                        webJobs = JsonConvert.DeserializeObject<List<AzureWebJob>>(json);
                        // A null result from deserialisation skips the filter through ?., and the
                        // next line turns it into an empty list.
                        webJobs = webJobs?.Where(f => f.Name.Contains("GalritecServiceBus") || f.Name.Contains("ZenratixServiceBus")).ToList();
                        webJobs = webJobs ?? new List<AzureWebJob>();
                    }
                }
            }
            catch (Exception)
            {
            }

            return webJobs;
        }

        /// <summary>
        /// Adds the message with an optional time-to-live and initial visibility delay; null values
        /// leave the service defaults.
        /// </summary>
        public static void EnqueueMessage(string queueName, string content, object messageContent = null, bool checkQueueExistence = true, TimeSpan? timeToLive = null, TimeSpan? messageDelay = null)
        {
            var queue = GetOrAddQueue(queueName, checkQueueExistence);

            var message = BuildQueueMessage(content, messageContent);

            try
            {
                queue.AddMessage(message, timeToLive, messageDelay);
            }
            catch (Exception exc)
            {
                // Only a 404 from a missing queue leads to a create and one retry. Any other
                // failure is passed on to the caller.
                if ((exc.InnerException as WebException)?.Response is HttpWebResponse response && response.StatusCode == HttpStatusCode.NotFound)
                {
                    // The create and retry happen once only; a second failure propagates to the
                    // caller.
                    queue.CreateIfNotExists();
                    queue.AddMessage(message, timeToLive, messageDelay);
                }
                else
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Creates the queue first if it is missing, so clearing a queue that does not exist leaves
        /// a new, empty queue.
        /// </summary>
        public static void ClearQueue(string queueName)
        {
            var queue = GetOrAddQueue(queueName);
            queue.Clear();
        }

        /// <summary>
        /// Always checks existence and, unlike EnqueueMessage, has no 404 retry; a failed add
        /// surfaces through the returned task.
        /// </summary>
        public static System.Threading.Tasks.Task EnqueueMessageAsync(string queueName, string content, object messageContent = null)
        {
            var queue = GetOrAddQueue(queueName);

            var message = BuildQueueMessage(content, messageContent);

            return queue.AddMessageAsync(message);
        }

        private static CloudQueueMessage BuildQueueMessage(string content, object messageContent = null)
        {
            // The plain content is set first and replaced by JSON when messageContent is given, so
            // content "x" with an object { Id = 5 } sends {"Id":5}.
            var cloudQueueMessage = new CloudQueueMessage(content);
            if (messageContent != null)
            {
                cloudQueueMessage.SetMessageContent(JsonConvert.SerializeObject(messageContent));
            }
            return cloudQueueMessage;
        }

        /// <summary>
        /// Asks the service to create the container only after Exists reports it missing;
        /// GetOrAddContainer runs this on every call.
        /// </summary>
        public static void CreateContainerIfNotExists(this CloudBlobContainer cloudBlobContainer)
        {
            if (!cloudBlobContainer.Exists())
            {
                cloudBlobContainer.CreateIfNotExists();
            }
        }

        public static void CreateQueueIfNotExists(this CloudQueue cloudQueue)
        {
            if (!cloudQueue.Exists())
            {
                cloudQueue.CreateIfNotExists();
            }
        }

        /// <summary>
        /// Returns true once the reference and existence check succeed, even if the delete itself
        /// threw and was ignored, and also when the blob is missing. Returns false only when the
        /// lookup throws.
        /// </summary>
        public static bool DeleteFileIfExists(this CloudBlobContainer cloudBlobContainer, string blobName)
        {
            try
            {
                var blockBlob = cloudBlobContainer.GetBlockBlobReference(blobName);
                if (blockBlob != null && blockBlob.Exists())
                {
                    try
                    {
                        blockBlob.DeleteIfExists();
                    }
                    catch (Exception) { }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Shares the lazily created queue client with GetOrAddQueue.
        /// </summary>
        public static IEnumerable<CloudQueue> ListQueues()
        {
            if (_queueClient == null)
            {
                _queueClient = _storageAccount.CreateCloudQueueClient();
            }
            return _queueClient.ListQueues();
        }

        /// <summary>
        /// Decodes the whole blob as UTF-8 in memory; any failure, such as a missing blob, returns
        /// an empty string, which cannot be told apart from an empty blob.
        /// </summary>
        public static string GetBlockBlobContent(CloudBlockBlob cloudBlockBlob)
        {
            try
            {
                var stream = new MemoryStream();
                cloudBlockBlob.DownloadToStream(stream);
                var text = Encoding.UTF8.GetString(stream.ToArray());
                stream.Close();
                return text;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the raw bytes, or null on any failure, so callers can tell a failure from an
        /// empty blob, which gives a zero-length array.
        /// </summary>
        public static byte[] GetBlockBlobStreamContent(CloudBlockBlob cloudBlockBlob)
        {
            try
            {
                using (var stream = new MemoryStream())
                {
                    cloudBlockBlob.DownloadToStream(stream);
                    return stream.ToArray();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
