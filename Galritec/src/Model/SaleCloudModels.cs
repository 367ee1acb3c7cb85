/*
 * Result containers for sale searches: each type derives from GalritecApiResult and keeps its rows
 * in ObservableCollection properties whose setters go through the base class's SetProperty.
 */
using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace Galritec.Model
{
    public class SaleSearchResult : GalritecApiResult
    {
        public SaleSearchResult()
        {
            // Both lists start empty rather than null, so a caller can read or add to Sale and
            // SaleReturn right after construction; only an assignment through the setter can
            // replace them.
            _Sale = new ObservableCollection<SaleResult>();
            _SaleReturn = new ObservableCollection<SaleResult>();
        }

        private ObservableCollection<SaleResult> _Sale;

        public ObservableCollection<SaleResult> Sale { get => _Sale; set => SetProperty(ref _Sale, value); }

        private ObservableCollection<SaleResult> _SaleReturn;

        public ObservableCollection<SaleResult> SaleReturn { get => _SaleReturn; set => SetProperty(ref _SaleReturn, value); }

    }

    public class SalesSearchResult : GalritecApiResult
    {
        public SalesSearchResult()
        {
            _SaleList = new ObservableCollection<SaleListResult>();
        }

        private ObservableCollection<SaleListResult> _SaleList;

        public ObservableCollection<SaleListResult> SaleList { get => _SaleList; set => SetProperty(ref _SaleList, value); }
    }
}
