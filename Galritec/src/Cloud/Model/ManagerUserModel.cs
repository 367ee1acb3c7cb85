/*
 * Holds one user's integration settings as a bindable model: schedule frequencies per data flow,
 * upload and download switches, local database connection fields, price table and campaign
 * selections, image paths and custom queries. The constructor seeds the option collections, the
 * empty selections and the default frequencies. The two tab flags rewrite the frequency fields of
 * their section whenever they are set. Validate reads those flags to decide which frequencies to
 * check, and fills a private message list that GetValidationErrorMessage later joins. Some getters
 * compute their value on each read instead of returning a stored one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Galritec.Model;

namespace Galritec.Cloud.Model {
	/// <summary>
	/// Most setters go through SetProperty, and some also call OnPropertyChanged; both come from
	/// GalritecApiResult.
	/// </summary>
	public class ManagerUserModel : GalritecApiResult {
		/// <summary>
		/// Field initializers run before this body, so _defaultInterval already holds "6" when the
		/// frequencies below are seeded. Sale starts at "12" while customer, product and inventory
		/// start at "6". All four start with the "Horas" type, so a new instance passes the four
		/// frequency checks that Validate always runs.
		/// </summary>
		public ManagerUserModel() {
			ClientToken = new ClientConnectionToken();
			
			_LstTypeMultiCompany = new ObservableCollection<SelectItem>();
			_LstTypeMultiCompanySelectValue = new SelectItem();
			
			_LstOptEcommerceStore = new ObservableCollection<SelectItem>();
			_LstMultiCompanySelectValue = new SelectItem();
			_LstOptTypeStoreSelectValue = new SelectItem();
			_LstOptEcommerceTypeSale = new ObservableCollection<SelectItem>();
			_LstTypeMultiCompany = new ObservableCollection<SelectItem>();
			_LstOptEcommerceTypeOperationSale = new ObservableCollection<SelectItem>();
			_LstOptTypeStore = new ObservableCollection<SelectItem>();
			_LstOptEcommerceEmployeeDefault = new List<SelectItem>();

			_PriceTables = new ObservableCollection<SelectItem>();
			_Stores = new ObservableCollection<SelectItem>();
			_Campaigns = new ObservableCollection<SelectItem>();

			_SalePriceTable = new SelectItem();
			_CostPriceTable = new SelectItem();
			_OriginalPriceTable = new SelectItem();

			// Assigning through the property rather than the field runs its setter, so
			// DatabaseAcessIcon is filled in as well.
			DatabaseAcess = true;

			IsCompanyByProduct = false;
			
			EligibleCampaign = new SelectItem();

			ValidationError = new List<string>();

			CustomerFrequency = _defaultInterval;
			ProductFrequency = _defaultInterval;
			InventoryFrequency = _defaultInterval;
			SaleFrequency = "12";

			CustomerFrequencyType = "Horas";
			ProductFrequencyType = "Horas";
			InventoryFrequencyType = "Horas";
			SaleFrequencyType = "Horas";
		}

		#region Default Values
			/// <summary>
			/// Shared default frequency for the constructor and both tab toggles. It is a string
			/// because every frequency is stored as text and only parsed in ValidateFrequency.
			/// </summary>
			string _defaultInterval ="6";
		#endregion

		#region Default Get/Set Properties Without JSON Ignored
		bool _isEcommerceTabEnabled;
		/// <summary>
		/// Turning the tab on overwrites both e-commerce frequencies with the default and the
		/// "Horas" type, discarding any values already there. Turning it off blanks all four
		/// fields. Because the flag is excluded from JSON, a deserialized instance has it false
		/// until something sets it, and Validate then skips the e-commerce checks.
		/// </summary>
		[JsonIgnore()]
		public bool IsEcommerceTabEnabled {
			get {
				return _isEcommerceTabEnabled;
			}
			set {
				_isEcommerceTabEnabled = value;
				// Example: after true, EcommerceFrequency and EcommerceUploadFrequency are both
				// "6" with type "Horas", which passes ValidateFrequency because 6 is not below the
				// two-hour minimum.
				if (_isEcommerceTabEnabled) {
					EcommerceFrequency = _defaultInterval;
					EcommerceUploadFrequency = _defaultInterval;
					EcommerceFrequencyType = "Horas";
					EcommerceUploadFrequencyType = "Horas";
				} else {
					EcommerceFrequency = "";
					EcommerceUploadFrequency = "";
					EcommerceFrequencyType = "";
					EcommerceUploadFrequencyType = "";
				}
			}
		}

		bool _isStatisticsTabEnabled;
		/// <summary>
		/// Unlike the e-commerce toggle, this one keeps a non-blank existing frequency. For
		/// example, "8" stays "8", while null or "  " becomes "6". The type is reset to "Horas" in
		/// both cases. Turning it off blanks both fields, so they would fail validation, but
		/// Validate only checks them while this flag is true.
		/// </summary>
		[JsonIgnore()]
		public bool IsStatisticsTabEnabled {
			get {
				return _isStatisticsTabEnabled;
			}
			set {
				_isStatisticsTabEnabled = value;
				if (_isStatisticsTabEnabled) {
					StatisticsFrequency = string.IsNullOrWhiteSpace(StatisticsFrequency) ? _defaultInterval : StatisticsFrequency;
					StatisticsFrequencyType = "Horas";
				} else {
					StatisticsFrequency = "";
					StatisticsFrequencyType = "";
				}
			}
		}
		/// <summary>
		/// Plain field-backed flag that bypasses SetProperty, unlike most properties here.
		/// </summary>
		public bool ParametersChanged { get { return _ParametersChanged; } set { _ParametersChanged = value; } }
		bool _ParametersChanged;
		
		public string BaseFolderUser {
			get {
				_BaseFolderUser = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ClientToken.RemoteUsername);
				if (!_BaseFolderUser.EndsWith(@"\")) {
					_BaseFolderUser += @"\";
				}
				return _BaseFolderUser;
			}
		}
		string _BaseFolderUser;

		public int IdUser { get { return _IdUser; } set { SetProperty(ref _IdUser, value); } }
		private int _IdUser;
		
		/// <summary>
		/// The constructor creates a token so BaseFolderUser has something to read. Assigning null
		/// here makes that getter fail.
		/// </summary>
		public ClientConnectionToken ClientToken { get { return _ClientToken; }	set { _ClientToken = value; } }
		private ClientConnectionToken _ClientToken;

		public SelectItem LstMultiCompanySelectValue { get { return _LstMultiCompanySelectValue; } set { SetProperty(ref _LstMultiCompanySelectValue, value); } }
		private SelectItem _LstMultiCompanySelectValue;

		public bool IsCompanyByProduct { get { return _IsCompanyByProduct; } set { SetProperty(ref _IsCompanyByProduct, value); } }
		private bool _IsCompanyByProduct;
		
		public bool IsMultiCompany { get { return _IsMultiCompany; } set { SetProperty(ref _IsMultiCompany, value); } }
		private bool _IsMultiCompany;

		public SelectItem LstOptTypeStoreSelectValue { get { return _LstOptTypeStoreSelectValue; } set { SetProperty(ref _LstOptTypeStoreSelectValue, value); } }
		private SelectItem _LstOptTypeStoreSelectValue;

		public ObservableCollection<SelectItem> LstOptEcommerceStore { get { return _LstOptEcommerceStore; } set { SetProperty(ref _LstOptEcommerceStore, value); OnPropertyChanged(nameof(LstOptEcommerceStore)); } }
		private ObservableCollection<SelectItem> _LstOptEcommerceStore;

		public string LstOptEcommerceStoreSelectValue { get { return _LstOptEcommerceStoreSelectValue; } set { SetProperty(ref _LstOptEcommerceStoreSelectValue, value); OnPropertyChanged(nameof(LstOptEcommerceStoreSelectValue)); } }
		private string _LstOptEcommerceStoreSelectValue;

		public ObservableCollection<SelectItem> LstOptEcommerceTypeSale { get { return _LstOptEcommerceTypeSale; } set { SetProperty(ref _LstOptEcommerceTypeSale, value); OnPropertyChanged(nameof(LstOptEcommerceTypeSale)); } }
		private ObservableCollection<SelectItem> _LstOptEcommerceTypeSale;

		public string LstOptEcommerceTypeSaleSelectValue { get { return _LstOptEcommerceTypeSaleSelectValue; } set { SetProperty(ref _LstOptEcommerceTypeSaleSelectValue, value); OnPropertyChanged(nameof(LstOptEcommerceTypeSaleSelectValue)); } }
		private string _LstOptEcommerceTypeSaleSelectValue;

		public ObservableCollection<SelectItem> LstOptEcommerceTypeOperationSale { get { return _LstOptEcommerceTypeOperationSale; } set { SetProperty(ref _LstOptEcommerceTypeOperationSale, value); OnPropertyChanged(nameof(LstOptEcommerceTypeOperationSale)); } }
		private ObservableCollection<SelectItem> _LstOptEcommerceTypeOperationSale;

		/// <summary>
		/// LstOptTypeStore, LstTypeMultiCompany, PriceTables, Stores and Campaigns are left out of
		/// JSON. The e-commerce option lists and all the selected values carry no JsonIgnore, so
		/// they are serialized.
		/// </summary>
		[JsonIgnore()]
		public ObservableCollection<SelectItem> LstOptTypeStore { get { return _LstOptTypeStore; }	set { SetProperty(ref _LstOptTypeStore, value); } }
		private ObservableCollection<SelectItem> _LstOptTypeStore;
		
		public string LstOptEcommerceTypeOperationSaleSelectValue { get { return _LstOptEcommerceTypeOperationSaleSelectValue; } set { SetProperty(ref _LstOptEcommerceTypeOperationSaleSelectValue, value); OnPropertyChanged(nameof(LstOptEcommerceTypeOperationSaleSelectValue)); } }
		private string _LstOptEcommerceTypeOperationSaleSelectValue;

		public List<SelectItem> LstOptEcommerceEmployeeDefault { get { return _LstOptEcommerceEmployeeDefault; } set { SetProperty(ref _LstOptEcommerceEmployeeDefault, value); OnPropertyChanged(nameof(LstOptEcommerceEmployeeDefault)); } }
		private List<SelectItem> _LstOptEcommerceEmployeeDefault;

		public string LstOptEcommerceEmployeeDefaultSelectValue { get { return _LstOptEcommerceEmployeeDefaultSelectValue; } set { SetProperty(ref _LstOptEcommerceEmployeeDefaultSelectValue, value); OnPropertyChanged(nameof(LstOptEcommerceEmployeeDefaultSelectValue)); } }
		private string _LstOptEcommerceEmployeeDefaultSelectValue;

		

		//####################### NEW INTEGRATION CONFIGURATION #####################

		public string CurrentTag { get { return _CurrentTag; } set { SetProperty(ref _CurrentTag, value); } }
		private string _CurrentTag;
		
		[JsonIgnore()]
		public ObservableCollection<SelectItem> LstTypeMultiCompany { get { return _LstTypeMultiCompany; } set { SetProperty(ref _LstTypeMultiCompany, value); } }
		private ObservableCollection<SelectItem> _LstTypeMultiCompany;

		public SelectItem LstTypeMultiCompanySelectValue { get { return _LstTypeMultiCompanySelectValue; } set { SetProperty(ref _LstTypeMultiCompanySelectValue, value); } }
		private SelectItem _LstTypeMultiCompanySelectValue = new SelectItem();

		public bool IsTypeStore {
			get {
				return _IsTypeStore;
			}
			set {
				SetProperty(ref _IsTypeStore, value);
				OnPropertyChanged(nameof(IsTypeStore));
			}
		}
		private bool _IsTypeStore;

		

		public bool UseProxy { get { return _UseProxy; } set { SetProperty(ref _UseProxy, value); } }
		private bool _UseProxy;

		public int Version { get { return _Version; } set { SetProperty(ref _Version, value); } }
		private int _Version;

		/// <summary>
		/// The setter reads DatabaseAcess back after SetProperty, so the icon follows the value
		/// actually stored: one glyph code for true and the other for false. The icon is also a
		/// public settable property, so a later direct assignment can replace it.
		/// </summary>
		public bool DatabaseAcess {
			get {
				return _DatabaseAcess;
			}
			set {
				SetProperty(ref _DatabaseAcess, value);
				if (DatabaseAcess) {
					DatabaseAcessIcon = "\uf00c";
				} else {
					DatabaseAcessIcon = "\uf00d";
				}
			}
		}
		private bool _DatabaseAcess;

		public string DatabaseAcessIcon { get { return _DatabaseAcessIcon; } set { SetProperty(ref _DatabaseAcessIcon, value); } }
		private string _DatabaseAcessIcon;

		[JsonIgnore()]
		public ObservableCollection<SelectItem> PriceTables { get { return _PriceTables; } set { SetProperty(ref _PriceTables, value); } }
		private ObservableCollection<SelectItem> _PriceTables;

		[JsonIgnore()]
		public ObservableCollection<SelectItem> Stores { get { return _Stores; } set { SetProperty(ref _Stores, value); } }
		private ObservableCollection<SelectItem> _Stores;

		[JsonIgnore()]
		public ObservableCollection<SelectItem> Campaigns { get { return _Campaigns; } set { SetProperty(ref _Campaigns, value); } }
		private ObservableCollection<SelectItem> _Campaigns;

		public bool ActiveCampaignOnly { get { return _ActiveCampaignOnly; } set { SetProperty(ref _ActiveCampaignOnly, value); } }
		private bool _ActiveCampaignOnly;

		public bool UploadCustomer { get { return _UploadCustomer; } set { SetProperty(ref _UploadCustomer, value); } }
		private bool _UploadCustomer;

		/// <summary>
		/// The Conecta upload and download settings get no constructor defaults. Their frequency
		/// and start-time strings stay null until set, and Validate does not check them.
		/// </summary>
		public bool UploadCustomerConecta { get { return _UploadCustomerConecta; } set { SetProperty(ref _UploadCustomerConecta, value); } }
		private bool _UploadCustomerConecta;
		public bool UploadSaleConecta { get { return _UploadSaleConecta; } set { SetProperty(ref _UploadSaleConecta, value); } }
		private bool _UploadSaleConecta;
		public bool UploadFiscalConecta { get { return _UploadFiscalConecta; } set { SetProperty(ref _UploadFiscalConecta, value); } }
		private bool _UploadFiscalConecta;
		public bool UploadStockConecta { get { return _UploadStockConecta; } set { SetProperty(ref _UploadStockConecta, value); } }
		private bool _UploadStockConecta;
		public string UploadFrequencyConecta { get { return _UploadFrequencyConecta; } set { SetProperty(ref _UploadFrequencyConecta, value); } }
		private string _UploadFrequencyConecta;
		public string UploadFrequencyTypeConecta { get { return _UploadFrequencyTypeConecta; } set { SetProperty(ref _UploadFrequencyTypeConecta, value); } }
		private string _UploadFrequencyTypeConecta;
		public string UploadStartTimeConecta { get { return _UploadStartTimeConecta; } set { SetProperty(ref _UploadStartTimeConecta, value); } }
		private string _UploadStartTimeConecta;
		//download
		public bool DownloadCustomerConecta { get { return _DownloadCustomerConecta; } set { SetProperty(ref _DownloadCustomerConecta, value); } }
		private bool _DownloadCustomerConecta;
		public bool DownloadSaleConecta { get { return _DownloadSaleConecta; } set { SetProperty(ref _DownloadSaleConecta, value); } }
		private bool _DownloadSaleConecta;
		public bool DownloadFiscalConecta { get { return _DownloadFiscalConecta; } set { SetProperty(ref _DownloadFiscalConecta, value); } }
		private bool _DownloadFiscalConecta;
		public bool DownloadStockConecta { get { return _DownloadStockConecta; } set { SetProperty(ref _DownloadStockConecta, value); } }
		private bool _DownloadStockConecta;
		public string DownloadFrequencyConecta { get { return _DownloadFrequencyConecta; } set { SetProperty(ref _DownloadFrequencyConecta, value); } }
		private string _DownloadFrequencyConecta;
		public string DownloadFrequencyTypeConecta { get { return _DownloadFrequencyTypeConecta; } set { SetProperty(ref _DownloadFrequencyTypeConecta, value); } }
		private string _DownloadFrequencyTypeConecta;
		public string DownloadStartTimeConecta { get { return _DownloadStartTimeConecta; } set { SetProperty(ref _DownloadStartTimeConecta, value); } }
		private string _DownloadStartTimeConecta;
		/// <summary>
		/// Nullable, so null stands for a company type that has not been chosen.
		/// </summary>
		public CompanyTypeEnum? CompanyType { get { return _CompanyType; } set { SetProperty(ref _CompanyType, value); } }
		private CompanyTypeEnum? _CompanyType;

		public bool DownloadCustomer { get { return _DownloadCustomer; } set { SetProperty(ref _DownloadCustomer, value); } }
		private bool _DownloadCustomer;

		public bool IsProcedureCustomCustomer { get { return _IsProcedureCustomCustomer; } set { SetProperty(ref _IsProcedureCustomCustomer, value); } }
		private bool _IsProcedureCustomCustomer;
		
		/// <summary>
		/// Each schedule is a trio of frequency, type and start time. Only the frequency and type
		/// pair is validated. Start times get no default and no check.
		/// </summary>
		public string CustomerFrequency { get { return _CustomerFrequency; } set { SetProperty(ref _CustomerFrequency, value); } }
		private string _CustomerFrequency;

		public string CustomerFrequencyType { get { return _CustomerFrequencyType; } set { SetProperty(ref _CustomerFrequencyType, value); } }
		private string _CustomerFrequencyType;

		public string CustomerStartTime { get { return _CustomerStartTime; } set { SetProperty(ref _CustomerStartTime, value); } }
		private string _CustomerStartTime;

		public bool UploadProduct { get { return _UploadProduct; } set { SetProperty(ref _UploadProduct, value); } }
		private bool _UploadProduct;

		public bool UploadStore { get { return _UploadStore; } set { SetProperty(ref _UploadStore, value); } }
		private bool _UploadStore;

		public bool UploadSalesman { get { return _UploadSalesman; } set { SetProperty(ref _UploadSalesman, value); } }
		private bool _UploadSalesman;
		
		public string ProductFrequency { get { return _ProductFrequency; } set { SetProperty(ref _ProductFrequency, value); } }
		private string _ProductFrequency;
		
		public string ProductFrequencyType { get { return _ProductFrequencyType; } set { SetProperty(ref _ProductFrequencyType, value); } }
		private string _ProductFrequencyType;

		public string ProductStartTime { get { return _ProductStartTime; } set { SetProperty(ref _ProductStartTime, value); } }
		private string _ProductStartTime;
		
		public string Category1 { get { return _Category1; } set { SetProperty(ref _Category1, value); } }
		private string _Category1;

		public string Category2 { get { return _Category2; } set { SetProperty(ref _Category2, value); } }
		private string _Category2;

		public string Category3 { get { return _Category3; } set { SetProperty(ref _Category3, value); } }
		private string _Category3;

		public string Category4 { get { return _Category4; } set { SetProperty(ref _Category4, value); } }
		private string _Category4;

		public string Category5 { get { return _Category5; } set { SetProperty(ref _Category5, value); } }
		private string _Category5;

		public bool UploadSale { get { return _UploadSale; } set { SetProperty(ref _UploadSale, value); } }
		private bool _UploadSale;

		/// <summary>
		/// Stored as a byte, so only values from 0 to 255 fit.
		/// </summary>
		public byte SaleMonths { get { return _SaleMonths; } set { SetProperty(ref _SaleMonths, value); } }
		private byte _SaleMonths;

		public bool UpdateSalePoints { get { return _UpdateSalePoints; } set { SetProperty(ref _UpdateSalePoints, value); } }
		private bool _UpdateSalePoints;

		public string SaleFrequency { get { return _SaleFrequency; } set { SetProperty(ref _SaleFrequency, value); } }
		private string _SaleFrequency;

		public string SaleFrequencyType { get { return _SaleFrequencyType; } set { SetProperty(ref _SaleFrequencyType, value); } }
		private string _SaleFrequencyType;

		public string SaleStartTime { get { return _SaleStartTime; } set { SetProperty(ref _SaleStartTime, value); } }
		private string _SaleStartTime;

		public bool EcommerceUploadInventory { get { return _EcommerceUploadInventory; } set { SetProperty(ref _EcommerceUploadInventory, value); } }
		private bool _EcommerceUploadInventory;

		public bool EcommerceUploadShipping { get { return _EcommerceUploadShipping; } set { SetProperty(ref _EcommerceUploadShipping, value); } }
		private bool _EcommerceUploadShipping;

		public bool UploadSalePrice { get { return _UploadSalePrice; } set { SetProperty(ref _UploadSalePrice, value); } }
		private bool _UploadSalePrice;

		public bool UploadOriginalPrice { get { return _UploadOriginalPrice; } set { SetProperty(ref _UploadOriginalPrice, value); } }
		private bool _UploadOriginalPrice;

		public bool UploadCostPrice { get { return _UploadCostPrice; } set { SetProperty(ref _UploadCostPrice, value); } }
		private bool _UploadCostPrice;

		public SelectItem SalePriceTable { get { return _SalePriceTable; } set { SetProperty(ref _SalePriceTable, value); } }
		private SelectItem _SalePriceTable;

		public SelectItem OriginalPriceTable { get { return _OriginalPriceTable; } set { SetProperty(ref _OriginalPriceTable, value); } }
		private SelectItem _OriginalPriceTable;

		public SelectItem CostPriceTable { get { return _CostPriceTable; } set { SetProperty(ref _CostPriceTable, value); } }
		private SelectItem _CostPriceTable;

		/// <summary>
		/// Reading never yields null. A missing or nulled selection is replaced by a new empty
		/// SelectItem on first read, and that instance is kept.
		/// </summary>
		public SelectItem EcommercePriceTable {
			get {
				return _EcommercePriceTable ?? (_EcommercePriceTable = new SelectItem());
			}
			set {
				SetProperty(ref _EcommercePriceTable, value);
			}
		}
		private SelectItem _EcommercePriceTable;


		public string InventoryFrequency { get { return _InventoryFrequency; } set { SetProperty(ref _InventoryFrequency, value); } }
		private string _InventoryFrequency;

		public string InventoryFrequencyType { get { return _InventoryFrequencyType; } set { SetProperty(ref _InventoryFrequencyType, value); } }
		private string _InventoryFrequencyType;

		public string InventoryStartTime { get { return _InventoryStartTime; } set { SetProperty(ref _InventoryStartTime, value); } }
		private string _InventoryStartTime;

		public bool DownloadProgramBalance { get { return _DownloadProgramBalance; } set { SetProperty(ref _DownloadProgramBalance, value); } }
		private bool _DownloadProgramBalance;

		public bool DownloadProgramStatement { get { return _DownloadProgramStatement; } set { SetProperty(ref _DownloadProgramStatement, value); } }
		private bool _DownloadProgramStatement;

		public bool DownloadCampaignStatement { get { return _DownloadCampaignStatement; } set { SetProperty(ref _DownloadCampaignStatement, value); } }
		private bool _DownloadCampaignStatement;

		public bool DownloadCampaignEligibility { get { return _DownloadCampaignEligibility; } set { SetProperty(ref _DownloadCampaignEligibility, value); } }
		private bool _DownloadCampaignEligibility;

		public string StatisticsFrequency { get { return _StatisticsFrequency; } set { SetProperty(ref _StatisticsFrequency, value); } }
		private string _StatisticsFrequency;
		public string StatisticsFrequencyType { get { return _StatisticsFrequencyType; } set { SetProperty(ref _StatisticsFrequencyType, value); } }
		private string _StatisticsFrequencyType;
		public string StatisticsStartTime { get { return _StatisticsStartTime; } set { SetProperty(ref _StatisticsStartTime, value); } }
		private string _StatisticsStartTime;

		public bool EcommerceRequestSync { get { return _EcommerceRequestSync; } set { SetProperty(ref _EcommerceRequestSync, value); } }
		private bool _EcommerceRequestSync;

		public bool EcommerceDownload { get { return _EcommerceDownload; }	set { SetProperty(ref _EcommerceDownload, value); } }
		private bool _EcommerceDownload;

		public string EcommerceFrequency { get { return _EcommerceFrequency; } set { SetProperty(ref _EcommerceFrequency, value); } }
		private string _EcommerceFrequency;
		public string EcommerceFrequencyType { get { return _EcommerceFrequencyType; } set { SetProperty(ref _EcommerceFrequencyType, value); } }
		private string _EcommerceFrequencyType;
		public string EcommerceStartTime { get { return _EcommerceStartTime; } set { SetProperty(ref _EcommerceStartTime, value); } }
		private string _EcommerceStartTime;

		public string EcommerceUploadFrequency { get { return _EcommerceUploadFrequency; } set { SetProperty(ref _EcommerceUploadFrequency, value); } }
		private string _EcommerceUploadFrequency;
		public string EcommerceUploadFrequencyType { get { return _EcommerceUploadFrequencyType; } set { SetProperty(ref _EcommerceUploadFrequencyType, value); } }
		private string _EcommerceUploadFrequencyType;
		public string EcommerceUploadStartTime { get { return _EcommerceUploadStartTime; } set { SetProperty(ref _EcommerceUploadStartTime, value); } }
		private string _EcommerceUploadStartTime;

		public SelectItem EligibleCampaign { get { return _EligibleCampaign; } set { SetProperty(ref _EligibleCampaign, value); } }
		private SelectItem _EligibleCampaign = new SelectItem();

		public bool SendImage { get { return _SendImage; } set { SetProperty(ref _SendImage, value); } }
		private bool _SendImage;

		public bool SubDirectories { get { return _SubDirectories; } set { SetProperty(ref _SubDirectories, value); } }
		private bool _SubDirectories;

		/// <summary>
		/// Null and empty both come back as "", so readers of this and the two paths below never
		/// get null. The stored field itself may still be null.
		/// </summary>
		public string SendErrorImagePath {
			get {
				if (!string.IsNullOrEmpty(_SendErrorImagePath)) {
					return _SendErrorImagePath;
				}
				return "";
			}
			set {
				SetProperty(ref _SendErrorImagePath, value);
			}
		}
		private string _SendErrorImagePath;

		public string SendImagePath {
			get {
				if (!string.IsNullOrEmpty(_SendImagePath)) {
					return _SendImagePath;
				}
				return "";
			}
			set {
				SetProperty(ref _SendImagePath, value);
			}
		}
		private string _SendImagePath;

		public string MoveImagePath {
			get {
				if (!string.IsNullOrEmpty(_MoveImagePath)) {
					return _MoveImagePath;
				}
				return "";
			}
			set {
				SetProperty(ref _MoveImagePath, value);
			}
		}
		private string _MoveImagePath;

		public string LocalServer {
			get {
				return _LocalServer;
			}
			set {
				// Every whitespace character is removed, inner ones included. For example, " my
				// server\t" is stored as "myserver". Null passes through unchanged.
				value = value == null ? null : string.Concat(value.Where((char c) => !char.IsWhiteSpace(c)));
				SetProperty(ref _LocalServer, value);
			}
		}
		private string _LocalServer;

		public string LocalUsername {
			get {
				return _LocalUsername;
			}
			set {
				value = value == null ? null : string.Concat(value.Where((char c) => !char.IsWhiteSpace(c)));
				SetProperty(ref _LocalUsername, value);
			}
		}
		private string _LocalUsername;

		public bool LocalWindowsAuthentication {
			get {
				return _LocalWindowsAuthentication;
			}
			set {
				SetProperty(ref _LocalWindowsAuthentication, value);
			}
		}
		private bool _LocalWindowsAuthentication;

		public string LocalPassword {
			get {
				return _LocalPassword;
			}
			set {
				SetProperty(ref _LocalPassword, value);
			}
		}
		private string _LocalPassword;

		public string LocalDatabase {
			get {
				return _LocalDatabase;
			}
			set {
				// Only leading and trailing whitespace is trimmed here, so "  Db 1 " becomes "Db
				// 1", unlike the full stripping applied to server and username.
				value = value?.Trim();
				SetProperty(ref _LocalDatabase, value);
			}
		}
		private string _LocalDatabase;

		/// <summary>
		/// Computed on each read from EnvironmentConfig with the current Staging flag, so toggling
		/// Staging changes the next value returned. The backing field only holds the last result.
		/// </summary>
		public string RemoteUrl {
			get {
				_RemoteUrl = EnvironmentConfig.GetShoppingUrl(Staging);
				return _RemoteUrl;
			}
		}
		private string _RemoteUrl;

		public bool Staging {
			get {
				return _Staging;
			}
			set {
				SetProperty(ref _Staging, value);
			}
		}
		private bool _Staging;
		#endregion
		#region Validations
		/// <summary>
		/// Clearing first keeps messages from an earlier run from accumulating. Errors are appended
		/// in call order, so the joined message lists customer, product, sale and inventory first.
		/// The result is true exactly when no check added a message.
		/// </summary>
		public bool Validate() {
			ValidationError.Clear();
			ValidateCustomerFrequency();
			ValidateProductFrequency();
			ValidateSaleFrequency();
			ValidateInventoryFrequency();
			// Statistics and e-commerce frequencies are checked only while their tab flags are on,
			// because switching a tab off blanks its fields and they would otherwise always fail.
			if (IsStatisticsTabEnabled) {
				ValidateStatisticsFrequency();
			}
			if (IsEcommerceTabEnabled) {
				ValidateEcommerceFrequency();
				ValidateEcommerceUploadFrequency();
			}
			if (!ValidationError.Any()) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Each wrapper below pairs one frequency with its type and appends a single fixed message
		/// when ValidateFrequency rejects the pair.
		/// </summary>
		private void ValidateEcommerceUploadFrequency() {
			if (!ValidateFrequency(EcommerceUploadFrequency, EcommerceUploadFrequencyType)) {
				ValidationError.Add("É necessário informar a frequência do envio de produtos do Ecommerce maior que 1 hora");
			}
		}

		private void ValidateEcommerceFrequency() {
			if (!ValidateFrequency(EcommerceFrequency, EcommerceFrequencyType)) {
				ValidationError.Add("É necessário informar a frequência do download de pedidos Ecommerce que 1 hora");
			}
		}

		private void ValidateStatisticsFrequency() {
			if (!ValidateFrequency(StatisticsFrequency, StatisticsFrequencyType)) {
				ValidationError.Add("É necessário informar a frequência do Download de estatísticas maior que 1 hora");
			}
		}


		private void ValidateInventoryFrequency() {
			if (!ValidateFrequency(InventoryFrequency, InventoryFrequencyType)) {
				ValidationError.Add("É necessário informar a frequência da integração de Envio de preços maior que 1 hora");
			}
		}

		private void ValidateSaleFrequency() {
			if (!ValidateFrequency(SaleFrequency, SaleFrequencyType)) {
				ValidationError.Add("É necessário informar a frequência da integração de vendas maior que 1 hora");
			}
		}

		private void ValidateProductFrequency() {
			if (!ValidateFrequency(ProductFrequency, ProductFrequencyType)) {
				ValidationError.Add("É necessário informar a frequência da integração de produtos maior que 1 hora");
			}
		}

		private void ValidateCustomerFrequency() {
			if (!ValidateFrequency(CustomerFrequency, CustomerFrequencyType)) {
				ValidationError.Add("É necessário informar a frequência da integração de clientes maior que 1 hora");
			}
		}

		/// <summary>
		/// Blank or whitespace input fails at once. Otherwise the text must parse as an int greater
		/// than zero. With the "Horas" type, it must also be at least 2. For example, "1"/"Horas"
		/// fails, "2"/"Horas" passes, "1" with any other type passes, and "0" or "-3" always fail.
		/// </summary>
		private bool ValidateFrequency(string frequencyValue, string frequencyType) {
			if (string.IsNullOrWhiteSpace(frequencyValue)) {
				return false;
			}
			int num = 0;
			int minimumIntervalMonitor = 2;
			bool verify = false;
			// A failed parse leaves verify false, so "abc" or "1.5" fail. int.TryParse accepts
			// surrounding whitespace, so " 3 " counts as 3.
			if (int.TryParse(frequencyValue, out num)) {
				if (num <= 0 || (frequencyType == "Horas" && num < minimumIntervalMonitor)) {
					verify = false;
				} else {
					verify = true;
				}
			}
			return verify;
		}
		#endregion
		#region CustomQuery
		/// <summary>
		/// Plain auto-properties with no change notification. ProductCustomQuery carries a pair of
		/// strings rather than a single query.
		/// </summary>
		public Tuple<string, string> ProductCustomQuery { get; set; }
		public string CustomerCustomQuery { get; set; }
		public string SaleCustomQuery { get; set; }
		public string SaleItemCustomQuery { get; set; }
		public string SaleItemSalesmanCustomQuery { get; set; }
		public string SalePaymentCustomQuery { get; set; }
		public string StoreTerminalCustomQuery { get; set; }
		public string StoreCustomQuery { get; set; }
		#endregion
		/// <summary>
		/// Created in the constructor and emptied by each Validate call. Being private, it is
		/// skipped by Newtonsoft's default serialization.
		/// </summary>
		private IList<string> ValidationError { get; set; }

		/// <summary>
		/// Each message is followed by Environment.NewLine, so a non-empty result ends with a line
		/// break. With no messages, the result is "".
		/// </summary>
		public string GetValidationErrorMessage() {
			string result = "";
			foreach (string item in ValidationError) {
				result += item + Environment.NewLine;
			}
			return result;
		}
	}
}
