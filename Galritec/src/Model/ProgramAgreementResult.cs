/*
 * Returns a loyalty program id together with its agreement text, stored as an HTML string.
 */
using System.ComponentModel.DataAnnotations;
using Galritec.Model;

namespace Galritec.Model
{
    public class ProgramAgreementResult : GalritecApiResult
    {
        public int LoyaltyProgramId { get; set; }
        public string AgreementHtml { get; set; }
    }
}
