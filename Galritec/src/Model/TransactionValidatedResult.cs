/*
 * Pairs a ConsultaCampanhaResult with a ConsultaCampanha, plus the request and response content,
 * transaction number, tenant and client id. Every setter passes its field by ref to SetProperty
 * instead of assigning it directly, so all assignments go through that method.
 */
namespace Galritec.Model
{
    using System;

    public class TransactionValidatedResult : GalritecApiResult
    {
        public TransactionValidatedResult()
        {
            // Both nested objects start as fresh instances, so their members can be read or filled
            // without a null check; a caller can still assign null through the setters.
            this.CampaignValidated = new ConsultaCampanhaResult();
            this.OriginalCampaign = new ConsultaCampanha();
        }

        /// <summary>
        /// Request and response bodies are kept as raw strings, and nothing here parses them.
        /// </summary>
        private string _RequestContent;
        private string _ResponseContent;
        private string _TransationNumber;
        /// <summary>
        /// TenantId is a non-nullable Int32, so an unset tenant reads as 0, while ClientId is a
        /// string and reads as null.
        /// </summary>
        private Int32 _TenantId;
        private string _ClientId;
        private ConsultaCampanhaResult _CampaignValidated;
        private ConsultaCampanha _OriginalCampaign;

        public string RequestContent
        {
            get
            {
                return this._RequestContent;
            }
            set
            {
                this.SetProperty(ref this._RequestContent, value);
            }
        }
        public string ResponseContent
        {
            get
            {
                return this._ResponseContent;
            }
            set
            {
                this.SetProperty(ref this._ResponseContent, value);
            }
        }
        public string TransationNumber
        {
            get
            {
                return this._TransationNumber;
            }
            set
            {
                this.SetProperty(ref this._TransationNumber, value);
            }
        }
        public Int32 TenantId
        {
            get
            {
                return this._TenantId;
            }
            set
            {
                this.SetProperty(ref this._TenantId, value);
            }
        }
        public string ClientId
        {
            get
            {
                return this._ClientId;
            }
            set
            {
                this.SetProperty(ref this._ClientId, value);
            }
        }
        public ConsultaCampanhaResult CampaignValidated
        {
            get
            {
                return this._CampaignValidated;
            }
            set
            {
                this.SetProperty(ref this._CampaignValidated, value);
            }
        }
        public ConsultaCampanha OriginalCampaign
        {
            get
            {
                return this._OriginalCampaign;
            }
            set
            {
                this.SetProperty(ref this._OriginalCampaign, value);
            }
        }
    }
}
