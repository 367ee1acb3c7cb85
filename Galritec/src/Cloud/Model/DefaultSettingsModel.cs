/*
 * Holds the settings edited for the local sync setup: local and service connection fields, the
 * list of configured users, and the one user being edited in ManagerUserModel. The constructor
 * fills the lookup lists: the frequency types, 48 half-hour start times and the sale-month options
 * sized from configuration. SetDefaultValues then uses those lists to reset or normalize the
 * current ManagerUserModel. The lookup lists, the option list and ManagerUserModel are marked
 * JsonIgnore and are not serialized. Only ClientId, the local and service fields, RunAsService,
 * ListUserSettings and DifferentServer are serialized, along with whatever the base result
 * carries.
 */
using System;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using Newtonsoft.Json;

namespace Galritec.Cloud.Model
{
    using Galritec.Cloud.Model;
    using Galritec.Model;

    public class DefaultSettingsModel : GalritecApiResult
    {
        public bool _ParametersChanged = default(bool);
        private string _ClientId = default(string);
        private ObservableCollection<byte> _SaleMonthsOptions = default(ObservableCollection<byte>);
        private ObservableCollection<string> _Categories = default(ObservableCollection<string>);
        private ObservableCollection<string> _FrequencyTypes = default(ObservableCollection<string>);
        private ObservableCollection<string> _StartTimes = default(ObservableCollection<string>);
        private ObservableCollection<SelectItem> _LstOptMultiCompany = default(ObservableCollection<SelectItem>);
        private ManagerUserModel _ManagerUserModel = default(ManagerUserModel);
        private string _LocalServer = default(string);
        private string _LocalUsername = default(string);
        private bool _LocalWindowsAuthentication = default(bool);
        private string _LocalPassword = default(string);
        private string _LocalDatabase = default(string);
        private string _ServiceUsername = default(string);
        private string _ServicePassword = default(string);
        private bool _RunAsService = default(bool);
        private ObservableCollection<ManagerUserModel> _ListUsersSettings = default(ObservableCollection<ManagerUserModel>);

        /// <summary>
        /// Builds every lookup list before anything reads it, because SetDefaultValues picks its
        /// frequency type and start times from these lists and gets null if an entry is missing.
        /// </summary>
        public DefaultSettingsModel()
        {
            ListUserSettings = new ObservableCollection<ManagerUserModel>();
            FrequencyTypes = new ObservableCollection<string>() { "Horas", "Dias" };
            StartTimes = new ObservableCollection<string>();
            for (int i = 0; i < 24; i++)
            {
                // Two entries per hour give 48 values from "00:00" to "23:30". The times that
                // SetDefaultValues picks ("22:00", "23:00", "23:30") exist only because of this
                // loop.
                StartTimes.Add(string.Format("{0:00}:00", i));
                StartTimes.Add(string.Format("{0:00}:30", i));
            }
            SaleMonthsOptions = new ObservableCollection<byte>();
            // Reads the "SLwindow" app setting. A missing, non-numeric, zero or negative value
            // falls back to 12. For example, "6" gives the options 1 to 6.
            int qtdSaleMonthsOptions = int.TryParse(ConfigurationManager.AppSettings["SLwindow"], out qtdSaleMonthsOptions) && qtdSaleMonthsOptions > 0 ? qtdSaleMonthsOptions : 12;
            for (byte i = 1; i <= qtdSaleMonthsOptions; i++)
            {
                SaleMonthsOptions.Add(i);
            }
            this.ManagerUserModel = new ManagerUserModel();
        }

        /// <summary>
        /// Normalizes ManagerUserModel for the list of users. For a new user, the upload flags are
        /// cleared, the frequencies are reset to "6" or "12" and the price tables are set to null.
        /// An existing user keeps those values. Both cases overwrite the frequency types, the start
        /// times and SaleMonths, and both replace any category not found in Categories.
        /// </summary>
        public void SetDefaultValues(bool isNewUser)
        {
            // A new user's id is one above the highest id in the list, so it stays unique after a
            // user is removed.
            this.ManagerUserModel.IdUser = isNewUser ? ListUserSettings.Select(it => it.IdUser).DefaultIfEmpty().Max() + 1 : this.ManagerUserModel.IdUser;
            //CUSTOMER
            this.ManagerUserModel.UploadCustomer = (!isNewUser && this.ManagerUserModel.UploadCustomer);
            this.ManagerUserModel.DownloadCustomer = (!isNewUser && this.ManagerUserModel.DownloadCustomer);
            this.ManagerUserModel.CustomerFrequency = isNewUser ? "6" : this.ManagerUserModel.CustomerFrequency;
            // Every call resets this to "Horas", even for existing users. The result is null if
            // FrequencyTypes was replaced by a list without that entry.
            this.ManagerUserModel.CustomerFrequencyType = FrequencyTypes.FirstOrDefault(it => it.Equals("Horas"));
            // The fixed start times differ per kind: customer 22:00, product 23:00, sale 23:30.
            this.ManagerUserModel.CustomerStartTime = StartTimes.FirstOrDefault(it => it.Equals("22:00"));
            //PRODUCT
            this.ManagerUserModel.UploadProduct = (!isNewUser && this.ManagerUserModel.UploadProduct);
            this.ManagerUserModel.UploadStore = (!isNewUser && this.ManagerUserModel.UploadStore);
            this.ManagerUserModel.UploadSalesman = (!isNewUser && this.ManagerUserModel.UploadSalesman);
            this.ManagerUserModel.IsCompanyByProduct = (!isNewUser && this.ManagerUserModel.IsCompanyByProduct);
            // A category is kept only if Categories contains that exact string; otherwise it
            // becomes "(Nenhum)". For example, Category1 "Shoes" with Categories ["Bags"] becomes
            // "(Nenhum)", and so does any value while Categories is null.
            this.ManagerUserModel.Category1 = (Categories == null || Categories.FirstOrDefault(it=>it == this.ManagerUserModel.Category1) == null)
                                                ? "(Nenhum)"
                                                : Categories.FirstOrDefault(it => it == this.ManagerUserModel.Category1);
            this.ManagerUserModel.Category2 = (Categories == null || Categories.FirstOrDefault(it => it == this.ManagerUserModel.Category2) == null)
                                                ? "(Nenhum)"
                                                : Categories.FirstOrDefault(it => it == this.ManagerUserModel.Category2);

            this.ManagerUserModel.Category3 = (Categories == null || Categories.FirstOrDefault(it => it == this.ManagerUserModel.Category3) == null)
                                                ? "(Nenhum)"
                                                : Categories.FirstOrDefault(it => it == this.ManagerUserModel.Category3);

            this.ManagerUserModel.Category4 = (Categories == null || Categories.FirstOrDefault(it => it == this.ManagerUserModel.Category4) == null)
                                                ? "(Nenhum)"
                                                : Categories.FirstOrDefault(it => it == this.ManagerUserModel.Category4);

            this.ManagerUserModel.Category5 = (Categories == null || Categories.FirstOrDefault(it => it == this.ManagerUserModel.Category5) == null)
                                                ? "(Nenhum)"
                                                : Categories.FirstOrDefault(it => it == this.ManagerUserModel.Category5);

            this.ManagerUserModel.ProductFrequency = isNewUser ? "6" : this.ManagerUserModel.ProductFrequency;
            this.ManagerUserModel.ProductFrequencyType = FrequencyTypes.FirstOrDefault(it => it.Equals("Horas"));
            this.ManagerUserModel.ProductStartTime = StartTimes.FirstOrDefault(it => it.Equals("23:00"));
            //SALE
            this.ManagerUserModel.UploadSale = (!isNewUser && this.ManagerUserModel.UploadSale);
            this.ManagerUserModel.UpdateSalePoints = (!isNewUser && this.ManagerUserModel.UpdateSalePoints);
            this.ManagerUserModel.SaleFrequency = isNewUser ? "12" : this.ManagerUserModel.SaleFrequency;
            this.ManagerUserModel.SaleFrequencyType = FrequencyTypes.FirstOrDefault(it => it.Equals("Horas"));
            this.ManagerUserModel.SaleStartTime = StartTimes.FirstOrDefault(it => it.Equals("23:30"));
            // This is always 12 for both new and existing users, whatever the SLwindow setting
            // allows in SaleMonthsOptions.
            this.ManagerUserModel.SaleMonths = 12;
            this.ManagerUserModel.InventoryFrequency = isNewUser ? "6" : this.ManagerUserModel.InventoryFrequency;
            // A new user is always marked as changed. An existing user keeps its flag.
            this.ManagerUserModel.ParametersChanged = isNewUser ? true : this.ManagerUserModel.ParametersChanged;

            //PRICE
            this.ManagerUserModel.UploadSalePrice = (!isNewUser && this.ManagerUserModel.UploadSalePrice);
            // The price tables are cleared only for new users, matching their cleared upload
            // flags.
            this.ManagerUserModel.SalePriceTable = isNewUser ? null : this.ManagerUserModel.SalePriceTable;
            this.ManagerUserModel.UploadOriginalPrice = (!isNewUser && this.ManagerUserModel.UploadOriginalPrice);
            this.ManagerUserModel.OriginalPriceTable = isNewUser ? null : this.ManagerUserModel.OriginalPriceTable;
            this.ManagerUserModel.UploadCostPrice = (!isNewUser && this.ManagerUserModel.UploadCostPrice);
            this.ManagerUserModel.CostPriceTable = isNewUser ? null : this.ManagerUserModel.CostPriceTable;

        }

        /// <summary>
        /// Goes through the ManagerUserModel setter, so passing the instance already held changes
        /// nothing.
        /// </summary>
        public void SetManagerUserModel(ManagerUserModel main)
        {
            this.ManagerUserModel = main;
        }

        public string ClientId
        {
            get { return _ClientId; }
            set { _ClientId = value; }
        }
        /// <summary>
        /// The lookup lists are rebuilt by the constructor, so they are left out of JSON.
        /// </summary>
        [JsonIgnore]
        public ObservableCollection<byte> SaleMonthsOptions
        {
            get { return _SaleMonthsOptions; }
            set { SetProperty(ref _SaleMonthsOptions, value); }
        }
        [JsonIgnore]
        public ObservableCollection<string> Categories
        {
            get { return _Categories; }
            set { SetProperty(ref _Categories, value); }
        }
        [JsonIgnore]
        public ObservableCollection<string> FrequencyTypes
        {
            get { return _FrequencyTypes; }
            set { SetProperty(ref _FrequencyTypes, value); }
        }
        [JsonIgnore]
        public ObservableCollection<string> StartTimes
        {
            get { return _StartTimes; }
            set { SetProperty(ref _StartTimes, value); }
        }

        [JsonIgnore]
        public ObservableCollection<SelectItem> LstOptMultiCompany
        {
            get
            {
                // The list is built only on the first read, and each IsSelected is taken from
                // ManagerUserModel's selected value at that moment. Later changes to
                // ManagerUserModel do not update the cached list. The values are "0", "1" and "2".
                if (_LstOptMultiCompany == null)
                {
                    LstOptMultiCompany = new ObservableCollection<SelectItem>();
                    LstOptMultiCompany.Add(new SelectItem() { Display = "(Nenhum)", Value = "0", IsSelected = (this.ManagerUserModel != null && this.ManagerUserModel.LstTypeMultiCompanySelectValue != null && this.ManagerUserModel.LstTypeMultiCompanySelectValue.Value == "0") });
                    LstOptMultiCompany.Add(new SelectItem() { Display = "Multi empresa", Value = "1", IsSelected = (this.ManagerUserModel != null && this.ManagerUserModel.LstTypeMultiCompanySelectValue != null && this.ManagerUserModel.LstTypeMultiCompanySelectValue.Value == "1") });
                    LstOptMultiCompany.Add(new SelectItem() { Display = "Rede", Value = "2", IsSelected = (this.ManagerUserModel != null && this.ManagerUserModel.LstTypeMultiCompanySelectValue != null && this.ManagerUserModel.LstTypeMultiCompanySelectValue.Value == "2") });
                }
                return _LstOptMultiCompany;
            }
            set { SetProperty(ref _LstOptMultiCompany, value); }
        }
        [JsonIgnore]
        public ManagerUserModel ManagerUserModel
        {
            get { return _ManagerUserModel; }
            set
            {
                // Assigning the value already held returns before SetProperty is called.
                if (_ManagerUserModel == value)
                    return;
                SetProperty(ref _ManagerUserModel, value);
            }
        }
        public string LocalServer
        {
            get { return _LocalServer; }
            set
            {
                // All whitespace is removed, not just trimmed, so "my server" becomes "myserver".
                // A null value is kept as null.
                value = value == null ? null : new string(value.Where(c => !Char.IsWhiteSpace(c)).ToArray());
                SetProperty(ref _LocalServer, value);
            }
        }
        public string LocalUsername
        {
            get { return _LocalUsername; }
            set
            {
                // Like LocalServer, every whitespace character is stripped and null stays null.
                value = value == null ? null : new string(value.Where(c => !Char.IsWhiteSpace(c)).ToArray());
                SetProperty(ref _LocalUsername, value);
            }
        }
        public bool LocalWindowsAuthentication
        {
            get { return _LocalWindowsAuthentication; }
            set { SetProperty(ref _LocalWindowsAuthentication, value); }
        }
        public string LocalPassword
        {
            get { return _LocalPassword; }
            // Passwords are stored unchanged, so spaces in them are kept.
            set { SetProperty(ref _LocalPassword, value); }
        }

        public string LocalDatabase
        {
            get { return _LocalDatabase; }
            set
            {
                // Whitespace is stripped as in LocalServer, so "my db" becomes "mydb".
                value = value == null ? null : new string(value.Where(c => !Char.IsWhiteSpace(c)).ToArray());
                SetProperty(ref _LocalDatabase, value);
            }
        }
        public string ServiceUsername
        {
            get { return _ServiceUsername; }
            set
            {
                // Unlike the other setters, this one has no null check before stripping
                // whitespace.
                value = new string(value.Where(c => !Char.IsWhiteSpace(c)).ToArray());
                SetProperty(ref _ServiceUsername, value);
            }
        }
        public string ServicePassword
        {
            get { return _ServicePassword; }
            set { SetProperty(ref _ServicePassword, value); }
        }
        public bool RunAsService
        {
            get { return _RunAsService; }
            set { SetProperty(ref _RunAsService, value); }
        }
        /// <summary>
        /// SetDefaultValues uses this list to derive new user ids, and DifferentServer reads it.
        /// </summary>
        public ObservableCollection<ManagerUserModel> ListUserSettings
        {
            get { return _ListUsersSettings; }
            set { SetProperty(ref _ListUsersSettings, value); }
        }
        public bool DifferentServer
        {
            // True when the users name more than one distinct LocalServer. The comparison is exact
            // and case-sensitive, and null counts as its own value. For example, "a", "a", "b"
            // gives 2 distinct values, so the result is true.
            get { return ListUserSettings.Select(it => it.LocalServer).Distinct().Count()>1; }
        }
        
        /// <summary>
        /// An overridable hook that does nothing here.
        /// </summary>
        public virtual void LoadUser()
        { }
    }
}
