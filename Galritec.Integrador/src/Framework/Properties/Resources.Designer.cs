namespace Galritec.Integrador.Framework.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Galritec.Integrador.Framework.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string Layoult {
            get {
                return ResourceManager.GetString("Layoult", resourceCulture);
            }
        }

        internal static string GALRITEC_FNC_SPLIT {
            get {
                return ResourceManager.GetString("GALRITEC_FNC_SPLIT", resourceCulture);
            }
        }

        internal static string GalritecEcommerceInventory {
            get {
                return ResourceManager.GetString("GalritecEcommerceInventory", resourceCulture);
            }
        }

        internal static string GalritecExportDownloadCustomerDataLoad {
            get {
                return ResourceManager.GetString("GalritecExportDownloadCustomerDataLoad", resourceCulture);
            }
        }

        internal static string GalritecExportEcommerceCarrier {
            get {
                return ResourceManager.GetString("GalritecExportEcommerceCarrier", resourceCulture);
            }
        }

        internal static string GalritecExportGetListBarcodeProduct {
            get {
                return ResourceManager.GetString("GalritecExportGetListBarcodeProduct", resourceCulture);
            }
        }

        internal static string GalritecExportSyncContactAddressDataLoad {
            get {
                return ResourceManager.GetString("GalritecExportSyncContactAddressDataLoad", resourceCulture);
            }
        }

        internal static string GalritecExportSyncCustomersDataLoad {
            get {
                return ResourceManager.GetString("GalritecExportSyncCustomersDataLoad", resourceCulture);
            }
        }

        internal static string GalritecExportSyncGetSequenceContact {
            get {
                return ResourceManager.GetString("GalritecExportSyncGetSequenceContact", resourceCulture);
            }
        }

        internal static string GalritecExportSyncItemsDataLoad {
            get {
                return ResourceManager.GetString("GalritecExportSyncItemsDataLoad", resourceCulture);
            }
        }

        internal static string GalritecExportSyncPaymentsDataLoad {
            get {
                return ResourceManager.GetString("GalritecExportSyncPaymentsDataLoad", resourceCulture);
            }
        }

        internal static string GalritecExportSyncResultType5 {
            get {
                return ResourceManager.GetString("GalritecExportSyncResultType5", resourceCulture);
            }
        }

        internal static string GalritecExportSyncResultType7 {
            get {
                return ResourceManager.GetString("GalritecExportSyncResultType7", resourceCulture);
            }
        }

        internal static string GalritecExportSyncResultType7SalesMan {
            get {
                return ResourceManager.GetString("GalritecExportSyncResultType7SalesMan", resourceCulture);
            }
        }

        internal static string GalritecExportSyncResultType8 {
            get {
                return ResourceManager.GetString("GalritecExportSyncResultType8", resourceCulture);
            }
        }

        internal static string GalritecExportSyncSalesDataLoad {
            get {
                return ResourceManager.GetString("GalritecExportSyncSalesDataLoad", resourceCulture);
            }
        }

        internal static string GalritecExportSyncSalesEcommerce {
            get {
                return ResourceManager.GetString("GalritecExportSyncSalesEcommerce", resourceCulture);
            }
        }

        internal static string GalritecExportSyncStoreDataLoad {
            get {
                return ResourceManager.GetString("GalritecExportSyncStoreDataLoad", resourceCulture);
            }
        }

        internal static string GalritecExportUploadCustomer {
            get {
                return ResourceManager.GetString("GalritecExportUploadCustomer", resourceCulture);
            }
        }

        internal static string GalritecExportUploadEcommerceSiteProduct {
            get {
                return ResourceManager.GetString("GalritecExportUploadEcommerceSiteProduct", resourceCulture);
            }
        }

        internal static string GalritecExportUploadFiscalTaxGroup {
            get {
                return ResourceManager.GetString("GalritecExportUploadFiscalTaxGroup", resourceCulture);
            }
        }

        internal static string GalritecExportUploadProduct {
            get {
                return ResourceManager.GetString("GalritecExportUploadProduct", resourceCulture);
            }
        }

        internal static string GalritecExportUploadProductBarcode {
            get {
                return ResourceManager.GetString("GalritecExportUploadProductBarcode", resourceCulture);
            }
        }

        internal static string GalritecExportUploadProductCostPrice {
            get {
                return ResourceManager.GetString("GalritecExportUploadProductCostPrice", resourceCulture);
            }
        }

        internal static string GalritecExportUploadProductFilterByAttire {
            get {
                return ResourceManager.GetString("GalritecExportUploadProductFilterByAttire", resourceCulture);
            }
        }

        internal static string GalritecExportUploadProductFilterByCategory {
            get {
                return ResourceManager.GetString("GalritecExportUploadProductFilterByCategory", resourceCulture);
            }
        }

        internal static string GalritecExportUploadProductFilterByCollection {
            get {
                return ResourceManager.GetString("GalritecExportUploadProductFilterByCollection", resourceCulture);
            }
        }

        internal static string GalritecExportUploadProductFilterByGroup {
            get {
                return ResourceManager.GetString("GalritecExportUploadProductFilterByGroup", resourceCulture);
            }
        }

        internal static string GalritecExportUploadProductFilterByLine {
            get {
                return ResourceManager.GetString("GalritecExportUploadProductFilterByLine", resourceCulture);
            }
        }

        internal static string GalritecExportUploadProductFilterBySubCategory {
            get {
                return ResourceManager.GetString("GalritecExportUploadProductFilterBySubCategory", resourceCulture);
            }
        }

        internal static string GalritecExportUploadProductFilterBySubGroup {
            get {
                return ResourceManager.GetString("GalritecExportUploadProductFilterBySubGroup", resourceCulture);
            }
        }

        internal static string GalritecExportUploadProductFilterByType {
            get {
                return ResourceManager.GetString("GalritecExportUploadProductFilterByType", resourceCulture);
            }
        }

        internal static string GalritecExportUploadProductOriginalPrice {
            get {
                return ResourceManager.GetString("GalritecExportUploadProductOriginalPrice", resourceCulture);
            }
        }

        internal static string GalritecExportUploadProductSalePrice {
            get {
                return ResourceManager.GetString("GalritecExportUploadProductSalePrice", resourceCulture);
            }
        }

        internal static string GalritecExportUploadProductSalesmen {
            get {
                return ResourceManager.GetString("GalritecExportUploadProductSalesmen", resourceCulture);
            }
        }

        internal static string GalritecExportUploadProductStore {
            get {
                return ResourceManager.GetString("GalritecExportUploadProductStore", resourceCulture);
            }
        }

        internal static string GalritecExportUploadProductStoreTerminal {
            get {
                return ResourceManager.GetString("GalritecExportUploadProductStoreTerminal", resourceCulture);
            }
        }

        internal static string GalritecExportUploadProductVariation {
            get {
                return ResourceManager.GetString("GalritecExportUploadProductVariation", resourceCulture);
            }
        }

        internal static string GalritecExportUploadSale {
            get {
                return ResourceManager.GetString("GalritecExportUploadSale", resourceCulture);
            }
        }

        internal static string GalritecExportUploadSaleCategory {
            get {
                return ResourceManager.GetString("GalritecExportUploadSaleCategory", resourceCulture);
            }
        }

        internal static string GalritecExportUploadSaleItem {
            get {
                return ResourceManager.GetString("GalritecExportUploadSaleItem", resourceCulture);
            }
        }

        internal static string GalritecExportUploadSalePayment {
            get {
                return ResourceManager.GetString("GalritecExportUploadSalePayment", resourceCulture);
            }
        }

        internal static string GalritecGetProductCategories {
            get {
                return ResourceManager.GetString("GalritecGetProductCategories", resourceCulture);
            }
        }
    }
}
