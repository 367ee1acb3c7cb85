/*
 * Holds the filters for a cashback report: customer document, activation and redeem date ranges,
 * campaign ids and store codes or ids. Validate checks the document and the date ranges in a fixed
 * order and returns at the first failure with one error. It also rewrites CustomerDocument and
 * replaces null lists with empty ones.
 */
using System;
using System.Collections.Generic;
using Galritec;
using Galritec.Model;

namespace Model
{
    public class ReportCashbackRequest
    {
        /// <summary>
        /// Starts with empty lists so callers can add to them without null checks.
        /// </summary>
        public ReportCashbackRequest()
        {
            InitLists();
        }

        public string CustomerDocument { get; set; }

        public DateTime? ActivationStartDate { get; set; }
        public DateTime? ActivationEndDate { get; set; }

        public DateTime? RedeemStartDate { get; set; }
        public DateTime? RedeemEndDate { get; set; }

        public List<int> CampaignListId { get; set; }

        public List<string> SourceStoreCodes { get; set; }
        public List<string> RedeemStoreCodes { get; set; }

        public List<int> SourceStoreIds { get; set; }
        public List<int> RedeemStoreIds { get; set; }

        public bool RedeemedOnly { get; set; }

        public int Recordstotals { get; set; }

        public bool IsSummary { get; set; }

        /// <summary>
        /// The ?? operator keeps any list already set and replaces only null ones. Validate calls
        /// this again, so lists that were nulled after construction are restored.
        /// </summary>
        private void InitLists()
        {
            CampaignListId = CampaignListId ?? new List<int>();

            SourceStoreCodes = SourceStoreCodes ?? new List<string>();
            RedeemStoreCodes = RedeemStoreCodes ?? new List<string>();

            SourceStoreIds = SourceStoreIds ?? new List<int>();
            RedeemStoreIds = RedeemStoreIds ?? new List<int>();
        }

        /// <summary>
        /// The checks run in order: document, at least one date, each pair either complete or
        /// empty, then start not after end and a span of at most 90 days. A result with no errors
        /// means the request is valid.
        /// </summary>
        public GalritecApiResult Validate()
        {
            InitLists();
            var result = new GalritecApiResult();
            // The document is trimmed and passed through DigitsOnly, and the cleaned value is
            // written back. A null document becomes "".
            CustomerDocument = CustomerDocument?.Trim().DigitsOnly() ?? "";

            // Accepted lengths are 11 and 14. An empty document skips this check entirely.
            if (!(CustomerDocument.Length.InList(11, 14)) && CustomerDocument != "")
            {
                result.AddError($"CPF {CustomerDocument} inválido", true);
                return result;
            }

            // This fails only if all four dates are missing. A single complete pair is enough to
            // get past it.
            if ((ActivationStartDate.IsNullOrEmpty()) && (ActivationEndDate.IsNullOrEmpty()) && (RedeemStartDate.IsNullOrEmpty()) && (RedeemEndDate.IsNullOrEmpty()))
            {
                result.AddError("As datas de início de ativação e de resgate devem ser preenchida", true);
                return result;
            }

            // Each pair must be both set or both unset. These four checks reject a pair with only
            // one date set.
            if (ActivationEndDate.IsNullOrEmpty() && ActivationStartDate.IsNullOrEmpty() == false)
            {
                result.AddError($"A data final de ativação deve ser preenchida", true);
                return result;
            }

            if (ActivationStartDate.IsNullOrEmpty() && ActivationEndDate.IsNullOrEmpty() == false)
            {
                result.AddError($"A data de início de ativação deve ser preenchida", true);
                return result;
            }

            if (RedeemStartDate.IsNullOrEmpty() && RedeemEndDate.IsNullOrEmpty() == false)
            {
                result.AddError($"A data de início de resgate deve ser preenchida", true);
                return result;
            }

            if (RedeemEndDate.IsNullOrEmpty() && RedeemStartDate.IsNullOrEmpty() == false)
            {
                result.AddError($"A data final de resgate deve ser preenchida", true);
                return result;
            }

            if (ActivationStartDate.IsNullOrEmpty() == false && ActivationEndDate.IsNullOrEmpty() == false)
            {
                if (ActivationStartDate > ActivationEndDate)
                {
                    result.AddError("A data inicial de ativação não pode ser maior que a data final de ativação", true);
                    return result;
                }
                // TimeSpan.Days counts whole days, so a 90-day span plus some hours still passes,
                // while a start-to-end gap of 91 days fails.
                if ((ActivationEndDate - ActivationStartDate)?.Days > 90)
                {
                    result.AddError("O período de ativação não pode ser maior que 90 dias", true);
                    return result;
                }
            }

            // The redeem range gets the same order and 90-day checks as the activation range.
            if (RedeemStartDate.IsNullOrEmpty() == false && RedeemEndDate.IsNullOrEmpty() == false)
            {
                if (RedeemStartDate > RedeemEndDate)
                {
                    result.AddError("A data inicial de resgate não pode ser maior que a data final de resgate", true);
                    return result;
                }
                if ((RedeemEndDate - RedeemStartDate)?.Days > 90)
                {
                    result.AddError("O período de resgate não pode ser maior que 90 dias", true);
                    return result;
                }
            }

            return result;
        }
    }
}
