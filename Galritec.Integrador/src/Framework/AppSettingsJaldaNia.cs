/*
 * Exposes the integrator's settings as static read-only properties: a fixed database kind, a
 * client identifier kept through Settings, filter and upload rule strings read from the
 * application's appSettings, and shopping addresses obtained from EnvironmentConfig. Each string
 * getter looks up its key in ConfigurationManager.AppSettings on every call. When the key is
 * present, it copies the value into a private static field and returns that field, so the fields
 * act as a per-process cache shared by all callers. A missing key leaves the field as it was,
 * which is null until a value has been read once, while an exception during the read yields an
 * empty string instead. No call order is needed, and only UniqueClientId writes anything, through
 * Settings.Set.
 */
using System;
using System.Configuration;

namespace Galritec.Integrador.Framework
{
    public static class AppSettingsJaldaNia
    {
        /// <summary>
        /// Cache for ProductFilterBySubCategory: null until its key has been found once, then the
        /// last value read. Each field below backs the property of the same name and follows the
        /// same pattern.
        /// </summary>
        private static string _ProductFilterBySubCategory;
        /// <summary>
        /// Backs ProductFilterByType, whose getter reads the key UploadProductFilterByType and not
        /// a key spelled like this field.
        /// </summary>
        private static string _ProductFilterByType;
        private static string _UploadProductFilterBySubGroup;
        private static string _UploadProductFilterByAttire;
        private static string _UploadProductFilterByCollection;
        private static string _UploadProductFilterByLine;
        private static string _UploadProductFilterByGroup;
        private static string _UploadProductFilterByCategory;
        /// <summary>
        /// From here down, every cache field's config key is the field name without the leading
        /// underscore.
        /// </summary>
        private static string _FilterTablePrice;
        private static string _FilterStore;
        private static string _FilterNetworkStore;
        private static string _FilterOrderType;
        private static string _FilterOperationSale;
        private static string _FilterDescriptionStoreBranch;
        private static string _FilterDescriptionSalesman;
        private static string _FilterBranchDescription;
        private static string _UploadProduct;
        private static string _UploadProductBarcode;
        private static string _EcommerceSyncResultType8;
        private static string _EcommerceSyncSalesDataLoad;


        /// <summary>
        /// Has a single member, so TypeDatabase can only ever report SQLServer.
        /// </summary>
        public enum TypeConnection
        {
            SQLServer
        }

        /// <summary>
        /// Retornar TypeDatabase
        /// </summary>
        public static TypeConnection TypeDatabase
        {
            // Fixed whatever the configuration says; DbConnGeneric likewise builds a SqlConnection
            // for every connection string.
            get { return TypeConnection.SQLServer; }
        }

        /// <summary>
        /// Verificar se o ID no registro do windows para geracao de chave existe
        /// </summary>
        public static string UniqueClientId
        {
            get
            {
                // Asks Settings for the Identificador entry on every read; this class keeps no
                // copy of it.
                string regID = Settings.Get("Identificador");
                // Null, empty and whitespace-only values all count as absent, so a blank stored
                // entry gets replaced too.
                if (String.IsNullOrWhiteSpace(regID)) {
                    // A fresh random GUID in its default 36-character hyphenated text form.
                    regID = Guid.NewGuid().ToString();
                    // Written back under the same key before returning, so that a later Get finds
                    // this identifier instead of leading to a new one being generated.
                    Settings.Set("Identificador", regID);
                }
                return regID;
            }
        }

        /// <summary>
        /// join com tabeela para filtro
        /// </summary>
        public static string ProductFilterBySubCategory
        {

            // Example of the shared pattern: with the key set to text T, the first read stores T
            // in the field and returns it. With the key absent from the start, the getter returns
            // null. If T was read once and the key then comes back null, T is returned again.
            get
            {
                try
                {
                    // The AppSettings indexer yields null for an absent key, and this check is
                    // what keeps the cached field unchanged in that case.
                    if (ConfigurationManager.AppSettings["ProductFilterBySubCategory"] != null)
                        _ProductFilterBySubCategory = Convert.ToString(ConfigurationManager.AppSettings["ProductFilterBySubCategory"].ToString());
                }
                catch
                {
                    // Any exception from the configuration system, such as a malformed config
                    // file, ends here as an empty string, and the cached field is left untouched.
                    return String.Empty;
                }
                // Callers see three different outcomes: the configured text, null for a key never
                // found, and String.Empty only after a failure.
                return _ProductFilterBySubCategory;
            }
        }

        /// <summary>
        /// filtro OutBound
        /// </summary>
        public static string ProductFilterByType
        {

            get
            {
                try
                {
                    // Looks up UploadProductFilterByType, so that is the entry that must exist in
                    // the config for this property to return a value.
                    if (ConfigurationManager.AppSettings["UploadProductFilterByType"] != null)
                        _ProductFilterByType = Convert.ToString(ConfigurationManager.AppSettings["UploadProductFilterByType"].ToString());
                }
                catch
                {
                    return String.Empty;
                }
                return _ProductFilterByType;
            }
        }

        /// <summary>
        /// join com tabeela para filtro
        /// </summary>
        public static string UploadProductFilterBySubGroup
        {

            get
            {
                try
                {
                    // Reads the key UploadProductFilterBySubGroup. Callers needing a non-null
                    // string must handle null themselves, because only the failure path
                    // substitutes an empty string.
                    if (ConfigurationManager.AppSettings["UploadProductFilterBySubGroup"] != null)
                        _UploadProductFilterBySubGroup = Convert.ToString(ConfigurationManager.AppSettings["UploadProductFilterBySubGroup"].ToString());
                }
                catch
                {
                    return String.Empty;
                }
                return _UploadProductFilterBySubGroup;
            }
        }
        public static string UploadProductFilterByAttire
        {

            get
            {
                try
                {
                    // Reads UploadProductFilterByAttire. A present but empty entry is not null, so
                    // it overwrites any earlier cached text with an empty string.
                    if (ConfigurationManager.AppSettings["UploadProductFilterByAttire"] != null)
                        _UploadProductFilterByAttire = Convert.ToString(ConfigurationManager.AppSettings["UploadProductFilterByAttire"].ToString());
                }
                catch
                {
                    return String.Empty;
                }
                return _UploadProductFilterByAttire;
            }
        }
      

        /// <summary>
        /// Filtrar por Coleção
        /// </summary>
        public static string UploadProductFilterByCollection
        {
            get {
                try
                {
                    // Reads UploadProductFilterByCollection on every access. Nothing stops the
                    // lookup once a value is cached, so later reads still hit the configuration.
                    if (ConfigurationManager.AppSettings["UploadProductFilterByCollection"] != null)
                        _UploadProductFilterByCollection = Convert.ToString(ConfigurationManager.AppSettings["UploadProductFilterByCollection"].ToString());
                }
                catch
                {
                    return String.Empty;
                }
                return _UploadProductFilterByCollection;
            }

        }

        public static string UploadProductFilterByLine
        {
            get
            {
                try
                {
                    // Reads UploadProductFilterByLine, with the same rules: present value cached
                    // and returned, absent key gives the previous cache or null, error gives
                    // empty.
                    if (ConfigurationManager.AppSettings["UploadProductFilterByLine"] != null)
                        _UploadProductFilterByLine = Convert.ToString(ConfigurationManager.AppSettings["UploadProductFilterByLine"].ToString());
                }
                catch
                {
                    return String.Empty;
                }
                return _UploadProductFilterByLine;
            }

        }
        /// <summary>
        /// filtro de grupo join tabela
        /// </summary>
        public static string UploadProductFilterByGroup
        {
            get
            {
                try
                {
                    // Reads UploadProductFilterByGroup into its own field, so its cache is
                    // independent of the other filter properties.
                    if (ConfigurationManager.AppSettings["UploadProductFilterByGroup"] != null)
                        _UploadProductFilterByGroup = Convert.ToString(ConfigurationManager.AppSettings["UploadProductFilterByGroup"].ToString());
                }
                catch
                {
                    return String.Empty;
                }
                return _UploadProductFilterByGroup;
            }

        }

        public static string UploadProductFilterByCategory
        {
            get
            {
                try
                {
                    // Reads UploadProductFilterByCategory. Note that ProductFilterBySubCategory
                    // uses a key without the Upload prefix.
                    if (ConfigurationManager.AppSettings["UploadProductFilterByCategory"] != null)
                        _UploadProductFilterByCategory = Convert.ToString(ConfigurationManager.AppSettings["UploadProductFilterByCategory"].ToString());
                }
                catch
                {
                    return String.Empty;
                }
                return _UploadProductFilterByCategory;
            }

        }
        
        /// <summary>
        /// Tabela de preços
        /// </summary>
        public static string FilterTablePrice
        {
            get
            {
                try
                {
                    // Reads FilterTablePrice and returns the configured text unchanged, with no
                    // trimming or parsing.
                    if (ConfigurationManager.AppSettings["FilterTablePrice"] != null)
                        _FilterTablePrice = Convert.ToString(ConfigurationManager.AppSettings["FilterTablePrice"].ToString());
                }
                catch
                {
                    return String.Empty;
                }
                return _FilterTablePrice;
            }

        }

        /// <summary>
        /// Loja Montada
        /// </summary>
        public static string FilterStore
        {
            get
            {
                try
                {
                    // Reads FilterStore. Example: a config entry FilterStore set to some text S
                    // makes every read return S, even if a later read finds the key missing.
                    if (ConfigurationManager.AppSettings["FilterStore"] != null)
                        _FilterStore = Convert.ToString(ConfigurationManager.AppSettings["FilterStore"].ToString());
                }
                catch
                {
                    return String.Empty;
                }
                return _FilterStore;
            }

        }
        public static string FilterNetworkStore
        {
            get
            {
                try
                {
                    // Reads FilterNetworkStore, which is a separate key and a separate cache from
                    // FilterStore.
                    if (ConfigurationManager.AppSettings["FilterNetworkStore"] != null)
                        _FilterNetworkStore = Convert.ToString(ConfigurationManager.AppSettings["FilterNetworkStore"].ToString());
                }
                catch
                {
                    return String.Empty;
                }
                return _FilterNetworkStore;
            }

        }    
        /// <summary>
        /// Tipo de Pedido
        /// </summary>
        public static string FilterOrderType
        {
            get
            {
                try
                {
                    // Reads FilterOrderType; the value stays a string here, and no conversion to a
                    // number or code happens in this class.
                    if (ConfigurationManager.AppSettings["FilterOrderType"] != null)
                        _FilterOrderType = Convert.ToString(ConfigurationManager.AppSettings["FilterOrderType"].ToString());
                }
                catch
                {
                    return String.Empty;
                }
                return _FilterOrderType;
            }

        }    
        
        
        /// <summary>
        /// Tipo de Operação de Venda
        /// </summary>
        public static string FilterOperationSale
        {
            get
            {
                try
                {
                    // Reads FilterOperationSale under the standard pattern.
                    if (ConfigurationManager.AppSettings["FilterOperationSale"] != null)
                        _FilterOperationSale = Convert.ToString(ConfigurationManager.AppSettings["FilterOperationSale"].ToString());
                }
                catch
                {
                    return String.Empty;
                }
                return _FilterOperationSale;
            }

        }


        public static string FilterDescriptionStoreBranch
        {
            get
            {
                try
                {
                    // Reads FilterDescriptionStoreBranch, a different key from
                    // FilterBranchDescription below, with each having its own cache.
                    if (ConfigurationManager.AppSettings["FilterDescriptionStoreBranch"] != null)
                        _FilterDescriptionStoreBranch = Convert.ToString(ConfigurationManager.AppSettings["FilterDescriptionStoreBranch"].ToString());
                }
                catch
                {
                    return String.Empty;
                }
                return _FilterDescriptionStoreBranch;
            }

        }    
        public static string FilterDescriptionSalesman

        {
            get
            {
                try
                {
                    // Reads FilterDescriptionSalesman. A failure returns an empty string but
                    // leaves any earlier cached value in place for the next successful read.
                    if (ConfigurationManager.AppSettings["FilterDescriptionSalesman"] != null)
                        _FilterDescriptionSalesman = Convert.ToString(ConfigurationManager.AppSettings["FilterDescriptionSalesman"].ToString());
                }
                catch
                {
                    return String.Empty;
                }
                return _FilterDescriptionSalesman;
            }

        }
        public static string FilterBranchDescription
        {
            get
            {
                try
                {
                    // Reads FilterBranchDescription. Keep the key name distinct from
                    // FilterDescriptionStoreBranch when editing the config.
                    if (ConfigurationManager.AppSettings["FilterBranchDescription"] != null)
                        _FilterBranchDescription = Convert.ToString(ConfigurationManager.AppSettings["FilterBranchDescription"].ToString());
                }
                catch
                {
                    return String.Empty;
                }
                return _FilterBranchDescription;
            }
        }
        /// <summary>
        ///  Regra de atualizacao e importacao de produtos  Loader_Produto, Loader_Importa_Produto
        /// </summary>
        public static string UploadProduct
        {
            get {
                try
                {
                    // Reads UploadProduct. The lowercase string.Empty in the handler is the same
                    // value as String.Empty used elsewhere.
                    if (ConfigurationManager.AppSettings["UploadProduct"] != null)
                        _UploadProduct = Convert.ToString(ConfigurationManager.AppSettings["UploadProduct"].ToString());
                }
                catch
                {
                    return string.Empty;
                }
                return _UploadProduct;
            }
       
        }

        /// <summary>
        ///  Regra de atualizacao e importacao de codigo de barra
        /// </summary>
        public static string UploadProductBarcode
        {
            get
            {
                try
                {
                    // Reads UploadProductBarcode under the same null and empty rules as the other
                    // upload properties.
                    if (ConfigurationManager.AppSettings["UploadProductBarcode"] != null)
                        _UploadProductBarcode = Convert.ToString(ConfigurationManager.AppSettings["UploadProductBarcode"].ToString());
                }
                catch
                {
                    return String.Empty;
                }
                return _UploadProductBarcode;
            }
        }

        /// <summary>
        ///  Regra de atualizacao e importacao de grade de produtos  Loader_Produto, Loader_Importa_Produto
        /// </summary>  
        public static string EcommerceSyncResultType8
        {
            get
            {
                try
                {
                    // Reads EcommerceSyncResultType8; the key must match that spelling exactly,
                    // digit included.
                    if (ConfigurationManager.AppSettings["EcommerceSyncResultType8"] != null)
                        _EcommerceSyncResultType8 = Convert.ToString(ConfigurationManager.AppSettings["EcommerceSyncResultType8"].ToString());
                }
                catch
                {
                    return String.Empty;
                }
                return _EcommerceSyncResultType8;
            }

        }        

        /// <summary>
        /// Importar dados para gerar vendas para ser mais fácil de buscar que a nova api ResultType 2
        /// </summary>
        public static string EcommerceSyncSalesDataLoad
        {
            get
            {
                try
                {
                    // Reads EcommerceSyncSalesDataLoad with the same read-on-every-call and
                    // cache-on-hit behaviour.
                    if (ConfigurationManager.AppSettings["EcommerceSyncSalesDataLoad"] != null)
                        _EcommerceSyncSalesDataLoad = Convert.ToString(ConfigurationManager.AppSettings["EcommerceSyncSalesDataLoad"].ToString());
                }
                catch
                {
                    return String.Empty;
                }
                return _EcommerceSyncSalesDataLoad;
            }

        }


        /// <summary>
        /// Informar URL do site deve ser colocado em produção
        /// </summary>
        public static string UniqueUrlStage
        {
            get
            {
                // Passing true asks EnvironmentConfig for the stage address. UniqueUrlGalritec
                // passes false for the other one.
                return EnvironmentConfig.GetShoppingUrl(true);
            }
        }
        public static string UniqueUrlGalritec
        {
            get
            {
                // This class keeps no copy; each read calls EnvironmentConfig.GetShoppingUrl
                // again.
                return EnvironmentConfig.GetShoppingUrl(false);
            }
        }     
        /// <summary>
        /// Informar URL do site deve ser colocado em produção
        /// </summary>
        public static string UniqueUrlStageLocal
        {
            // Fixed localhost address, independent of both the configuration file and
            // EnvironmentConfig.
            get { return "http://localhost:52401"; }
        }
    }
}
