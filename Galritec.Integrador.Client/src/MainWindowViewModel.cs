/*
 * Backs the integration client's main settings window. The constructor wires each button to a
 * RelayCommand, loads the stored settings and, unless the program runs as a Windows service,
 * starts an in-process SchedulerManager. The settable properties go through SetProperty, which
 * raises PropertyChanged and marks the settings as changed so CloseCommand can offer to save.
 * SaveSettingsCommand writes the fields under fixed keys plus one JSON user record that the engine
 * reads, then restarts the scheduler or the service; LoadSettings reads them back. Manual run
 * commands build workers from the same user record, and the multi-company combos are filled by SQL
 * queries against the ERP database.
 */
using System;
using System.Data;
using Galritec;
using System.Data.SqlClient;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Galritec.Cloud.Model;
using Application = System.Windows.Application;
using System.Windows.Interop;
using File = System.IO.File;
using MessageBox = System.Windows.MessageBox;
using Galritec.Integrador.Framework;
using System.ServiceProcess;
using Galritec.ServiceClient;
using Galritec.Shared;
using Newtonsoft.Json;

namespace Galritec.Integrador.Client
{
    /// <summary>
    /// View model bound to the main window. It raises PropertyChanged for bindings and implements
    /// IDisposable so its owner can stop the scheduler and the update-check thread.
    /// </summary>
    public class MainWindowViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// In-process scheduler, created only when RunAsService is false. Before a new one is
        /// built, in the constructor or after a save, any existing one is stopped with
        /// StopScheduler, so this window never keeps two running at once.
        /// </summary>
        private SchedulerManager _Scheduler;
        /// <summary>
        /// Changed flag. SetProperty sets it on any real value change except NewVersionVisibility
        /// and Campaigns. It is cleared at the end of LoadSettings and after every key is written
        /// in SaveSettingsCommand. CloseCommand asks to save only while it is true.
        /// </summary>
        private bool _ParametersChanged;
        private bool isStoreActiveProduct()
        {
            System.Windows.Forms.Application.Exit();

            return false;
        }

        #region Constructors

        /// <summary>
        /// When WPF has no main window yet, the constructor returns at once. Every command then
        /// stays null, and no settings, scheduler or update thread are set up.
        /// </summary>
        public MainWindowViewModel()
        {
            if (Application.Current.MainWindow == null)
            {
                return;
            }

            // The commands are created before LoadSettings, so the buttons work even when loading
            // the settings throws below.
            SaveSettings = new RelayCommand(SaveSettingsCommand);
            Close = new RelayCommand(CloseCommand);
            CustomerUpload = new RelayCommand(CustomerUploadCommand);
            ProductUpload = new RelayCommand(ProductUploadCommand);
            SaleUpload = new RelayCommand(SaleUploadCommand);
            InventoryUpload = new RelayCommand(InventoryUploadCommand);
            StatisticsDownload = new RelayCommand(StatisticsDownloadCommand);
            EcommerceSync = new RelayCommand(EcommerceSyncCommand);
            EcommerceUpload = new RelayCommand(EcommerceUploadCommand);
            SelectSendImagePath = new RelayCommand(SelectSendImagePathCommand);
            SelectMoveImagePath = new RelayCommand(SelectMoveImagePathCommand);
            EligibleCampaignDownload = new RelayCommand(EligibleCampaignDownloadCommand);
            ConectaGalritecToErpDownload = new RelayCommand(ConectaGalritecToErpDownloadCommand);


            // If LoadSettings throws, the error is shown and the properties keep the values set
            // before the throw. This happens, for example, when bool.Parse meets an unreadable
            // stored flag or a combo query cannot reach the ERP database. In that case the
            // in-process scheduler is not started.
            try
            {
                LoadSettings();

                // In service mode the Windows service runs the jobs, so the window starts no
                // scheduler of its own.
                if (RunAsService == false)
                {
                    // On a fresh instance _Scheduler is still null; the check matches the restart
                    // sequence in SaveSettingsCommand.
                    if (_Scheduler != null)
                    {
                        _Scheduler.StopScheduler();
                    }

                    _Scheduler = new SchedulerManager();
                    // The handler is attached before StartSchedule, so errors from the very first
                    // scheduled run are already routed to Scheduler_Error.
                    _Scheduler.Error += Scheduler_Error;
                    _Scheduler.StartSchedule();
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(Application.Current.MainWindow, "Não foi possível carregar as definições devido ao seguinte erro:" + Environment.NewLine + Environment.NewLine + E.GetCompleteExceptionMessage(), "Atenção", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // The version-check thread is skipped when Settings.IsolatedAccess is true. Otherwise
            // it starts even if loading the settings failed above.
            if (Settings.IsolatedAccess == false)
            {
                // The thread is a background thread, so it does not keep the process alive after
                // shutdown. It runs at the lowest priority. UpdateThread loops while this very
                // thread reports Running or Background.
                _UpdateThread = new Thread(UpdateThread);
                _UpdateThread.IsBackground = true;
                _UpdateThread.Priority = ThreadPriority.Lowest;
                _UpdateThread.Start();
            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Each command below is bound from the window and assigned once in the constructor, but
        /// only when a main window exists.
        /// </summary>
        public ICommand SaveSettings
        {
            get;
            set;
        }

        public ICommand Close
        {
            get;
            set;
        }

        public ICommand CustomerUpload
        {
            get;
            set;
        }

        public ICommand ProductUpload
        {
            get;
            set;
        }

        public ICommand SaleUpload
        {
            get;
            set;
        }

        public ICommand InventoryUpload
        {
            get;
            set;
        }

        public ICommand StatisticsDownload
        {
            get;
            set;
        }

        public ICommand EligibleCampaignDownload
        {
            get;
            set;
        }

        public ICommand EcommerceSync
        {
            get;
            set;
        }

        public ICommand EcommerceUpload
        {
            get;
            set;
        }

        public ICommand SelectSendImagePath
        {
            get;
            set;
        }

        public ICommand SelectMoveImagePath
        {
            get;
            set;
        }

        #region Conecta Galritec

        public ICommand ConectaErpToGalritecUpload
        {
            get;
            set;
        }

        public ICommand ConectaGalritecToErpDownload
        {
            get;
            set;
        }

        #endregion

        #endregion

        #region Properties
        #region General


        /// <summary>
        /// Like every plain property of this class, the setter goes through SetProperty. Assigning
        /// a different list instance therefore marks the settings as changed, even when it has the
        /// same items.
        /// </summary>
        private List<string> _FrequencyTypes;
        public List<string> FrequencyTypes
        {
            get
            {
                return _FrequencyTypes;
            }

            set
            {
                SetProperty(ref _FrequencyTypes, value);
            }
        }

        private List<string> _StatisticsFrequencyTypes;
        public List<string> StatisticsFrequencyTypes
        {
            get
            {
                return _StatisticsFrequencyTypes;
            }

            set
            {
                SetProperty(ref _StatisticsFrequencyTypes, value);
            }
        }

        private List<string> _StartTimes;
        public List<string> StartTimes
        {
            get
            {
                return _StartTimes;
            }

            set
            {
                SetProperty(ref _StartTimes, value);
            }
        }

        private List<string> _StatisticsStartTimes;
        public List<string> StatisticsStartTimes
        {
            get
            {
                return _StatisticsStartTimes;
            }

            set
            {
                SetProperty(ref _StatisticsStartTimes, value);
            }
        }
        #endregion

        #region Combo datas
        private List<string> _PriceTables;
        public List<string> PriceTables
        {
            get
            {
                return _PriceTables;
            }

            set
            {
                SetProperty(ref _PriceTables, value);
            }
        }

        private List<string> _Stores;
        public List<string> Stores
        {
            get
            {
                return _Stores;
            }

            set
            {
                SetProperty(ref _Stores, value);
            }
        }

        /// <summary>
        /// Campaigns is one of the two names SetProperty leaves out of the changed flag, so
        /// replacing this list never makes CloseCommand ask to save.
        /// </summary>
        private List<string> _Campaigns;
        public List<string> Campaigns
        {
            get
            {
                return _Campaigns;
            }

            set
            {
                SetProperty(ref _Campaigns, value);
            }
        }
        #endregion

        #region icp protheus
       
        /// <summary>
        /// Saved as "Cliente envia" and handed to the engine only through the user record. The
        /// manual customer upload passes DownloadCustomer, not this flag.
        /// </summary>
        private bool _UploadCustomer;
        public bool UploadCustomer
        {
            get
            {
                return _UploadCustomer;
            }

            set
            {
                SetProperty(ref _UploadCustomer, value);
            }
        }

        #endregion

        #region conecta galritec

        /// <summary>
        /// The Conecta fields have no settings key of their own. SaveSettingsCommand writes them
        /// only inside the JSON user record, and LoadSettings reads them back from the record with
        /// IdUser 1.
        /// </summary>
        private bool _UploadCustomerConecta;
        public bool UploadCustomerConecta
        {
            get
            {
                return _UploadCustomerConecta;
            }

            set
            {
                SetProperty(ref _UploadCustomerConecta, value);
            }
        }

        private bool _UploadSaleConecta;
        public bool UploadSaleConecta
        {
            get
            {
                return _UploadSaleConecta;
            }

            set
            {
                SetProperty(ref _UploadSaleConecta, value);
            }
        }

        private bool _UploadFiscalConecta;
        public bool UploadFiscalConecta
        {
            get
            {
                return _UploadFiscalConecta;
            }

            set
            {
                SetProperty(ref _UploadFiscalConecta, value);
            }
        }

        private bool _UploadStockConecta;
        public bool UploadStockConecta
        {
            get
            {
                return _UploadStockConecta;
            }

            set
            {
                SetProperty(ref _UploadStockConecta, value);
            }
        }

        /// <summary>
        /// Frequency, frequency type and start time are kept as plain text and copied unchanged
        /// into the user record. A null stays null.
        /// </summary>
        private string _UploadFrequencyConecta;
        public string UploadFrequencyConecta
        {
            get
            {
                return _UploadFrequencyConecta;
            }

            set
            {
                SetProperty(ref _UploadFrequencyConecta, value);
            }
        }

        private string _UploadFrequencyTypeConecta;
        public string UploadFrequencyTypeConecta
        {
            get
            {
                return _UploadFrequencyTypeConecta;
            }

            set
            {
                SetProperty(ref _UploadFrequencyTypeConecta, value);
            }
        }

        private string _UploadStartTimeConecta;
        public string UploadStartTimeConecta
        {
            get
            {
                return _UploadStartTimeConecta;
            }

            set
            {
                SetProperty(ref _UploadStartTimeConecta, value);
            }
        }


        private bool _DownloadCustomerConecta;
        public bool DownloadCustomerConecta
        {
            get
            {
                return _DownloadCustomerConecta;
            }

            set
            {
                SetProperty(ref _DownloadCustomerConecta, value);
            }
        }

        private bool _DownloadSaleConecta;
        public bool DownloadSaleConecta
        {
            get
            {
                return _DownloadSaleConecta;
            }

            set
            {
                SetProperty(ref _DownloadSaleConecta, value);
            }
        }

        private bool _DownloadFiscalConecta;
        public bool DownloadFiscalConecta
        {
            get
            {
                return _DownloadFiscalConecta;
            }

            set
            {
                SetProperty(ref _DownloadFiscalConecta, value);
            }
        }

        private bool _DownloadStockConecta;
        public bool DownloadStockConecta
        {
            get
            {
                return _DownloadStockConecta;
            }

            set
            {
                SetProperty(ref _DownloadStockConecta, value);
            }
        }

        private string _DownloadFrequencyConecta;
        public string DownloadFrequencyConecta
        {
            get
            {
                return _DownloadFrequencyConecta;
            }

            set
            {
                SetProperty(ref _DownloadFrequencyConecta, value);
            }
        }

        private string _DownloadFrequencyTypeConecta;
        public string DownloadFrequencyTypeConecta
        {
            get
            {
                return _DownloadFrequencyTypeConecta;
            }

            set
            {
                SetProperty(ref _DownloadFrequencyTypeConecta, value);
            }
        }

        private string _DownloadStartTimeConecta;
        public string DownloadStartTimeConecta
        {
            get
            {
                return _DownloadStartTimeConecta;
            }

            set
            {
                SetProperty(ref _DownloadStartTimeConecta, value);
            }
        }

        private void ConectaGalritecToErpDownloadCommand(object parameter)
        {
        }

        #endregion


        /// <summary>
        /// Saved as "Cliente recebe". CustomerUploadCommand passes it as the first argument of
        /// UploadCustomer.
        /// </summary>
        private bool _DownloadCustomer;
        public bool DownloadCustomer
        {
            get
            {
                return _DownloadCustomer;
            }

            set
            {
                SetProperty(ref _DownloadCustomer, value);
            }
        }


        /// <summary>
        /// Each job section has a frequency, frequency type and start time stored as text. They are
        /// written to Settings.Set without a null fallback, unlike the Local, Remote and Service
        /// fields, which fall back to "".
        /// </summary>
        private string _CustomerFrequency;
        public string CustomerFrequency
        {
            get
            {
                return _CustomerFrequency;
            }

            set
            {
                SetProperty(ref _CustomerFrequency, value);
            }
        }

        private string _CustomerFrequencyType;
        public string CustomerFrequencyType
        {
            get
            {
                return _CustomerFrequencyType;
            }

            set
            {
                SetProperty(ref _CustomerFrequencyType, value);
            }
        }

        private string _CustomerStartTime;
        public string CustomerStartTime
        {
            get
            {
                return _CustomerStartTime;
            }

            set
            {
                SetProperty(ref _CustomerStartTime, value);
            }
        }



        /// <summary>
        /// UploadProduct, UploadStore and UploadSalesman are the first three arguments of
        /// Loyalty.UploadProduct, in that order, for both the product and the ecommerce manual
        /// upload.
        /// </summary>
        private bool _UploadProduct;
        public bool UploadProduct
        {
            get
            {
                return _UploadProduct;
            }

            set
            {
                SetProperty(ref _UploadProduct, value);
            }
        }

        private bool _UploadStore;
        public bool UploadStore
        {
            get
            {
                return _UploadStore;
            }

            set
            {
                SetProperty(ref _UploadStore, value);
            }
        }

        private bool _UploadSalesman;
        public bool UploadSalesman
        {
            get
            {
                return _UploadSalesman;
            }

            set
            {
                SetProperty(ref _UploadSalesman, value);
            }
        }

        private string _ProductFrequency;
        public string ProductFrequency
        {
            get
            {
                return _ProductFrequency;
            }

            set
            {
                SetProperty(ref _ProductFrequency, value);
            }
        }

        private string _ProductFrequencyType;
        public string ProductFrequencyType
        {
            get
            {
                return _ProductFrequencyType;
            }

            set
            {
                SetProperty(ref _ProductFrequencyType, value);
            }
        }

        private string _ProductStartTime;
        public string ProductStartTime
        {
            get
            {
                return _ProductStartTime;
            }

            set
            {
                SetProperty(ref _ProductStartTime, value);
            }
        }


        private List<string> _Categories;
        public List<string> Categories
        {
            get
            {
                return _Categories;
            }

            set
            {
                SetProperty(ref _Categories, value);
            }
        }

        /// <summary>
        /// The five category slots are saved with "(Nenhum)" in place of null, but read back raw. A
        /// slot left null is therefore "(Nenhum)" after the next reload, and the manual uploads
        /// pass the slots in order 1 to 5.
        /// </summary>
        private string _Category1;
        public string Category1
        {
            get
            {
                return _Category1;
            }

            set
            {
                SetProperty(ref _Category1, value);
            }
        }

        private string _Category2;
        public string Category2
        {
            get
            {
                return _Category2;
            }

            set
            {
                SetProperty(ref _Category2, value);
            }
        }

        private string _Category3;
        public string Category3
        {
            get
            {
                return _Category3;
            }

            set
            {
                SetProperty(ref _Category3, value);
            }
        }

        private string _Category4;
        public string Category4
        {
            get
            {
                return _Category4;
            }

            set
            {
                SetProperty(ref _Category4, value);
            }
        }

        private string _Category5;
        public string Category5
        {
            get
            {
                return _Category5;
            }

            set
            {
                SetProperty(ref _Category5, value);
            }
        }

        /// <summary>
        /// Saved as "Venda envia" and passed to the engine through the user record. The manual sale
        /// upload runs regardless of it and takes only SaleMonths and UpdateSalePoints.
        /// </summary>
        private bool _UploadSale;
        public bool UploadSale
        {
            get
            {
                return _UploadSale;
            }

            set
            {
                SetProperty(ref _UploadSale, value);
            }
        }

        /// <summary>
        /// Held as a byte, so the stored "Venda meses" text must parse as 0 to 255. A value such as
        /// "300" or "abc" makes byte.Parse throw inside LoadSettings.
        /// </summary>
        private byte _SaleMonths;
        public byte SaleMonths
        {
            get
            {
                return _SaleMonths;
            }

            set
            {
                SetProperty(ref _SaleMonths, value);
            }
        }

        /// <summary>
        /// Saved as "Venda pontuar" and passed as the second argument of UploadSale in the manual
        /// sale upload.
        /// </summary>
        private bool _UpdateSalePoints;
        public bool UpdateSalePoints
        {
            get
            {
                return _UpdateSalePoints;
            }

            set
            {
                SetProperty(ref _UpdateSalePoints, value);
            }
        }

        private string _SaleFrequency;
        public string SaleFrequency
        {
            get
            {
                return _SaleFrequency;
            }

            set
            {
                SetProperty(ref _SaleFrequency, value);
            }
        }

        private string _SaleFrequencyType;
        public string SaleFrequencyType
        {
            get
            {
                return _SaleFrequencyType;
            }

            set
            {
                SetProperty(ref _SaleFrequencyType, value);
            }
        }

        private string _SaleStartTime;
        public string SaleStartTime
        {
            get
            {
                return _SaleStartTime;
            }

            set
            {
                SetProperty(ref _SaleStartTime, value);
            }
        }

        /// <summary>
        /// Saved as "Estoque envia" and placed in the user record. InventoryUploadCommand does not
        /// pass it.
        /// </summary>
        private bool _EcommerceUploadInventory;
        public bool EcommerceUploadInventory
        {
            get
            {
                return _EcommerceUploadInventory;
            }

            set
            {
                SetProperty(ref _EcommerceUploadInventory, value);
            }
        }

        private bool _EcommerceUploadShipping;
        public bool EcommerceUploadShipping
        {
            get
            {
                return _EcommerceUploadShipping;
            }

            set
            {
                SetProperty(ref _EcommerceUploadShipping, value);
            }
        }

        /// <summary>
        /// Each price flag pairs with the table name declared after it. Both go to UploadInventory
        /// in flag/table order, and in the user record each table is wrapped in a SelectItem with
        /// only Value set.
        /// </summary>
        private bool _UploadSalePrice;
        public bool UploadSalePrice
        {
            get
            {
                return _UploadSalePrice;
            }

            set
            {
                SetProperty(ref _UploadSalePrice, value);
            }
        }

        private bool _UploadOriginalPrice;
        public bool UploadOriginalPrice
        {
            get
            {
                return _UploadOriginalPrice;
            }

            set
            {
                SetProperty(ref _UploadOriginalPrice, value);
            }
        }

        private bool _UploadCostPrice;
        public bool UploadCostPrice
        {
            get
            {
                return _UploadCostPrice;
            }

            set
            {
                SetProperty(ref _UploadCostPrice, value);
            }
        }

        private string _SalePriceTable;
        public string SalePriceTable
        {
            get
            {
                return _SalePriceTable;
            }

            set
            {
                SetProperty(ref _SalePriceTable, value);
            }
        }

        private string _OriginalPriceTable;
        public string OriginalPriceTable
        {
            get
            {
                return _OriginalPriceTable;
            }

            set
            {
                SetProperty(ref _OriginalPriceTable, value);
            }
        }

        private string _CostPriceTable;
        public string CostPriceTable
        {
            get
            {
                return _CostPriceTable;
            }

            set
            {
                SetProperty(ref _CostPriceTable, value);
            }
        }

        /// <summary>
        /// A non-blank table name also turns on the ecommerce price option of the product upload.
        /// Both product commands pass true exactly when this is not null or whitespace, followed by
        /// the name itself.
        /// </summary>
        private string _EcommercePriceTable;
        public string EcommercePriceTable
        {
            get
            {
                return _EcommercePriceTable;
            }

            set
            {
                SetProperty(ref _EcommercePriceTable, value);
            }
        }


        private string _InventoryFrequency;
        public string InventoryFrequency
        {
            get
            {
                return _InventoryFrequency;
            }

            set
            {
                SetProperty(ref _InventoryFrequency, value);
            }
        }

        private string _InventoryFrequencyType;
        public string InventoryFrequencyType
        {
            get
            {
                return _InventoryFrequencyType;
            }

            set
            {
                SetProperty(ref _InventoryFrequencyType, value);
            }
        }

        private string _InventoryStartTime;
        public string InventoryStartTime
        {
            get
            {
                return _InventoryStartTime;
            }

            set
            {
                SetProperty(ref _InventoryStartTime, value);
            }
        }

        /// <summary>
        /// The four statistics flags are saved under "Estatistica ..." keys.
        /// StatisticsDownloadCommand passes them to DownloadStatistics in declaration order:
        /// balance, program statement, campaign statement, eligibility.
        /// </summary>
        private bool _DownloadProgramBalance;
        public bool DownloadProgramBalance
        {
            get
            {
                return _DownloadProgramBalance;
            }

            set
            {
                SetProperty(ref _DownloadProgramBalance, value);
            }
        }

        private bool _DownloadProgramStatement;
        public bool DownloadProgramStatement
        {
            get
            {
                return _DownloadProgramStatement;
            }

            set
            {
                SetProperty(ref _DownloadProgramStatement, value);
            }
        }

        private bool _DownloadCampaignStatement;
        public bool DownloadCampaignStatement
        {
            get
            {
                return _DownloadCampaignStatement;
            }

            set
            {
                SetProperty(ref _DownloadCampaignStatement, value);
            }
        }

        private bool _DownloadCampaignEligibility;
        public bool DownloadCampaignEligibility
        {
            get
            {
                return _DownloadCampaignEligibility;
            }

            set
            {
                SetProperty(ref _DownloadCampaignEligibility, value);
            }
        }

        private string _StatisticsFrequency;
        public string StatisticsFrequency
        {
            get
            {
                return _StatisticsFrequency;
            }

            set
            {
                SetProperty(ref _StatisticsFrequency, value);
            }
        }

        private string _StatisticsFrequencyType;
        public string StatisticsFrequencyType
        {
            get
            {
                return _StatisticsFrequencyType;
            }

            set
            {
                SetProperty(ref _StatisticsFrequencyType, value);
            }
        }

        private string _StatisticsStartTime;
        public string StatisticsStartTime
        {
            get
            {
                return _StatisticsStartTime;
            }

            set
            {
                SetProperty(ref _StatisticsStartTime, value);
            }
        }

        /// <summary>
        /// Together with EcommerceDownload, these are the two arguments of EcommerceSync in the
        /// manual ecommerce sync.
        /// </summary>
        private bool _EcommerceRequestSync;
        public bool EcommerceRequestSync
        {
            get
            {
                return _EcommerceRequestSync;
            }

            set
            {
                SetProperty(ref _EcommerceRequestSync, value);
            }
        }

        private bool _EcommerceDownload;
        public bool EcommerceDownload
        {
            get
            {
                return _EcommerceDownload;
            }

            set
            {
                SetProperty(ref _EcommerceDownload, value);
            }
        }

        private string _EcommerceFrequency;
        public string EcommerceFrequency
        {
            get
            {
                return _EcommerceFrequency;
            }

            set
            {
                SetProperty(ref _EcommerceFrequency, value);
            }
        }

        private string _EcommerceFrequencyType;
        public string EcommerceFrequencyType
        {
            get
            {
                return _EcommerceFrequencyType;
            }

            set
            {
                SetProperty(ref _EcommerceFrequencyType, value);
            }
        }

        private string _EcommerceStartTime;
        public string EcommerceStartTime
        {
            get
            {
                return _EcommerceStartTime;
            }

            set
            {
                SetProperty(ref _EcommerceStartTime, value);
            }
        }

        /// <summary>
        /// A second ecommerce schedule, saved under the "Vitrine envia" keys and kept apart from
        /// EcommerceFrequency and its companions.
        /// </summary>
        private string _EcommerceUploadFrequency;
        public string EcommerceUploadFrequency
        {
            get
            {
                return _EcommerceUploadFrequency;
            }

            set
            {
                SetProperty(ref _EcommerceUploadFrequency, value);
            }
        }

        private string _EcommerceUploadFrequencyType;
        public string EcommerceUploadFrequencyType
        {
            get
            {
                return _EcommerceUploadFrequencyType;
            }

            set
            {
                SetProperty(ref _EcommerceUploadFrequencyType, value);
            }
        }

        private string _EcommerceUploadStartTime;
        public string EcommerceUploadStartTime
        {
            get
            {
                return _EcommerceUploadStartTime;
            }

            set
            {
                SetProperty(ref _EcommerceUploadStartTime, value);
            }
        }



        /// <summary>
        /// Campaign code for the eligible-customers download. It is passed to
        /// DownloadEligibleCampaign as it stands and, wrapped in a SelectItem, to the user record.
        /// </summary>
        private string _EligibleCampaign;
        public string EligibleCampaign
        {
            get
            {
                return _EligibleCampaign;
            }

            set
            {
                SetProperty(ref _EligibleCampaign, value);
            }
        }

        private bool _ActiveCampaignOnly;
        public bool ActiveCampaignOnly
        {
            get
            {
                return _ActiveCampaignOnly;
            }

            set
            {
                SetProperty(ref _ActiveCampaignOnly, value);
            }
        }

        /// <summary>
        /// When false, both product uploads receive "" for the image and move paths, even if
        /// SendImagePath and MoveImagePath hold folders.
        /// </summary>
        private bool _SendImage;
        public bool SendImage
        {
            get
            {
                return _SendImage;
            }

            set
            {
                SetProperty(ref _SendImage, value);
            }
        }

        /// <summary>
        /// Set by typing or through SelectSendImagePathCommand, and saved with "" in place of null.
        /// </summary>
        private string _SendImagePath;
        public string SendImagePath
        {
            get
            {
                return _SendImagePath;
            }

            set
            {
                SetProperty(ref _SendImagePath, value);
            }
        }

        private string _MoveImagePath;
        public string MoveImagePath
        {
            get
            {
                return _MoveImagePath;
            }

            set
            {
                SetProperty(ref _MoveImagePath, value);
            }
        }

        /// <summary>
        /// The Local fields describe the ERP SQL Server connection built by GetConnectionString.
        /// Every combo query runs only when LocalServer is non-blank and either Windows
        /// authentication is on or both username and password are non-blank.
        /// </summary>
        private string _LocalServer;
        public string LocalServer
        {
            get
            {
                return _LocalServer;
            }

            set
            {
                SetProperty(ref _LocalServer, value);
            }
        }

        private string _LocalUsername;
        public string LocalUsername
        {
            get
            {
                return _LocalUsername;
            }

            set
            {
                SetProperty(ref _LocalUsername, value);
            }
        }

        /// <summary>
        /// When true, the combo guard needs neither username nor password, and GetConnectionString
        /// blanks both so that integrated security alone is used.
        /// </summary>
        private bool _LocalWindowsAuthentication;
        public bool LocalWindowsAuthentication
        {
            get
            {
                return _LocalWindowsAuthentication;
            }

            set
            {
                SetProperty(ref _LocalWindowsAuthentication, value);
            }
        }

        private string _LocalPassword;
        public string LocalPassword
        {
            get
            {
                return _LocalPassword;
            }

            set
            {
                SetProperty(ref _LocalPassword, value);
            }
        }

        /// <summary>
        /// Becomes the InitialCatalog of the ERP connection and is saved with "" in place of null.
        /// </summary>
        private string _LocalDatabase;
        public string LocalDatabase
        {
            get
            {
                return _LocalDatabase;
            }

            set
            {
                SetProperty(ref _LocalDatabase, value);
            }
        }


        /// <summary>
        /// Computed from Staging through EnvironmentConfig, with no backing field. Changing Staging
        /// raises no change notice for RemoteUrl.
        /// </summary>
        public string RemoteUrl
        {
            get
            {
                return EnvironmentConfig.GetShoppingUrl(_Staging);
            }
        }

        #region Multi Company

        private bool _IsMultiCompany;

        private bool _IsCompanyByProduct;

        private bool _IsTypeStore;

        private string _TypeStoreValue;

        /// <summary>
        /// Item sources and selected values for the multi-company and ecommerce combos. The lists
        /// other than LstOptMultiCompany come from ERP queries, and the selections round-trip
        /// through the JSON user record.
        /// </summary>
        private List<SelectItem> _LstOptMultiCompany;

        private List<SelectItem> _LstTypeMultiCompany;

        private List<SelectItem> _LstOptTypeStore;

        private List<SelectItem> _LstOptEcommerceStore;

        private string _LstOptEcommerceStoreSelectValue;

        private List<SelectItem> _LstOptEcommerceTypeSale;

        private string _LstOptEcommerceTypeSaleSelectValue;

        private List<SelectItem> _LstOptEcommerceTypeOperationSale;

        private string _LstOptEcommerceTypeOperationSaleSelectValue;

        private List<SelectItem> _LstOptEcommerceEmployeeDefault;

        private string _LstOptEcommerceEmployeeDefaultSelectValue;

        /// <summary>
        /// Driven by OptMultiCompanySelectValue. LoadSettings never assigns it directly, and
        /// GetManagerUser copies it into the user record.
        /// </summary>
        public bool IsMultiCompany
        {
            get
            {
                return _IsMultiCompany;
            }

            set
            {
                SetProperty(ref _IsMultiCompany, value);
            }
        }

        public bool IsCompanyByProduct
        {
            get
            {
                return _IsCompanyByProduct;
            }

            set
            {
                SetProperty(ref _IsCompanyByProduct, value);
                // OnPropertyChanged is raised here as well, so bound controls are notified on
                // every set, changed or not. The changed flag still follows SetProperty only.
                OnPropertyChanged(nameof(IsCompanyByProduct));
            }
        }

        /// <summary>
        /// Set from TypeStoreValue and restored directly by LoadSettings from the stored user.
        /// </summary>
        public bool IsTypeStore
        {
            get
            {
                return _IsTypeStore;
            }

            set
            {
                SetProperty(ref _IsTypeStore, value);
                OnPropertyChanged(nameof(IsTypeStore));
            }
        }

        /// <summary>
        /// Setting a value also sets IsTypeStore: true for any non-empty text, such as "X", and
        /// false for null or "".
        /// </summary>
        public string TypeStoreValue
        {
            get
            {
                return _TypeStoreValue;
            }

            set
            {
                SetProperty(ref _TypeStoreValue, value);
                OnPropertyChanged(nameof(TypeStoreValue));
                IsTypeStore = String.IsNullOrEmpty(value) ? false : true;
            }
        }

        /// <summary>
        /// Filled in LoadSettings from the fixed options of DefaultSettingsModel, not from the
        /// database.
        /// </summary>
        public List<SelectItem> LstOptMultiCompany
        {
            get
            {
                return _LstOptMultiCompany;
            }

            set
            {
                SetProperty(ref _LstOptMultiCompany, value);
                OnPropertyChanged(nameof(LstOptMultiCompany));
            }
        }

        public List<SelectItem> LstTypeMultiCompany
        {
            get
            {
                return _LstTypeMultiCompany;
            }

            set
            {
                SetProperty(ref _LstTypeMultiCompany, value);
                OnPropertyChanged(nameof(LstTypeMultiCompany));
            }
        }

        /// <summary>
        /// Starts at "0", the value of the "(Nenhum)" entry that
        /// GetListValuesComboboxByCompanyOrRede returns when no multi-company option is chosen.
        /// </summary>
        private string _LstTypeMultiCompanySelectValue = "0";
        public string LstTypeMultiCompanySelectValue
        {
            get
            {
                return _LstTypeMultiCompanySelectValue;
            }

            set
            {
                SetProperty(ref _LstTypeMultiCompanySelectValue, value);
                OnPropertyChanged(nameof(LstTypeMultiCompanySelectValue));
            }
        }

        public List<SelectItem> LstOptTypeStore
        {
            get
            {
                return _LstOptTypeStore;
            }

            set
            {
                SetProperty(ref _LstOptTypeStore, value);
                OnPropertyChanged(nameof(LstOptTypeStore));
            }
        }

        /// <summary>
        /// Starts at "", the value of the "(Nenhum)" entry that GetListValuesComboboxByStore places
        /// first in its list.
        /// </summary>
        private string _LstOptTypeStoreSelectValue = "";
        public string LstOptTypeStoreSelectValue
        {
            get
            {
                return _LstOptTypeStoreSelectValue;
            }

            set
            {
                SetProperty(ref _LstOptTypeStoreSelectValue, value);
                OnPropertyChanged(nameof(LstOptTypeStoreSelectValue));
            }
        }

        public List<SelectItem> LstOptEcommerceStore
        {
            get
            {
                return _LstOptEcommerceStore;
            }

            set
            {
                SetProperty(ref _LstOptEcommerceStore, value);
                OnPropertyChanged(nameof(LstOptEcommerceStore));
            }
        }

        /// <summary>
        /// Every set, changed or not and including the one in LoadSettings, reloads the
        /// default-employee list for that store from LOJA_VENDEDORES. An empty or null store code
        /// yields an empty list.
        /// </summary>
        public string LstOptEcommerceStoreSelectValue
        {
            get
            {
                return _LstOptEcommerceStoreSelectValue;
            }

            set
            {
                SetProperty(ref _LstOptEcommerceStoreSelectValue, value);
                OnPropertyChanged(nameof(LstOptEcommerceStoreSelectValue));

                /*Vendedor vinculado a loja*/

                LstOptEcommerceEmployeeDefault = new List<SelectItem>();
                LstOptEcommerceEmployeeDefault = GetListValuesComboboxByEcommerceEmployeeDefault(value);
            }
        }

        public List<SelectItem> LstOptEcommerceTypeSale
        {
            get
            {
                return _LstOptEcommerceTypeSale;
            }

            set
            {
                SetProperty(ref _LstOptEcommerceTypeSale, value);
                OnPropertyChanged(nameof(LstOptEcommerceTypeSale));
            }
        }

        public string LstOptEcommerceTypeSaleSelectValue
        {
            get
            {
                return _LstOptEcommerceTypeSaleSelectValue;
            }

            set
            {
                SetProperty(ref _LstOptEcommerceTypeSaleSelectValue, value);
                OnPropertyChanged(nameof(LstOptEcommerceTypeSaleSelectValue));
            }
        }

        public List<SelectItem> LstOptEcommerceTypeOperationSale
        {
            get
            {
                return _LstOptEcommerceTypeOperationSale;
            }

            set
            {
                SetProperty(ref _LstOptEcommerceTypeOperationSale, value);
                OnPropertyChanged(nameof(LstOptEcommerceTypeOperationSale));
            }
        }

        public string LstOptEcommerceTypeOperationSaleSelectValue
        {
            get
            {
                return _LstOptEcommerceTypeOperationSaleSelectValue;
            }

            set
            {
                SetProperty(ref _LstOptEcommerceTypeOperationSaleSelectValue, value);
                OnPropertyChanged(nameof(LstOptEcommerceTypeOperationSaleSelectValue));
            }
        }

  

        /// <summary>
        /// Replaced whenever the ecommerce store selection is set. The selected employee is a
        /// separate string and is not cleared when this list changes.
        /// </summary>
        public List<SelectItem> LstOptEcommerceEmployeeDefault
        {
            get
            {
                return _LstOptEcommerceEmployeeDefault;
            }

            set
            {
                SetProperty(ref _LstOptEcommerceEmployeeDefault, value);
                OnPropertyChanged(nameof(LstOptEcommerceEmployeeDefault));
            }
        }

        public string LstOptEcommerceEmployeeDefaultSelectValue
        {
            get
            {
                return _LstOptEcommerceEmployeeDefaultSelectValue;
            }

            set
            {
                SetProperty(ref _LstOptEcommerceEmployeeDefaultSelectValue, value);
                OnPropertyChanged(nameof(LstOptEcommerceEmployeeDefaultSelectValue));
            }
        }



        #endregion

        private string _CurrentTag;
        public string CurrentTag
        {
            get
            {
                return _CurrentTag;
            }

            set
            {
                SetProperty(ref _CurrentTag, value);
            }
        }

        /// <summary>
        /// "0" means no multi-company mode. "1" lists companies from EMPRESA, and any other value
        /// lists store networks from LOJAS_REDE. IsMultiCompany is set first, then the type list is
        /// rebuilt by a query on every set. For example, "1" makes IsMultiCompany true and fills
        /// LstTypeMultiCompany with EMPRESA rows. Null or "" also count as multi-company and query
        /// LOJAS_REDE.
        /// </summary>
        private string _OptMultiCompanySelectValue;
        public string OptMultiCompanySelectValue
        {
            get
            {
                return _OptMultiCompanySelectValue;
            }

            set
            {
                IsMultiCompany = value != "0" ? true : false;
                SetProperty(ref _OptMultiCompanySelectValue, value);
                OnPropertyChanged(nameof(OptMultiCompanySelectValue));
                LstTypeMultiCompany = new List<SelectItem>();
                LstTypeMultiCompany = GetListValuesComboboxByCompanyOrRede(value);
            }
        }

        /// <summary>
        /// For "0" returns only a selected "(Nenhum)" entry, without touching the database.
        /// Otherwise it returns an empty list when the connection fields fail the guard. If they
        /// pass, it loads every row of the chosen query, and any connection or SQL error propagates
        /// to the caller.
        /// </summary>
        private List<SelectItem> GetListValuesComboboxByCompanyOrRede(string pOptMultiCompanyValue)
        {
            List<SelectItem> lvList = new List<SelectItem>();
            if (pOptMultiCompanyValue == "0")
            {
                lvList.Add(new SelectItem() { Value = "0", Display = "(Nenhum)", IsSelected = true });

                return lvList;
            }

            if (string.IsNullOrWhiteSpace(LocalServer) == false && (LocalWindowsAuthentication == true || (string.IsNullOrWhiteSpace(LocalUsername) == false && string.IsNullOrWhiteSpace(LocalPassword) == false)))
            {
                using (SqlConnection ldbConnection = new SqlConnection(GetConnectionString()))
                {
                    ldbConnection.OpenConnection();
                    using (SqlCommand ldbCommand = ldbConnection.CreateCommand())
                    {
                        ldbCommand.CommandTimeout = 60;

                        // Value keeps the raw column text, padding included, while Display trims
                        // it. For example, Value "01 " and Display " ABC" become an item with
                        // Value "01 " and Display "01 - ABC".
                        ldbCommand.CommandText = pOptMultiCompanyValue == "1" ? "SELECT [Value] = EMPRESA,  [Display] = DESC_EMPRESA FROM EMPRESA ORDER BY DESC_EMPRESA ASC" : "SELECT [Value] = REDE_LOJAS, [Display] = DESC_REDE_LOJAS FROM LOJAS_REDE ORDER BY DESC_REDE_LOJAS ASC";
                        DataTable ldtTable = new DataTable();

                        // DataTable.Load consumes the whole reader before the loop, so the rows
                        // are iterated from memory.
                        ldtTable.Load(ldbCommand.ExecuteReader());

                        foreach (DataRow ldrRow in ldtTable.Rows)
                        {
                            string lvValue = ldrRow["Value"].ToString();
                            string lvDisplay = $"{lvValue.Trim()} - {ldrRow["Display"].ToString().TrimStart()}";

                            lvList.Add(new SelectItem() { Value = lvValue, Display = lvDisplay });
                        }
                    }

                    // The explicit Close comes before the using block disposes the connection,
                    // which would close it anyway.
                    ldbConnection.Close();
                }
            }

            return lvList;
        }

        /// <summary>
        /// Same guard and item shape as the company query, over order types from LOJA_PEDIDO_TIPO
        /// read WITH NOLOCK. No "(Nenhum)" entry is added, so a failed guard gives an empty combo.
        /// </summary>
        private List<SelectItem> GetListValuesComboboxByEcommerceTypeSale()
        {

            List<SelectItem> lvList = new List<SelectItem>();
            if (string.IsNullOrWhiteSpace(LocalServer) == false && (LocalWindowsAuthentication == true || (string.IsNullOrWhiteSpace(LocalUsername) == false && string.IsNullOrWhiteSpace(LocalPassword) == false)))
            {
                using (SqlConnection ldbConnection = new SqlConnection(GetConnectionString()))
                {
                    ldbConnection.OpenConnection();
                    using (SqlCommand ldbCommand = ldbConnection.CreateCommand())
                    {
                        ldbCommand.CommandTimeout = 60;

                        ldbCommand.CommandText = "SELECT [Value] = TIPO_PEDIDO,  [Display] = DESC_TIPO_PEDIDO FROM LOJA_PEDIDO_TIPO(NOLOCK) ORDER BY DESC_TIPO_PEDIDO ASC";
                        DataTable ldtTable = new DataTable();

                        ldtTable.Load(ldbCommand.ExecuteReader());

                        foreach (DataRow ldrRow in ldtTable.Rows)
                        {
                            string lvValue = ldrRow["Value"].ToString();
                            string lvDisplay = $"{lvValue.Trim()} - {ldrRow["Display"].ToString().TrimStart()}";

                            lvList.Add(new SelectItem() { Value = lvValue, Display = lvDisplay });
                        }
                    }

                    ldbConnection.Close();
                }
            }

            return lvList;
        }

        /// <summary>
        /// Same pattern over sale operations from LOJA_OPERACOES_VENDA read WITH NOLOCK, returning
        /// an empty list when the guard fails.
        /// </summary>
        private List<SelectItem> GetListValuesComboboxByEcommerceTypeOperationSale()
        {

            List<SelectItem> lvList = new List<SelectItem>();
            if (string.IsNullOrWhiteSpace(LocalServer) == false && (LocalWindowsAuthentication == true || (string.IsNullOrWhiteSpace(LocalUsername) == false && string.IsNullOrWhiteSpace(LocalPassword) == false)))
            {
                using (SqlConnection ldbConnection = new SqlConnection(GetConnectionString()))
                {
                    ldbConnection.OpenConnection();
                    using (SqlCommand ldbCommand = ldbConnection.CreateCommand())
                    {
                        ldbCommand.CommandTimeout = 60;

                        ldbCommand.CommandText = "SELECT [Value] = OPERACAO_VENDA,  [Display] = DESC_OPERACAO_VENDA FROM LOJA_OPERACOES_VENDA (NOLOCK) ORDER BY DESC_OPERACAO_VENDA ASC";
                        DataTable ldtTable = new DataTable();

                        ldtTable.Load(ldbCommand.ExecuteReader());

                        foreach (DataRow ldrRow in ldtTable.Rows)
                        {
                            string lvValue = ldrRow["Value"].ToString();
                            string lvDisplay = $"{lvValue.Trim()} - {ldrRow["Display"].ToString().TrimStart()}";

                            lvList.Add(new SelectItem() { Value = lvValue, Display = lvDisplay });
                        }
                    }

                    ldbConnection.Close();
                }
            }

            return lvList;
        }

        /// <summary>
        /// The SQL already builds Display as code plus name, and the loop prefixes the trimmed code
        /// again. A store with code "01" and name "ABC" therefore shows as "01 - 01 - ABC", while
        /// its Value stays "01".
        /// </summary>
        private List<SelectItem> GetListValuesComboboxByEcommerceGetStore()
        {
            List<SelectItem> lvList = new List<SelectItem>();
            if (string.IsNullOrWhiteSpace(LocalServer) == false && (LocalWindowsAuthentication == true || (string.IsNullOrWhiteSpace(LocalUsername) == false && string.IsNullOrWhiteSpace(LocalPassword) == false)))
            {
                using (SqlConnection ldbConnection = new SqlConnection(GetConnectionString()))
                {
                    ldbConnection.OpenConnection();
                    using (SqlCommand ldbCommand = ldbConnection.CreateCommand())
                    {
                        ldbCommand.CommandTimeout = 60;

                        ldbCommand.CommandText = " Select  [Value] = CODIGO_FILIAL, [Display] = CODIGO_FILIAL + ' - ' + FILIAL From LOJAS_VAREJO(NOLOCK) Order by FILIAL Asc";
                        DataTable ldtTable = new DataTable();

                        ldtTable.Load(ldbCommand.ExecuteReader());

                        foreach (DataRow ldrRow in ldtTable.Rows)
                        {
                            string lvValue = ldrRow["Value"].ToString();
                            string lvDisplay = $"{lvValue.Trim()} - {ldrRow["Display"].ToString().TrimStart()}";

                            lvList.Add(new SelectItem() { Value = lvValue, Display = lvDisplay });
                        }
                    }

                    ldbConnection.Close();
                }
            }

            return lvList;
        }

        /// <summary>
        /// Lists the salesmen of one store. As in the store query, Display is built in SQL and
        /// prefixed again, so salesman "7" with nickname "N" shows as "7 - 7 - N".
        /// </summary>
        private List<SelectItem> GetListValuesComboboxByEcommerceEmployeeDefault(string pStoreCode)
        {
            List<SelectItem> lvList = new List<SelectItem>();
            if (string.IsNullOrWhiteSpace(LocalServer) == false && (LocalWindowsAuthentication == true || (string.IsNullOrWhiteSpace(LocalUsername) == false && string.IsNullOrWhiteSpace(LocalPassword) == false)))
            {
                using (SqlConnection ldbConnection = new SqlConnection(GetConnectionString()))
                {
                    ldbConnection.OpenConnection();
                    using (SqlCommand ldbCommand = ldbConnection.CreateCommand())
                    {
                        ldbCommand.CommandTimeout = 60;

                        ldbCommand.CommandText = "SELECT [Value] = VENDEDOR,  [Display] = VENDEDOR + ' - ' + VENDEDOR_APELIDO FROM LOJA_VENDEDORES(NOLOCK) WHERE CODIGO_FILIAL = @CODIGO_FILIAL ORDER BY VENDEDOR, VENDEDOR_APELIDO ASC";
                        // The store code is bound as a parameter, not concatenated. Null or "" is
                        // sent as DBNull.Value, which the equality test does not match under SQL
                        // Server's default null comparison, so no rows return.
                        ldbCommand.Parameters.AddWithValue("CODIGO_FILIAL", string.IsNullOrEmpty(pStoreCode) ? (object)DBNull.Value : pStoreCode);

                        DataTable ldtTable = new DataTable();
                        ldtTable.Load(ldbCommand.ExecuteReader());

                        foreach (DataRow ldrRow in ldtTable.Rows)
                        {
                            string lvValue = ldrRow["Value"].ToString();
                            string lvDisplay = $"{lvValue.Trim()} - {ldrRow["Display"].ToString().TrimStart()}";

                            lvList.Add(new SelectItem() { Value = lvValue, Display = lvDisplay });
                        }
                    }

                    ldbConnection.Close();
                }
            }

            return lvList;
        }

        /// <summary>
        /// Returns store types wrapped in single quotes, because each doubled quote inside the SQL
        /// literal yields one quote. TIPO_FILIAL " LOJA " becomes Value and Display "'LOJA'". The
        /// "(Nenhum)" entry with Value "" is added only when the guard passes; otherwise the list
        /// is empty.
        /// </summary>
        private List<SelectItem> GetListValuesComboboxByStore()
        {
            List<SelectItem> lvList = new List<SelectItem>();
            if (string.IsNullOrWhiteSpace(LocalServer) == false && (LocalWindowsAuthentication == true || (string.IsNullOrWhiteSpace(LocalUsername) == false && string.IsNullOrWhiteSpace(LocalPassword) == false)))
            {
                using (SqlConnection ldbConnection = new SqlConnection(GetConnectionString()))
                {
                    ldbConnection.OpenConnection();
                    using (SqlCommand ldbCommand = ldbConnection.CreateCommand())
                    {
                        ldbCommand.CommandTimeout = 60;

                        ldbCommand.CommandText = $"SELECT [Value] = '''' + RTRIM(LTRIM(TIPO_FILIAL)) + '''', [Display]=TIPO_FILIAL from FILIAL_TIPOS(Nolock) Order By 1 ";
                        DataTable ldtTable = new DataTable();

                        ldtTable.Load(ldbCommand.ExecuteReader());

                        lvList.Add(new SelectItem() { Value = "", Display = "(Nenhum)", IsSelected = true });
                        foreach (DataRow ldrRow in ldtTable.Rows)
                        {
                            var lvValue = ldrRow["Value"].ToString().Trim();
                            string lvDisplay = $"{lvValue}";

                            lvList.Add(new SelectItem() { Value = lvValue, Display = lvDisplay });
                        }
                    }

                    ldbConnection.Close();
                }
            }

            return lvList;
        }

        /// <summary>
        /// RemoteUsername, RemotePassword and ClientId form the ClientConnectionToken of the user
        /// record, and CreateManualRun passes them to GalritecServiceClient.
        /// </summary>
        private string _RemoteUsername;
        public string RemoteUsername
        {
            get
            {
                return _RemoteUsername;
            }

            set
            {
                SetProperty(ref _RemoteUsername, value);
            }
        }

        private string _RemotePassword;
        public string RemotePassword
        {
            get
            {
                return _RemotePassword;
            }

            set
            {
                SetProperty(ref _RemotePassword, value);
            }
        }

        private bool _UseProxy;
        public bool UseProxy
        {
            get
            {
                return _UseProxy;
            }

            set
            {
                SetProperty(ref _UseProxy, value);
            }
        }

        /// <summary>
        /// Saved under "Identificador" without a null fallback, and copied into the client token as
        /// it stands.
        /// </summary>
        private string _ClientId;
        public string ClientId
        {
            get
            {
                return _ClientId;
            }

            set
            {
                SetProperty(ref _ClientId, value);
            }
        }

        /// <summary>
        /// Chooses the environment. RemoteUrl is derived from it, and UpdateThread copies it into
        /// ClientUpdate.Staging before each version check.
        /// </summary>
        private bool _Staging;
        public bool Staging
        {
            get
            {
                return _Staging;
            }

            set
            {
                SetProperty(ref _Staging, value);
            }
        }

        /// <summary>
        /// False runs the jobs in an in-process SchedulerManager, started in the constructor and
        /// after each save. True restarts the "Integrador Único" Windows service after each save
        /// instead. The flag is also written into the JSON settings record.
        /// </summary>
        private bool _RunAsService;
        public bool RunAsService
        {
            get
            {
                return _RunAsService;
            }

            set
            {
                SetProperty(ref _RunAsService, value);
            }
        }

        /// <summary>
        /// Starts collapsed and is set to Visible from the update thread when a newer version is
        /// found. Nothing in this class sets it back, and it does not mark the settings as changed.
        /// </summary>
        private Visibility _NewVersionVisibility = Visibility.Collapsed;
        public Visibility NewVersionVisibility
        {
            get
            {
                return _NewVersionVisibility;
            }

            set
            {
                SetProperty(ref _NewVersionVisibility, value);
            }
        }

        /// <summary>
        /// Service account fields, saved with "" in place of null.
        /// </summary>
        private string _ServiceUsername;
        public string ServiceUsername
        {
            get
            {
                return _ServiceUsername;
            }

            set
            {
                SetProperty(ref _ServiceUsername, value);
            }
        }

        private string _ServicePassword;
        public string ServicePassword
        {
            get
            {
                return _ServicePassword;
            }

            set
            {
                SetProperty(ref _ServicePassword, value);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Raised by SetProperty and OnPropertyChanged. Setters called from UpdateThread raise it
        /// on that thread.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Returns false and raises nothing when object.Equals finds the value unchanged. Lists
        /// compare by reference, so a new list with the same items still counts as a change. On a
        /// change it stores the value, raises PropertyChanged with the calling property's name and
        /// sets the changed flag, except for NewVersionVisibility and Campaigns.
        /// </summary>
        public virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(storage, value))
            {
                return false;
            }

            storage = value;
            this.OnPropertyChanged(propertyName);

            if (propertyName != nameof(NewVersionVisibility) && propertyName != nameof(Campaigns))
            {
                _ParametersChanged = true;
            }

            return true;
        }

        /// <summary>
        /// The null check skips raising when nothing is subscribed, so the class also works without
        /// a bound view.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Writes each value under a fixed key, booleans as "True"/"False" through ToString and
        /// SaleMonths as its number, then the JSON user record. If any write throws, the error is
        /// shown and the method returns with the changed flag still set; keys written before the
        /// failure are not undone here.
        /// </summary>
        private void SaveSettingsCommand(object parameter)
        {
            try
            {
                Settings.Set("Cliente envia", UploadCustomer.ToString());
                Settings.Set("Cliente recebe", DownloadCustomer.ToString());

                Settings.Set("Cliente frequencia", CustomerFrequency);
                Settings.Set("Cliente frequencia tipo", CustomerFrequencyType);
                Settings.Set("Cliente hora inicio", CustomerStartTime);

                Settings.Set("Produto envia", UploadProduct.ToString());
                Settings.Set("Loja envia", UploadStore.ToString());
                Settings.Set("Vendedor envia", UploadSalesman.ToString());
                Settings.Set("Produto categoria 1", Category1 ?? "(Nenhum)");
                Settings.Set("Produto categoria 2", Category2 ?? "(Nenhum)");
                Settings.Set("Produto categoria 3", Category3 ?? "(Nenhum)");
                Settings.Set("Produto categoria 4", Category4 ?? "(Nenhum)");
                Settings.Set("Produto categoria 5", Category5 ?? "(Nenhum)");

                Settings.Set("Produto frequencia", ProductFrequency);
                Settings.Set("Produto frequencia tipo", ProductFrequencyType);
                Settings.Set("Produto hora inicio", ProductStartTime);

                Settings.Set("Venda envia", UploadSale.ToString());
                Settings.Set("Venda meses", SaleMonths.ToString());
                Settings.Set("Venda pontuar", UpdateSalePoints.ToString());

                Settings.Set("Venda frequencia", SaleFrequency);
                Settings.Set("Venda frequencia tipo", SaleFrequencyType);
                Settings.Set("Venda hora inicio", SaleStartTime);

                Settings.Set("Estoque envia", EcommerceUploadInventory.ToString());

                Settings.Set("Preco venda envia", UploadSalePrice.ToString());
                Settings.Set("Preco venda tabela", SalePriceTable);
                Settings.Set("Preco original envia", UploadOriginalPrice.ToString());
                Settings.Set("Preco original tabela", OriginalPriceTable);
                Settings.Set("Preco custo envia", UploadCostPrice.ToString());
                Settings.Set("Preco custo tabela", CostPriceTable);

                Settings.Set("Frete envia", EcommerceUploadShipping.ToString());

                Settings.Set("Estoque frequencia", InventoryFrequency);
                Settings.Set("Estoque frequencia tipo", InventoryFrequencyType);
                Settings.Set("Estoque hora inicio", InventoryStartTime);

                Settings.Set("Estatistica saldo programa", DownloadProgramBalance.ToString());
                Settings.Set("Estatistica extrato programa", DownloadProgramStatement.ToString());
                Settings.Set("Estatistica extrato campanha", DownloadCampaignStatement.ToString());
                Settings.Set("Estatistica clientes elegiveis", DownloadCampaignEligibility.ToString());

                Settings.Set("Estatistica frequencia", StatisticsFrequency);
                Settings.Set("Estatistica frequencia tipo", StatisticsFrequencyType);
                Settings.Set("Estatistica hora inicio", StatisticsStartTime);

                Settings.Set("Estatistica campanha", EligibleCampaign);
                Settings.Set("Estatistica campanha ativa", ActiveCampaignOnly.ToString());

                Settings.Set("Vitrine sincroniza", EcommerceRequestSync.ToString());
                Settings.Set("Vitrine frequencia", EcommerceFrequency);
                Settings.Set("Vitrine frequencia tipo", EcommerceFrequencyType);
                Settings.Set("Vitrine hora inicio", EcommerceStartTime);
                Settings.Set("Vitrine baixa pedido", EcommerceDownload.ToString());
                Settings.Set("Vitrine tabela", EcommercePriceTable);

                Settings.Set("Vitrine envia frequencia", EcommerceUploadFrequency);
                Settings.Set("Vitrine envia frequencia tipo", EcommerceUploadFrequencyType);
                Settings.Set("Vitrine envia hora inicio", EcommerceUploadStartTime);


                Settings.Set("Vitrine envia foto", SendImage.ToString());
                Settings.Set("Vitrine envia foto caminho", SendImagePath ?? "");
                Settings.Set("Vitrine envia foto move", MoveImagePath ?? "");

                Settings.Set("Local servidor", LocalServer ?? "");
                Settings.Set("Local usuario", LocalUsername ?? "");
                Settings.Set("Local Windows", LocalWindowsAuthentication.ToString());
                Settings.Set("Local senha", LocalPassword ?? "");
                Settings.Set("Local banco de dados", LocalDatabase ?? "");
                Settings.Set("Ambiente de homologação", Staging.ToString());
                // The URL saved is the one derived from the current Staging value.
                Settings.Set("Remoto Url", RemoteUrl ?? "");
                Settings.Set("Remoto usuário", RemoteUsername ?? "");
                Settings.Set("Remoto senha", RemotePassword ?? "");
                Settings.Set("Utilizar proxy", UseProxy.ToString());
                Settings.Set("Identificador", ClientId);
                Settings.Set("Executar como servico", RunAsService.ToString());
                Settings.Set("Servico usuário", ServiceUsername ?? "");
                Settings.Set("Servico senha", ServicePassword ?? "");

                // The engine (SchedulerManager, the jobs and the manual runs) reads its users from
                // this key only: the window's user is its one user.
                Settings.Set(RegisterWindowsKeyName._keYNameListByUsers, new DefaultSettings() { RunAsService = RunAsService, ListUserSettings = { GetManagerUser() } }.AsJson(ignoreNull: true));
            }
            catch (Exception E)
            {
                MessageBox.Show(Application.Current.MainWindow, "Não foi possível salvar as definições devido ao seguinte erro:" + Environment.NewLine + Environment.NewLine + E.GetCompleteExceptionMessage(), "Atenção", MessageBoxButton.OK, MessageBoxImage.Error);

                return;
            }

            // Cleared as soon as every key is written. It stays cleared even if restarting the
            // scheduler or the service below fails.
            _ParametersChanged = false;

            try
            {
                // In window mode the schedule is rebuilt after the new settings are written, so
                // the jobs use them from now on.
                if (RunAsService == false)
                {
                    if (_Scheduler != null)
                    {
                        // The old scheduler is stopped before the new one is created, so its jobs
                        // do not overlap with the new schedule.
                        _Scheduler.StopScheduler();
                    }

                    _Scheduler = new SchedulerManager();
                    _Scheduler.Error += Scheduler_Error;
                    _Scheduler.StartSchedule();
                }
                else
                {
                    // In service mode the service is stopped if it is running, starting or paused,
                    // then started again. Both waits block the calling UI thread until the state is
                    // reached or the timeout expires.
                    var sc = new ServiceController("Integrador Único");
                    // Any error in here is swallowed, such as the service not being installed,
                    // missing rights or a wait that times out, so the success message still
                    // appears afterwards.
                    try
                    {
                        if (sc.Status.Equals(ServiceControllerStatus.Running) ||
                            sc.Status.Equals(ServiceControllerStatus.StartPending) ||
                            sc.Status.Equals(ServiceControllerStatus.Paused))
                        {
                            sc.Stop();
                        }

                        // This wait runs even when Stop was not called, so an already stopped
                        // service passes at once. If the wait times out it throws, Start is
                        // skipped and the catch below swallows the error.
                        sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(60));

                        sc.Start();
                        sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(60));
                    }
                    catch
                    { }
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(Application.Current.MainWindow, "Não foi possível iniciar o agendamento devido ao seguinte erro:" + Environment.NewLine + Environment.NewLine + E.GetCompleteExceptionMessage(), "Atenção", MessageBoxButton.OK, MessageBoxImage.Error);

                return;
            }

            // Reached only when both the writes and the scheduler restart succeeded. In service
            // mode, errors from the service restart were swallowed.
            MessageBox.Show(Application.Current.MainWindow, "As configurações foram salvas com sucesso.", "Atenção", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void Scheduler_Error(object sender, UnhandledExceptionEventArgs e)
        {
            // Shared by the scheduler and SaleUploadCommand. ExceptionObject is an Exception or,
            // from SyncBase, a plain message string.
            MessageBox.Show(Application.Current.MainWindow, e.ExceptionObject is Exception lobjException ? lobjException.GetCompleteExceptionMessage() : Convert.ToString(e.ExceptionObject), "Atenção", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Offers to save only when something changed since the last load or save; answering No
        /// discards the edits. A save started here may itself create a new scheduler, which is then
        /// stopped before shutdown. In service mode the Windows service is left running.
        /// </summary>
        private void CloseCommand(object parameter)
        {
            if (_ParametersChanged && MessageBox.Show(Application.Current.MainWindow, "Deseja salvar as configurações?", "Atenção", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                this.SaveSettingsCommand(null);
            }

            if (_Scheduler != null)
            {
                _Scheduler.StopScheduler();
            }

            Application.Current.Shutdown();
        }

        /// <summary>
        /// Runs the customer upload synchronously on the UI thread, so the window blocks until it
        /// ends. The worker is built from the current property values, unsaved edits included.
        /// Errors collected in ProcessErrorResult are shown together, and an exception is shown
        /// with the information icon.
        /// </summary>
        private void CustomerUploadCommand(object parameter)
        {
            try
            {
                Loyalty lobjLoyalty = CreateManualRun<Loyalty>();

                lobjLoyalty.UploadCustomer(DownloadCustomer, false);

                if (lobjLoyalty.ProcessErrorResult.IsValid == false)
                {
                    // Joins the Message of each collected error with a newline; two errors "A" and
                    // "B" show as two lines in one box.
                    string lvMessage = string.Join(Environment.NewLine, lobjLoyalty.ProcessErrorResult.Error.Select(it => it.Message));

                    MessageBox.Show(Application.Current.MainWindow, lvMessage, "Erros", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    MessageBox.Show(Application.Current.MainWindow, "Fim do processo.", "Atenção", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(Application.Current.MainWindow, E.GetCompleteExceptionMessage(true), "Atenção", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// The category list always has five entries in slot order, nulls included. Image and move
        /// paths are sent only when SendImage is on, otherwise as "". The seventh argument is true
        /// exactly when EcommercePriceTable is not blank, and the table name follows it.
        /// </summary>
        private void ProductUploadCommand(object parameter)
        {
            try
            {
                Loyalty lobjLoyalty = CreateManualRun<Loyalty>();
                List<string> lvCategories = new List<string>()
                {
                    Category1,
                    Category2,
                    Category3,
                    Category4,
                    Category5
                };

                lobjLoyalty.UploadProduct(UploadProduct,
                                          UploadStore,
                                          UploadSalesman,
                                          lvCategories,     
                                          SendImage ? SendImagePath : "",
                                          SendImage ? MoveImagePath : "",
                                          string.IsNullOrWhiteSpace(EcommercePriceTable) ? false : true,
                                          EcommercePriceTable,
                                          false);

                if (lobjLoyalty.ProcessErrorResult.IsValid == false)
                {
                    string lvMessage = string.Join(Environment.NewLine, lobjLoyalty.ProcessErrorResult.Error.Select(it => it.Message));

                    MessageBox.Show(Application.Current.MainWindow, lvMessage, "Erros", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    MessageBox.Show(Application.Current.MainWindow, "Fim do processo.", "Atenção", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(Application.Current.MainWindow, E.GetCompleteExceptionMessage(true), "Atenção", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Unlike the other manual runs, it also attaches Scheduler_Error to the worker's Error
        /// event. Errors the worker raises during the run pop up as they happen, before the
        /// ProcessErrorResult summary is shown.
        /// </summary>
        private void SaleUploadCommand(object parameter)
        {
            try
            {
                Loyalty lobjLoyalty = CreateManualRun<Loyalty>();
                lobjLoyalty.Error += Scheduler_Error;

                lobjLoyalty.UploadSale(SaleMonths, UpdateSalePoints, false);
                
                if (lobjLoyalty.ProcessErrorResult.IsValid == false)
                {
                    string lvMessage = string.Join(Environment.NewLine, lobjLoyalty.ProcessErrorResult.Error.Select(it => it.Message));

                    MessageBox.Show(Application.Current.MainWindow, lvMessage, "Erros", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    MessageBox.Show(Application.Current.MainWindow, "Fim do processo.", "Atenção", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(Application.Current.MainWindow, E.GetCompleteExceptionMessage(true), "Atenção", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Passes the three price flags, each followed by its table name; the last two arguments
        /// are fixed to false for a manual run.
        /// </summary>
        private void InventoryUploadCommand(object parameter)
        {
            try
            {
                Loyalty lobjLoyalty = CreateManualRun<Loyalty>();

                lobjLoyalty.UploadInventory(UploadSalePrice,
                                            SalePriceTable,
                                            UploadOriginalPrice,
                                            OriginalPriceTable,
                                            UploadCostPrice,
                                            CostPriceTable,
                                            false,
                                            false);

                if (lobjLoyalty.ProcessErrorResult.IsValid == false)
                {
                    string lvMessage = string.Join(Environment.NewLine, lobjLoyalty.ProcessErrorResult.Error.Select(it => it.Message));

                    MessageBox.Show(Application.Current.MainWindow, lvMessage, "Erros", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    MessageBox.Show(Application.Current.MainWindow, "Fim do processo.", "Atenção", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(Application.Current.MainWindow, E.GetCompleteExceptionMessage(true), "Atenção", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Uses a StatisticsV1 worker with the four download flags in declaration order, and
        /// reports the result the same way as the Loyalty runs.
        /// </summary>
        private void StatisticsDownloadCommand(object parameter)
        {
            try
            {
                StatisticsV1 lobjStatistics = CreateManualRun<StatisticsV1>();

                lobjStatistics.DownloadStatistics(DownloadProgramBalance, DownloadProgramStatement, DownloadCampaignStatement, DownloadCampaignEligibility);

                if (lobjStatistics.ProcessErrorResult.IsValid == false)
                {
                    string lvMessage = string.Join(Environment.NewLine, lobjStatistics.ProcessErrorResult.Error.Select(it => it.Message));

                    MessageBox.Show(Application.Current.MainWindow, lvMessage, "Erros", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    MessageBox.Show(Application.Current.MainWindow, "Fim do processo.", "Atenção", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(Application.Current.MainWindow, E.GetCompleteExceptionMessage(true), "Atenção", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Downloads eligibility for the single campaign in EligibleCampaign; ActiveCampaignOnly is
        /// not passed to this call.
        /// </summary>
        private void EligibleCampaignDownloadCommand(object parameter)
        {
            try
            {
                StatisticsV1 lobjStatistics = CreateManualRun<StatisticsV1>();

                lobjStatistics.DownloadEligibleCampaign(EligibleCampaign);

                if (lobjStatistics.ProcessErrorResult.IsValid == false)
                {
                    string lvMessage = string.Join(Environment.NewLine, lobjStatistics.ProcessErrorResult.Error.Select(it => it.Message));

                    MessageBox.Show(Application.Current.MainWindow, lvMessage, "Erros", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    MessageBox.Show(Application.Current.MainWindow, "Fim do processo.", "Atenção", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(Application.Current.MainWindow, E.GetCompleteExceptionMessage(true), "Atenção", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Runs an Ecommerce worker with the sync-request and order-download flags, and reports
        /// errors like the other manual runs.
        /// </summary>
        private void EcommerceSyncCommand(object parameter)
        {
            try
            {
                Ecommerce lobjEcommerce = CreateManualRun<Ecommerce>();

                lobjEcommerce.EcommerceSync(EcommerceRequestSync, EcommerceDownload);

                if (lobjEcommerce.ProcessErrorResult.IsValid == false)
                {
                    string lvMessage = string.Join(Environment.NewLine, lobjEcommerce.ProcessErrorResult.Error.Select(it => it.Message));

                    MessageBox.Show(Application.Current.MainWindow, lvMessage, "Erros", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    MessageBox.Show(Application.Current.MainWindow, "Fim do processo.", "Atenção", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(Application.Current.MainWindow, E.GetCompleteExceptionMessage(true), "Atenção", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Builds the engine worker of a manual run as the scheduled jobs do: for the window's
        /// user, with that user's cloud client.
        /// </summary>
        private T CreateManualRun<T>() where T : SyncBase, new()
        {
            // The user is built from the live properties, so a manual run uses the window's
            // unsaved edits as well.
            ManagerUserModel lobjUser = GetManagerUser();

            // The cloud client takes the user record's RemoteUrl and the credentials from its
            // ClientToken. FactoryIntegrator.CreateNew then builds the worker, where T must derive
            // from SyncBase and have a parameterless constructor.
            return new FactoryIntegrator(lobjUser, new GalritecServiceClient(lobjUser.RemoteUrl, lobjUser.ClientToken.RemoteUsername, lobjUser.ClientToken.RemotePassword, lobjUser.ClientToken.ClientId)).CreateNew<T>();
        }

        /// <summary>
        /// Runs the same Loyalty.UploadProduct call as ProductUploadCommand, with identical
        /// arguments.
        /// </summary>
        private void EcommerceUploadCommand(object parameter)
        {
            try
            {
                Loyalty lobjLoyalty = CreateManualRun<Loyalty>();
                List<string> lvCategories = new List<string>()
                {
                    Category1,
                    Category2,
                    Category3,
                    Category4,
                    Category5
                };

                lobjLoyalty.UploadProduct(UploadProduct,
                                          UploadStore,
                                          UploadSalesman,
                                          lvCategories,
                                          SendImage ? SendImagePath : "",
                                          SendImage ? MoveImagePath : "",
                                          string.IsNullOrWhiteSpace(EcommercePriceTable) ? false : true,
                                          EcommercePriceTable,
                                          false);

                if (lobjLoyalty.ProcessErrorResult.IsValid == false)
                {
                    string lvMessage = string.Join(Environment.NewLine, lobjLoyalty.ProcessErrorResult.Error.Select(it => it.Message));

                    MessageBox.Show(Application.Current.MainWindow, lvMessage, "Erros", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    MessageBox.Show(Application.Current.MainWindow, "Fim do processo.", "Atenção", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(Application.Current.MainWindow, E.GetCompleteExceptionMessage(true), "Atenção", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Opens a WinForms folder dialog at the current path, or "" when none is set. The property
        /// changes only on OK, which marks the settings as changed.
        /// </summary>
        private void SelectSendImagePathCommand(object parameter)
        {
            System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();

            fbd.SelectedPath = SendImagePath ?? "";

            if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SendImagePath = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// Same as the send-image picker, for the folder that MoveImagePath names.
        /// </summary>
        private void SelectMoveImagePathCommand(object parameter)
        {
            System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();

            fbd.SelectedPath = MoveImagePath ?? "";

            if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                MoveImagePath = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// Called by the constructor before the scheduler starts. Flags use bool.Parse, which
        /// accepts "True"/"False" in any case; any other stored text throws and stops loading at
        /// that key. Each assignment goes through SetProperty and marks the settings as changed.
        /// </summary>
        public void LoadSettings()
        {
            // Reads back every key SaveSettingsCommand writes; a missing flag reads as false.
            UploadCustomer = bool.Parse(Settings.Get("Cliente envia") ?? "false");
            DownloadCustomer = bool.Parse(Settings.Get("Cliente recebe") ?? "false");

            CustomerFrequency = Settings.Get("Cliente frequencia");
            CustomerFrequencyType = Settings.Get("Cliente frequencia tipo");
            CustomerStartTime = Settings.Get("Cliente hora inicio");

            UploadProduct = bool.Parse(Settings.Get("Produto envia") ?? "false");
            UploadStore = bool.Parse(Settings.Get("Loja envia") ?? "false");
            UploadSalesman = bool.Parse(Settings.Get("Vendedor envia") ?? "false");
            Category1 = Settings.Get("Produto categoria 1");
            Category2 = Settings.Get("Produto categoria 2");
            Category3 = Settings.Get("Produto categoria 3");
            Category4 = Settings.Get("Produto categoria 4");
            Category5 = Settings.Get("Produto categoria 5");

            ProductFrequency = Settings.Get("Produto frequencia");
            ProductFrequencyType = Settings.Get("Produto frequencia tipo");
            ProductStartTime = Settings.Get("Produto hora inicio");

            UploadSale = bool.Parse(Settings.Get("Venda envia") ?? "false");
            // A missing month count reads as 0. Any stored text must fit a byte.
            SaleMonths = byte.Parse(Settings.Get("Venda meses") ?? "0");
            UpdateSalePoints = bool.Parse(Settings.Get("Venda pontuar") ?? "false");

            SaleFrequency = Settings.Get("Venda frequencia");
            SaleFrequencyType = Settings.Get("Venda frequencia tipo");
            SaleStartTime = Settings.Get("Venda hora inicio");

            EcommerceUploadInventory = bool.Parse(Settings.Get("Estoque envia") ?? "false");

            UploadSalePrice = bool.Parse(Settings.Get("Preco venda envia") ?? "false");
            SalePriceTable = Settings.Get("Preco venda tabela");
            UploadOriginalPrice = bool.Parse(Settings.Get("Preco original envia") ?? "false");
            OriginalPriceTable = Settings.Get("Preco original tabela");
            UploadCostPrice = bool.Parse(Settings.Get("Preco custo envia") ?? "false");
            CostPriceTable = Settings.Get("Preco custo tabela");

            EcommerceUploadShipping = bool.Parse(Settings.Get("Frete envia") ?? "false");

            InventoryFrequency = Settings.Get("Estoque frequencia");
            InventoryFrequencyType = Settings.Get("Estoque frequencia tipo");
            InventoryStartTime = Settings.Get("Estoque hora inicio");

            DownloadProgramBalance = bool.Parse(Settings.Get("Estatistica saldo programa") ?? "false");
            DownloadProgramStatement = bool.Parse(Settings.Get("Estatistica extrato programa") ?? "false");
            DownloadCampaignStatement = bool.Parse(Settings.Get("Estatistica extrato campanha") ?? "false");
            DownloadCampaignEligibility = bool.Parse(Settings.Get("Estatistica clientes elegiveis") ?? "false");

            StatisticsFrequency = Settings.Get("Estatistica frequencia");
            StatisticsFrequencyType = Settings.Get("Estatistica frequencia tipo");
            StatisticsStartTime = Settings.Get("Estatistica hora inicio");

            EligibleCampaign = Settings.Get("Estatistica campanha");
            ActiveCampaignOnly = bool.Parse(Settings.Get("Estatistica campanha ativa") ?? "false");

            EcommerceRequestSync = bool.Parse(Settings.Get("Vitrine sincroniza") ?? "false");
            EcommerceFrequency = Settings.Get("Vitrine frequencia");
            EcommerceFrequencyType = Settings.Get("Vitrine frequencia tipo");
            EcommerceStartTime = Settings.Get("Vitrine hora inicio");
            EcommerceDownload = bool.Parse(Settings.Get("Vitrine baixa pedido") ?? "false");
            EcommercePriceTable = Settings.Get("Vitrine tabela");

            EcommerceUploadFrequency = Settings.Get("Vitrine envia frequencia");
            EcommerceUploadFrequencyType = Settings.Get("Vitrine envia frequencia tipo");
            EcommerceUploadStartTime = Settings.Get("Vitrine envia hora inicio");

            SendImage = bool.Parse(Settings.Get("Vitrine envia foto") ?? "false");
            SendImagePath = Settings.Get("Vitrine envia foto caminho");
            MoveImagePath = Settings.Get("Vitrine envia foto move");

            // The Local fields are read before the combo lists below, because those queries build
            // their connection string from them.
            LocalServer = Settings.Get("Local servidor");
            LocalUsername = Settings.Get("Local usuario");
            LocalWindowsAuthentication = bool.Parse(Settings.Get("Local Windows") ?? "false");
            LocalPassword = Settings.Get("Local senha");
            LocalDatabase = Settings.Get("Local banco de dados");
            // "Remoto Url" is not read back: RemoteUrl is computed from Staging.
            Staging = bool.Parse(Settings.Get("Ambiente de homologação") ?? "false");
            RemoteUsername = Settings.Get("Remoto usuário");
            RemotePassword = Settings.Get("Remoto senha");
            UseProxy = bool.Parse(Settings.Get("Utilizar proxy") ?? "false");
            ClientId = Settings.Get("Identificador");
            RunAsService = bool.Parse(Settings.Get("Executar como servico") ?? "false");
            ServiceUsername = Settings.Get("Servico usuário");
            ServicePassword = Settings.Get("Servico senha");

            // The Multi empresa lists are read from the ERP database.
            LstOptMultiCompany = new DefaultSettingsModel().LstOptMultiCompany.ToList();
            // Each of these four calls opens its own connection. With incomplete connection fields
            // they return empty lists, and the store-type list then lacks even its "(Nenhum)"
            // entry. A connection or query error aborts the rest of LoadSettings.
            LstOptTypeStore = GetListValuesComboboxByStore();
            LstOptEcommerceStore = GetListValuesComboboxByEcommerceGetStore();
            LstOptEcommerceTypeSale = GetListValuesComboboxByEcommerceTypeSale();
            LstOptEcommerceTypeOperationSale = GetListValuesComboboxByEcommerceTypeOperationSale();

            // Their selections and the Conecta fields have no key of their own: they are read back
            // from the user that SaveSettingsCommand writes. An empty company option was never
            // chosen, and its setter would take it for multi-company.
            ManagerUserModel lobjUser = JsonConvert.DeserializeObject<DefaultSettings>(Settings.Get(RegisterWindowsKeyName._keYNameListByUsers) ?? "{}").ListUserSettings.FirstOrDefault(it => it.IdUser == 1);
            // Only the user with IdUser 1 is read. A missing key deserializes "{}", which holds no
            // users, so the selections and Conecta fields keep their defaults.
            if (lobjUser != null)
            {
                if (string.IsNullOrEmpty(lobjUser.LstMultiCompanySelectValue.Value) == false)
                {
                    OptMultiCompanySelectValue = lobjUser.LstMultiCompanySelectValue.Value;
                }
                // Restored after OptMultiCompanySelectValue, so this selection is set only after
                // its item list has been rebuilt.
                LstTypeMultiCompanySelectValue = lobjUser.LstTypeMultiCompanySelectValue.Value;
                IsCompanyByProduct = lobjUser.IsCompanyByProduct;
                // Assigned directly; TypeStoreValue is not restored, so IsTypeStore keeps the
                // stored flag as it is.
                IsTypeStore = lobjUser.IsTypeStore;
                LstOptTypeStoreSelectValue = lobjUser.LstOptTypeStoreSelectValue.Value;
                // Setting the store reruns the salesman query for that store before the default
                // employee is restored on the next line.
                LstOptEcommerceStoreSelectValue = lobjUser.LstOptEcommerceStoreSelectValue;
                LstOptEcommerceEmployeeDefaultSelectValue = lobjUser.LstOptEcommerceEmployeeDefaultSelectValue;
                LstOptEcommerceTypeSaleSelectValue = lobjUser.LstOptEcommerceTypeSaleSelectValue;
                LstOptEcommerceTypeOperationSaleSelectValue = lobjUser.LstOptEcommerceTypeOperationSaleSelectValue;

                UploadCustomerConecta = lobjUser.UploadCustomerConecta;
                UploadSaleConecta = lobjUser.UploadSaleConecta;
                UploadFiscalConecta = lobjUser.UploadFiscalConecta;
                UploadStockConecta = lobjUser.UploadStockConecta;
                UploadFrequencyConecta = lobjUser.UploadFrequencyConecta;
                UploadFrequencyTypeConecta = lobjUser.UploadFrequencyTypeConecta;
                UploadStartTimeConecta = lobjUser.UploadStartTimeConecta;
                DownloadCustomerConecta = lobjUser.DownloadCustomerConecta;
                DownloadSaleConecta = lobjUser.DownloadSaleConecta;
                DownloadFiscalConecta = lobjUser.DownloadFiscalConecta;
                DownloadStockConecta = lobjUser.DownloadStockConecta;
                DownloadFrequencyConecta = lobjUser.DownloadFrequencyConecta;
                DownloadFrequencyTypeConecta = lobjUser.DownloadFrequencyTypeConecta;
                DownloadStartTimeConecta = lobjUser.DownloadStartTimeConecta;
            }

            // What was just read is what is stored, so the window starts unchanged.
            _ParametersChanged = false;
        }

        /// <summary>
        /// The window's user (IdUser 1) as the engine reads it: the ERP connection, the cloud
        /// login and every job setting of this window. A null text the model cannot take is
        /// given as "".
        /// </summary>
        private ManagerUserModel GetManagerUser()
        {
            // Price tables, the eligible campaign and the multi-company selections are wrapped as
            // SelectItem with only Value set. The ecommerce store, sale type, operation and
            // employee selections stay plain strings. LocalPassword, RemotePassword, ClientId and
            // the job texts are passed as they stand.
            return new ManagerUserModel()
            {
                IdUser = 1,
                LocalServer = LocalServer ?? "",
                LocalUsername = LocalUsername ?? "",
                LocalWindowsAuthentication = LocalWindowsAuthentication,
                LocalPassword = LocalPassword,
                LocalDatabase = LocalDatabase ?? "",
                ClientToken = new ClientConnectionToken() { RemoteUsername = RemoteUsername ?? "", RemotePassword = RemotePassword, ClientId = ClientId },
                Staging = Staging,
                UseProxy = UseProxy,

                UploadCustomer = UploadCustomer,
                DownloadCustomer = DownloadCustomer,
                CustomerFrequency = CustomerFrequency,
                CustomerFrequencyType = CustomerFrequencyType,
                CustomerStartTime = CustomerStartTime,

                UploadProduct = UploadProduct,
                UploadStore = UploadStore,
                UploadSalesman = UploadSalesman,
                Category1 = Category1,
                Category2 = Category2,
                Category3 = Category3,
                Category4 = Category4,
                Category5 = Category5,
                ProductFrequency = ProductFrequency,
                ProductFrequencyType = ProductFrequencyType,
                ProductStartTime = ProductStartTime,

                UploadSale = UploadSale,
                SaleMonths = SaleMonths,
                UpdateSalePoints = UpdateSalePoints,
                SaleFrequency = SaleFrequency,
                SaleFrequencyType = SaleFrequencyType,
                SaleStartTime = SaleStartTime,

                EcommerceUploadInventory = EcommerceUploadInventory,
                EcommerceUploadShipping = EcommerceUploadShipping,
                UploadSalePrice = UploadSalePrice,
                SalePriceTable = new SelectItem() { Value = SalePriceTable },
                UploadOriginalPrice = UploadOriginalPrice,
                OriginalPriceTable = new SelectItem() { Value = OriginalPriceTable },
                UploadCostPrice = UploadCostPrice,
                CostPriceTable = new SelectItem() { Value = CostPriceTable },
                InventoryFrequency = InventoryFrequency,
                InventoryFrequencyType = InventoryFrequencyType,
                InventoryStartTime = InventoryStartTime,

                DownloadProgramBalance = DownloadProgramBalance,
                DownloadProgramStatement = DownloadProgramStatement,
                DownloadCampaignStatement = DownloadCampaignStatement,
                DownloadCampaignEligibility = DownloadCampaignEligibility,
                StatisticsFrequency = StatisticsFrequency,
                StatisticsFrequencyType = StatisticsFrequencyType,
                StatisticsStartTime = StatisticsStartTime,
                EligibleCampaign = new SelectItem() { Value = EligibleCampaign },
                ActiveCampaignOnly = ActiveCampaignOnly,

                EcommerceRequestSync = EcommerceRequestSync,
                EcommerceDownload = EcommerceDownload,
                EcommerceFrequency = EcommerceFrequency,
                EcommerceFrequencyType = EcommerceFrequencyType,
                EcommerceStartTime = EcommerceStartTime,
                EcommercePriceTable = new SelectItem() { Value = EcommercePriceTable },
                EcommerceUploadFrequency = EcommerceUploadFrequency,
                EcommerceUploadFrequencyType = EcommerceUploadFrequencyType,
                EcommerceUploadStartTime = EcommerceUploadStartTime,
                SendImage = SendImage,
                SendImagePath = SendImagePath,
                MoveImagePath = MoveImagePath,

                UploadCustomerConecta = UploadCustomerConecta,
                UploadSaleConecta = UploadSaleConecta,
                UploadFiscalConecta = UploadFiscalConecta,
                UploadStockConecta = UploadStockConecta,
                UploadFrequencyConecta = UploadFrequencyConecta,
                UploadFrequencyTypeConecta = UploadFrequencyTypeConecta,
                UploadStartTimeConecta = UploadStartTimeConecta,
                DownloadCustomerConecta = DownloadCustomerConecta,
                DownloadSaleConecta = DownloadSaleConecta,
                DownloadFiscalConecta = DownloadFiscalConecta,
                DownloadStockConecta = DownloadStockConecta,
                DownloadFrequencyConecta = DownloadFrequencyConecta,
                DownloadFrequencyTypeConecta = DownloadFrequencyTypeConecta,
                DownloadStartTimeConecta = DownloadStartTimeConecta,

                IsMultiCompany = IsMultiCompany,
                LstMultiCompanySelectValue = new SelectItem() { Value = OptMultiCompanySelectValue },
                LstTypeMultiCompanySelectValue = new SelectItem() { Value = LstTypeMultiCompanySelectValue },
                IsCompanyByProduct = IsCompanyByProduct,
                IsTypeStore = IsTypeStore,
                LstOptTypeStoreSelectValue = new SelectItem() { Value = LstOptTypeStoreSelectValue },
                LstOptEcommerceStoreSelectValue = LstOptEcommerceStoreSelectValue,
                LstOptEcommerceTypeSaleSelectValue = LstOptEcommerceTypeSaleSelectValue,
                LstOptEcommerceTypeOperationSaleSelectValue = LstOptEcommerceTypeOperationSaleSelectValue,
                LstOptEcommerceEmployeeDefaultSelectValue = LstOptEcommerceEmployeeDefaultSelectValue
            };
        }

        /// <summary>
        /// Builds the ERP connection string from the Local fields, with a 15 second connect timeout
        /// and an application name that labels the session on the server. With Windows
        /// authentication on, user ID and password are set to "".
        /// </summary>
        private string GetConnectionString()
        {
            var lobjBuilder = new SqlConnectionStringBuilder();

            lobjBuilder.ApplicationName = "Integrador Único";

            lobjBuilder.DataSource = LocalServer;
            lobjBuilder.InitialCatalog = LocalDatabase;
            lobjBuilder.IntegratedSecurity = LocalWindowsAuthentication;
            lobjBuilder.UserID = LocalWindowsAuthentication ? "" : LocalUsername ?? "";
            lobjBuilder.Password = LocalWindowsAuthentication ? "" : LocalPassword ?? "";
            lobjBuilder.ConnectTimeout = 15;

            return lobjBuilder.ConnectionString;
        }

        /// <summary>
        /// Set only when Settings.IsolatedAccess is false. UpdateThread reads this thread's state
        /// to decide when to stop, and Dispose aborts it.
        /// </summary>
        private Thread _UpdateThread;

        /// <summary>
        /// Thread que atualiza o visual do programa
        /// </summary>
        public void UpdateThread()
        {
            // The first check runs about ten seconds after start, then one every 900 seconds.
            // lvUpdateTime starts 890 seconds in the past, so the loop sleeps in 1-second steps
            // until 900 seconds have elapsed, that is about 10 seconds.
            int lvUpdateInterval = 900;
            DateTime lvUpdateTime = DateTime.Now.AddSeconds(-(lvUpdateInterval - 10));

            // The loop continues while the thread reports Running or Background; Abort from
            // Dispose ends it.
            while (_UpdateThread.ThreadState.InList(ThreadState.Running, ThreadState.Background))
            {
                // The first condition also sends the loop straight to a check if the clock was set
                // back before lvUpdateTime.
                if (DateTime.Now >= lvUpdateTime && DateTime.Now.Subtract(lvUpdateTime).TotalSeconds < lvUpdateInterval)
                {
                    Thread.Sleep(1000);
                    continue;
                }

                // The time is stamped before and after the check, so the next 900 seconds count
                // from when the check finished, however long it took.
                lvUpdateTime = DateTime.Now;

                // Update-check failures are swallowed, and the loop waits for the next interval.
                try
                {
                    ClientUpdate.Staging = this.Staging;

                    if (ClientUpdate.CheckForUpdate(false))
                    {
                        NewVersionVisibility = Visibility.Visible;
                    }
                }
                catch
                {
                }

                lvUpdateTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Same timing as UpdateThread, but calls CheckForUpdateMultiUser with the given ClientId
        /// and two empty strings. Its loop condition reads _UpdateThread's state, not the state of
        /// the thread running this method.
        /// </summary>
        public void UpdateThreadMultiUser(string ClientId)
        {
            int lvUpdateInterval = 900;
            DateTime lvUpdateTime = DateTime.Now.AddSeconds(-(lvUpdateInterval - 10));

            while (_UpdateThread.ThreadState.InList(ThreadState.Running, ThreadState.Background))
            {
                if (DateTime.Now >= lvUpdateTime && DateTime.Now.Subtract(lvUpdateTime).TotalSeconds < lvUpdateInterval)
                {
                    Thread.Sleep(1000);
                    continue;
                }

                lvUpdateTime = DateTime.Now;

                try
                {
                    ClientUpdate.Staging = this.Staging;

                    if (ClientUpdate.CheckForUpdateMultiUser(false, ClientId, "", ""))
                    {
                        NewVersionVisibility = Visibility.Visible;
                    }
                }
                catch
                {
                }

                lvUpdateTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Stops the in-process scheduler if one exists and aborts the update-check thread if it
        /// was started. The Windows service is not touched.
        /// </summary>
        public void Dispose()
        {
            if (_Scheduler != null)
            {
                _Scheduler.StopScheduler();
            }

            if (_UpdateThread != null)
            {
                _UpdateThread.Abort();
            }
        }
        #endregion
    }
}
