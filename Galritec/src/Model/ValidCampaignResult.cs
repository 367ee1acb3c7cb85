/*
 * Collects ValidCampaignItemResult entries in an ObservableCollection, which raises
 * CollectionChanged whenever items are added or removed.
 */
namespace Galritec.Model
{
    using System.Collections.ObjectModel;

    public class ValidCampaignResult : GalritecApiResult
    {
        private ObservableCollection<ValidCampaignItemResult> _Item;

        public ValidCampaignResult()
        {
            // Goes through the property setter, so even the initial empty collection is stored via
            // SetProperty.
            this.Item = new ObservableCollection<ValidCampaignItemResult>();
        }

        public ObservableCollection<ValidCampaignItemResult> Item
        {
            get
            {
                return this._Item;
            }

            set
            {
                this.SetProperty(ref this._Item, value);
            }
        }
    }
}
