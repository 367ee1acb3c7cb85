namespace Galritec.Model
{
    /// <summary>
    /// Sale types that the sale, balance and tenant models carry; no member of them is read here.
    /// </summary>
    public class SaleResult : GalritecApiResult
    {
    }

    public class SaleRequest : GalritecApiResult
    {
    }

    public class SaleItemResult : GalritecApiResult
    {
    }

    public class SaleItemRequest : GalritecApiResult
    {
    }
}
