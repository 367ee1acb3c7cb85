/*
 * Carries the sync start date and a campaign statement id to SignalizeToDownload.
 */
using System;

namespace Galritec.Integrador.Framework.Concret.V1
{
    internal class SignalizationArguments
    {
        public DateTime DateTime { get; set; }
        public int CampaignStatementId { get; set; }
    }
}
