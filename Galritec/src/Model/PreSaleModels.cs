namespace Galritec.Model
{
    /// <summary>
    /// Pre-sale types that the pre-sale, item and discount results carry; no member of them is read here.
    /// </summary>
    public class PreSaleRequest : GalritecApiResult
    {
    }

    public class PreSaleResult : GalritecApiResult
    {
    }

    public class PreSaleItemResult : GalritecApiResult
    {
    }

    public class PreSaleSearchResult : GalritecApiResult
    {
    }

    public class PreSaleDiscountResult : GalritecApiResult
    {
    }

    public class PreSaleItemDiscountResult : GalritecApiResult
    {
    }

    public class OmniPreSale
    {
    }
}
