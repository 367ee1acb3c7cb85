/*
 * Contracts for the statistics pipeline. IDownloadHandler is one downloadable component, which
 * StatsManager drives through signal, extract, complete, load and error check. IStatsManager is
 * the coordinator that runs those handlers, and ILogAppender is a disposable logger with Info and
 * Flush.
 */
using System;

namespace Galritec.Integrador.Framework.Concret.V1
{
    internal interface IDownloadHandler
    {
        string GetName();
        int SignalizeToDownload(SignalizationArguments param);
        void SignalizeDownloadIsComplete();
        void Extract(string url, string basePath);
        void Load();
        int StatsId { get; set; }
        void CheckLastError();
    }

    public interface ILogAppender: IDisposable
    {
        void Info(string message);

        void Flush();
    }

    internal interface IStatsManager
    {
        void AddComponent(IDownloadHandler downloadHandler);
        void SetArguments(SignalizationArguments arguments);
        bool InitSync();
        void SetArguments();
        void GetDataAndLoad();
        bool CheckTables();
        bool CreateDatabaseTables();
    }
}
