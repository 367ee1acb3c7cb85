/*
 * API result that reports through ExistsCustomer whether a customer exists.
 */
namespace Galritec.Model
{
    public class SetCustomerOnSaleResult : Framework.Model.GalritecApiResult
    {
        public bool ExistsCustomer { get; set; }
    }
}
