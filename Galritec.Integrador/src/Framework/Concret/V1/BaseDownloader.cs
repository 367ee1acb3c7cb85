/*
 * Base for download handlers that fetch a zip from a URL, read a JSON array of T from it into
 * _list, and leave Load to subclasses, which write that list to the database. The StatsId set by a
 * subclass's SignalizeToDownload names the downloaded zip and is later passed to EndStatistics.
 * LastError holds a failure recorded during Load, and CheckLastError reports it through OnError.
 */
#region usings

using System;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using Ionic.Zip;
using Newtonsoft.Json;
using System.Collections.Generic;
using Galritec.Catalog;
using Galritec.Model;
using Galritec.ServiceClient;
using Galritec.Cloud.Model;

#endregion

namespace Galritec.Integrador.Framework.Concret.V1
{
  internal abstract class BaseDownloader<T> : SyncBase, IDownloadHandler
  {
    protected ILogAppender _logger;
    protected GalritecServiceClient _client;
    protected List<T> _list;
    protected string _name;

    public BaseDownloader(ManagerUserModel managerUser, ILogAppender logger, GalritecServiceClient client)
    {
      _logger = logger;
      _client = client;
      ManagerUser = managerUser;
    }

    /// <summary>
    /// Gets the last error.
    /// </summary>
    /// <value>
    /// The last error.
    /// </value>
    protected Exception LastError
    {
      get;
      set;
    }

    public int StatsId
    {
      get;
      set;
    }

    /// <summary>
    /// Makes EndStatistics go out at most once per instance, however often
    /// SignalizeDownloadIsComplete is called.
    /// </summary>
    private bool _isSignalizedThatDownloadCompleted;

    public virtual void Extract(string url, string basePath)
    {
      // The zip is named from StatsId, for example Statistics-42.zip when StatsId is 42, so
      // StatsId must be set before Extract runs.
      DownloadFile(url, basePath + "Statistics", string.Format("Statistics-{0}.zip", StatsId));

      var f = basePath + "Statistics\\Statistics.json";
      // A missing JSON file sends a notification and sets _list to an empty list rather than
      // leaving it null. A proxy setting that is present but is neither true nor false makes
      // bool.Parse throw.
      if (!File.Exists(f))
      {
        // enviar email de notificação de exceção => integrador
        ElasticEmail.SendMessage(Settings.Get("Remoto usuário"), "Exceção na sincronização DownloadStatistics", "Statistics.json not found ", bool.Parse(Settings.Get("Utilizar proxy") ?? "false"));
        _list = new List<T>();
        return;
      }

      var list = new List<T>();

      using (var sr = new StreamReader(f, Encoding.Default))
      {
        var serializer = new JsonSerializer();
        list = (List<T>)serializer.Deserialize(sr, typeof(List<T>));
      }

      _list = list;

    }

    public abstract void Load();
    public abstract int SignalizeToDownload(SignalizationArguments param);


    public void SignalizeDownloadIsComplete()
    {
      // A negative StatsId skips the call. StatsId starts at 0, so an id that was never assigned
      // still ends statistics id 0.
      if (StatsId >= 0 && !_isSignalizedThatDownloadCompleted)
      {
        _client.EndStatistics(StatsId);
        _isSignalizedThatDownloadCompleted = true;
      }
    }

    public void CheckLastError()
    {
      if (LastError != null)
      {
        // A closed-connection error is ignored entirely, and the method returns before GC.Collect
        // runs.
        if (LastError.GetCompleteExceptionMessage(false).Contains("ExecuteNonQuery requires an open and available Connection"))
          return;

        OnError(new UnhandledExceptionEventArgs(new System.Exception("Erro gerando tabela GALRITEC_FIDELIDADE_SALDO.", LastError), false));
      }

      GC.Collect();
    }

    public string GetName()
    {
      return _name;
    }
  }
}
