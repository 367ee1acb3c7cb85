/*
 * Runs one load type's extraction, then either keeps its output for preview or compresses and
 * uploads it. Handle sets the order: Init, a start time from the service client, an optional reset
 * of the preview folder, every registered extractor in turn, a row total, and then the preview
 * copy or CompressFiles followed by SendFiles. Extractors get a shared ExtractionParameter that
 * carries the connection string, the working folder and the formatted start time. rowsExtracted
 * carries the total from Handle to SendFiles. _loadType picks the folder names, the zip name and
 * the code sent to the service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using Galritec.Model;
using Galritec.ServiceClient;

namespace Galritec.Integrador.Framework.Concret
{
    internal abstract class AbstractUploader
    {
        /// <summary>
        /// Root for preview output; PreviewPath adds a subfolder named after the _loadType enum
        /// member, so each load type keeps its own preview.
        /// </summary>
        private const string PreviewBasePath = @"C:\Galritec\Integrador\PreVisualizacao\";
        /// <summary>
        /// Assembly version sent with the start-time request.
        /// </summary>
        private string _clientVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        /// <summary>
        /// Run by ExtractAll in the order they were added.
        /// </summary>
        private IList<IExtractor> _extractors;
        /// <summary>
        /// Row total from the latest Handle; SendFiles uploads only when it is above zero.
        /// </summary>
        protected int rowsExtracted;
        protected TenantLoadTypeEnum _loadType;
        protected SyncBase _sync;

        public AbstractUploader(SyncBase sync)
        {
            _sync = sync;
            _extractors = new List<IExtractor>();
        }

        public DateTime StartTime { get; private set; }
        protected string PreviewPath
        {
            get
            {

                // Enum.GetName returns null for a value with no named member, and Path.Combine
                // then throws.
                return Path.Combine(PreviewBasePath, Enum.GetName(typeof(TenantLoadTypeEnum), _loadType));
            }
        }

        public virtual void AddExtractor(IExtractor extractor)
        {
            _extractors.Add(extractor);
        }

        /// <summary>
        /// Returns false when Init fails or the service returns the sentinel date; otherwise true,
        /// even when nothing was extracted. Exceptions from extractors or file operations propagate
        /// to the caller.
        /// </summary>
        public bool Handle(bool isPreview)
        {
            if (!Init())
            {
                _sync.SaveLogTracking("Não foi possível obter a pasta temporária ");
                return false;
            }

            // One parameter object is shared by all extractors; GetStartTime fills its StartTime
            // before any extractor runs.
            var parameter = new ExtractionParameter(_sync)
            {
                ConnectionString = _sync.ConnectionString,
                WorkingFolder = _sync._WorkingFolder
            };
            GetStartTime(parameter);
            // The service signals with this fixed date that the load type must not run; the run is
            // logged and skipped.
            if(StartTime == new DateTime(2050,12,31))
            {
                _sync.SaveLogTracking($"Datetime == 2050-12-31. Extração {Enum.GetName(typeof(TenantLoadTypeEnum), _loadType)} não será executada");
                return false;
            }

            // The folder must be reset before ExtractAll because SendQueriesToText appends to a
            // file inside it.
            if (isPreview)
                CheckPreviewFolder();

            var result = ExtractAll(isPreview, parameter);

            // An empty extractor list gives zero, so SendFiles only logs.
            rowsExtracted = result.Sum(e => e.RowsAffected);

            if (isPreview)
            {
                // Preview copies the extracted files only; nothing is compressed or sent.
                CopyWorkingFiles(_sync._WorkingFolder, PreviewPath);
                return true;
            }
            else
            {
                CompressFiles();
                SendFiles();
                return true;
            }
        }

        private void CompressFiles()
        {
            _sync.CompressFiles();
        }
        /// <summary>
        /// BuildQuery must come before Extract for each extractor, because an extractor can keep
        /// the built query in its own state and use it during Extract.
        /// </summary>
        protected virtual IList<ExtractionResult> ExtractAll(bool isPreview, ExtractionParameter parameter)
        {
            var result = new List<ExtractionResult>();
            foreach (var extractor in _extractors)
            {
                var extractorResult = new ExtractionResult();
                var queries = extractor.BuildQuery(parameter);

                if (isPreview)
                {
                    SendQueriesToText(parameter, queries);
                }

                // This local shadows the field; the field is set from the summed results in
                // Handle.
                var rowsExtracted = extractor.Extract(parameter);

                extractorResult.RowsAffected = rowsExtracted;
                extractorResult.ExtractorType = extractor.GetType();

                result.Add(extractorResult);
            }

            return result;
        }

        /// <summary>
        /// Deletes the old preview folder and its contents, waits three seconds, then recreates it
        /// empty, so Queries.txt starts fresh each preview run.
        /// </summary>
        private void CheckPreviewFolder()
        {
            _sync.SaveLogTracking("Verificando a pasta de pre-visualização");
            if (Directory.Exists(PreviewPath))
            {
                Directory.Delete(PreviewPath, true);
                System.Threading.Thread.Sleep(3000);
            }

            Directory.CreateDirectory(PreviewPath);
        }

        private void SendQueriesToText(ExtractionParameter parameter, IList<string> queries)
        {

            // Opened in append mode so every extractor's queries collect in one file, each
            // followed by a dashed separator.
            using (var writer = new StreamWriter(Path.Combine(PreviewPath, $"Queries.txt"), true))
            {
                foreach (var item in queries)
                {
                    writer.WriteLine(item);
                    writer.WriteLine();
                    writer.WriteLine("-----------------------------------------------------------------------------------------------");
                    writer.WriteLine();
                }
            }
        }

        private void GetStartTime(ExtractionParameter parameter)
        {
            StartTime = _sync.Client.GetStartTimeClient((byte)_loadType, _sync.ManagerUser.ClientToken.ClientId, _clientVersion);
            // Extractors receive the time as text: year, month and day digits, a space, then
            // 24-hour hours and minutes.
            parameter.StartTime = StartTime.ToString("yyyyMMdd HH:mm");
        }

        protected virtual bool Init()
        {
            // The load type name is used as the sync folder name, and the same name plus ".zip" as
            // the archive name.
            return _sync.InitSync(_loadType.ToString(), _loadType.ToString() + ".zip");
        }
        protected virtual void SendFiles()
        {
            if (rowsExtracted > 0)
            {
                // The count must be on the sync object before SendFile runs.
                _sync._RowsAffected = rowsExtracted;
                _sync.SendFile((byte)_loadType, _sync.ManagerUser.ClientToken.ClientId, false);
            }
            else
                _sync.SaveLogTracking($"Não houve dados para extrair do tipo {_loadType.ToString()}");
        }

        /// <summary>
        /// Copies only the top-level files of the source folder, overwriting existing ones. Each
        /// target name is made by replacing the source path inside the file's full path.
        /// </summary>
        private void CopyWorkingFiles(string sourcePath, string targetPath)
        {
            if (!Directory.Exists(targetPath))
            {
                Directory.CreateDirectory(targetPath);
            }

            foreach (string file in Directory.GetFiles(sourcePath))
            {
                File.Copy(file, file.Replace(sourcePath, targetPath), true);
            }
        }
    }
    /// <summary>
    /// Row count and extractor type for one extractor run.
    /// </summary>
    internal class ExtractionResult
    {
        public int RowsAffected { get; set; }
        public Type ExtractorType { get; set; }
    }
    /// <summary>
    /// Input shared by all extractors in one Handle run; WorkingFolder and ConnectionString can be
    /// set only inside this assembly.
    /// </summary>
    internal class ExtractionParameter
    {
        public SyncBase Sync { get; private set; }

        public ExtractionParameter(SyncBase syncBase)
        {
            Sync = syncBase;
        }
        public string StartTime { get; set; }
        public string WorkingFolder { get; internal set; }
        public string ConnectionString { get; internal set; }

        /// <summary>
        /// False when the selection is empty or "0"; any other value means a company filter
        /// applies.
        /// </summary>
        public bool IsValidCompanySelectValue()
        {
            if (string.IsNullOrEmpty(Sync.ManagerUser.LstMultiCompanySelectValue.Value))
                return false;
            if (Sync.ManagerUser.LstMultiCompanySelectValue.Value == "0")
                return false;
            return true;
        }
        /// <summary>
        /// Returns StoreCodes even when the service reports failure, after raising OnError with its
        /// message. An exception is logged and raised through OnError, and the list, still empty,
        /// is returned, so the caller never sees a throw.
        /// </summary>
        public List<string> GetSharedInventoryStores()
        {
            var result = new List<string>();
            try
            {
                var sharedInventoryStores = Sync.Client.GetSharedInventoryStores();
                result = sharedInventoryStores.StoreCodes;
                if (!sharedInventoryStores.Result)
                {
                    Sync.OnError(new UnhandledExceptionEventArgs(new Exception($"Não foi possível pesquisar as filiais de estoque:\r\n{sharedInventoryStores.Message}"), false));
                    return result;
                }
            }
            catch (Exception e)
            {
                TrackingLog.SaveLog(Sync.ManagerUser, e.GetCompleteExceptionMessage(), true);
                Sync.OnError(new UnhandledExceptionEventArgs(e, false));
                return result;
            }
            return result;
        }
    }
}
