/*
 * Bundles several customer result sets in one response object: stages, addresses, profiles,
 * networks, phones and search results, each in its own ObservableCollection. The constructor
 * creates every collection, so each one starts empty rather than null. The collections are
 * independent, and nothing in this class links an item in one to an item in another.
 */
using System.Collections.ObjectModel;

namespace Galritec.Model
{
    public class CustomerReturnResult : GalritecApiResult
    {
        public CustomerReturnResult()
        {
            // CustomerStage is set through its property, so SetProperty runs for it. The other
            // five are assigned directly to their backing fields and skip SetProperty during
            // construction.
            CustomerStage = new ObservableCollection<CustomerStageResult>();
            _CustomerAddressResult = new ObservableCollection<CustomerAddressResult>();
            _CustomerInfoResult = new ObservableCollection<CustomerInfoResult>();
            _CustomerNetworkResult = new ObservableCollection<CustomerNetworkResult>();
            _CustomerPhoneResult = new ObservableCollection<CustomerPhoneResult>();
            _CustomerSearchResult = new ObservableCollection<CustomerSearchResult>();
        }

        private ObservableCollection<CustomerStageResult> _CustomerStage;
        public ObservableCollection<CustomerStageResult> CustomerStage
        {
            // These getters have no null fallback, unlike CustomerInfoRequest. Assigning null to
            // any of these collections leaves it null for later readers.
            get { return _CustomerStage; }
            set
            {
                SetProperty(ref _CustomerStage, value, nameof(CustomerStage));
            }
        }

        private ObservableCollection<CustomerAddressResult> _CustomerAddressResult;
        public ObservableCollection<CustomerAddressResult> CustomerAddressResult
        {
            get { return _CustomerAddressResult; }
            set
            {
                SetProperty(ref _CustomerAddressResult, value, nameof(CustomerAddressResult));
            }
        }


        private ObservableCollection<CustomerInfoResult> _CustomerInfoResult;
        public ObservableCollection<CustomerInfoResult> CustomerInfoResult
        {
            get { return _CustomerInfoResult; }
            set
            {
                SetProperty(ref _CustomerInfoResult, value, nameof(CustomerInfoResult));
            }
        }


        private ObservableCollection<CustomerNetworkResult> _CustomerNetworkResult;
        public ObservableCollection<CustomerNetworkResult> CustomerNetworkResult
        {
            get { return _CustomerNetworkResult; }
            set
            {
                SetProperty(ref _CustomerNetworkResult, value, nameof(CustomerNetworkResult));
            }
        }


        private ObservableCollection<CustomerPhoneResult> _CustomerPhoneResult;
        public ObservableCollection<CustomerPhoneResult> CustomerPhoneResult
        {
            get { return _CustomerPhoneResult; }
            set
            {
                SetProperty(ref _CustomerPhoneResult, value, nameof(CustomerPhoneResult));
            }
        }


        private ObservableCollection<CustomerSearchResult> _CustomerSearchResult;
        public ObservableCollection<CustomerSearchResult> CustomerSearchResult
        {
            get { return _CustomerSearchResult; }
            set
            {
                SetProperty(ref _CustomerSearchResult, value, nameof(CustomerSearchResult));
            }
        }
    }
}
