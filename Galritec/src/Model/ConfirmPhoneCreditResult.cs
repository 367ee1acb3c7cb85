/*
 * Adds no members to GalritecApiResult, and its constructor is empty.
 */
namespace Galritec.Model
{
    public class ConfirmPhoneCreditResult : GalritecApiResult
    {
        public ConfirmPhoneCreditResult()
        {

        }
    }
}
