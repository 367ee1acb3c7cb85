namespace Galritec.Model
{
    /// <summary>
    /// Product types that the product and inventory results carry; no member of them is read here.
    /// </summary>
    public class ProductInventoryGridResult : GalritecApiResult
    {
    }

    public class ProductRelationResult : GalritecApiResult
    {
    }

    public class ProductStoreInventoryResult : GalritecApiResult
    {
    }

    public class SearchProductResult : GalritecApiResult
    {
    }

    public class ProductVariationImageResult : GalritecApiResult
    {
    }
}
