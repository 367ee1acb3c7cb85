/*
 * Base for the module's view models. The constructor pulls the shared service client, store, store
 * terminal, tenant id and user id from properties stored on the running WPF Application, so every
 * derived view model starts with that session context. Client is static, so once set it is shared
 * by every instance. When no client is stored on the application, one is built from UrlServer,
 * UserClient and PasswordClient. All properties go through BindableBase.SetProperty for change
 * notification.
 */
using System.Windows;
using Galritec.Framework;
using Galritec.Model;
using Galritec.ServiceClient;

namespace Galritec.Framework.Message
{
  public class BaseViewModel : BindableBase
  {
    /// <summary>
    /// Static, so there is one client for all instances; the setter raises change notification only
    /// on the instance it is set through.
    /// </summary>
    private static GalritecServiceClient _Client;
    private StoreResult _Store;
    private StoreTerminalResult _StoreTerminal;
    private int? _TenantId;
    private int? _UserId;

    /// <summary>
    /// Construtor que inicializa as informações principais.
    /// </summary>
    public BaseViewModel()
    {
      // Each lookup runs only while its value is still null, so a value already held (for Client,
      // one set by an earlier instance) is not replaced.
      if (Client == null)
        Client = (GalritecServiceClient)System.Windows.Application.Current.GetPropertyValue("Client");

      if (Client == null)
        Client = new GalritecServiceClient(this.UrlServer, this.UserClient, this.PasswordClient, 1000);

      if (Store == null)
        Store = (StoreResult)System.Windows.Application.Current.GetPropertyValue("Store");

      if (TenantId == null)
        TenantId = (int?)System.Windows.Application.Current.GetPropertyValue("TenantId");


      if (UserId == null)
        UserId = (int?)System.Windows.Application.Current.GetPropertyValue("UserId");

      if (StoreTerminal == null)
        StoreTerminal = (StoreTerminalResult)System.Windows.Application.Current.GetPropertyValue("StoreTerminal");

    }

    /// <summary>
    /// Always the application's current main window, not a stored owner.
    /// </summary>
    public Window Owner
    {
      get { return System.Windows.Application.Current.MainWindow; }
    }


        public GalritecServiceClient Client
    {
      get { return _Client; }
      set { SetProperty(ref _Client, value); }
    }

    #region Cliente Rest

    /// <summary>
    /// Retorna url de acesso ao rest.
    /// </summary>
    protected string UrlServer
    {
      get { return "http://localhost:1984"; }
    }
    protected string UserClient
    {
      get { return ""; }
    }
    protected string PasswordClient
    {
      get { return ""; }
    }

    #endregion

    #region Propriedades
        public StoreResult Store
    {
      get { return _Store; }
      set { SetProperty(ref _Store, value); }
    }

    public StoreTerminalResult StoreTerminal
    {
      get { return _StoreTerminal; }
      set { SetProperty(ref _StoreTerminal, value); }
    }

    #region TenantId

    protected int? TenantId
    {
      get { return _TenantId; }
      set { SetProperty(ref _TenantId, value); }
    }      

    #endregion

    #region UserId

    protected int? UserId
    {
      get { return _UserId; }
      set { SetProperty(ref _UserId, value); }
    }

    #endregion
    
    #endregion
  }
}
