/*
 * GalritecApiResult carrying a voucher's id and its total value.
 */
namespace Galritec.Model
{
    public class QueryVoucherValueResult : GalritecApiResult
    {
        public int VoucherId { get; set; }

        public decimal TotalValue { get; set; }
    }
}
