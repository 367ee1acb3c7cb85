/*
 * Wraps the list of eligible campaigns returned for a customer in an ObservableCollection. The
 * constructor creates it empty, so a result built with new can be enumerated or added to without a
 * null check.
 */
using System.Collections.ObjectModel;

namespace Galritec.Model
{

    public class CustomerEligibleCampaignResult : GalritecApiResult
    {
		private ObservableCollection<GalritecDocumentEligibleCampaign> _GalritecDocumentEligibleCampaign;

		public CustomerEligibleCampaignResult()
        {
			this.GalritecDocumentEligibleCampaign = new ObservableCollection<GalritecDocumentEligibleCampaign>();
		}

        public ObservableCollection<GalritecDocumentEligibleCampaign> GalritecDocumentEligibleCampaign
        {
			get
			{
                return this._GalritecDocumentEligibleCampaign;
			}
			set
			{
                this.SetProperty(ref this._GalritecDocumentEligibleCampaign, value, "GalritecDocumentEligibleCampaign");
			}
		}

	}
}
