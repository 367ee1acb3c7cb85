namespace Galritec.Model
{
    /// <summary>
    /// Vtex order, logistics and inventory parts that the Vtex models carry; no member of them is read here.
    /// </summary>
    public class VtexItemAttachment
    {
    }

    public class VtexPriceTag
    {
    }

    public class VtexAdditionalInfo
    {
    }

    public class VtexOrderAddress
    {
    }

    public class VtexOrderLogistics
    {
    }

    public class VtexConnectorResponse
    {
    }

    public class VtexBundleAttachment
    {
    }

    public class VtexOrder
    {
    }

    public class VtexLogisticsInfo
    {
    }

    public class VtexOrderPayment
    {
    }

    public class VtexPickupAddress
    {
    }

    public class VtexException
    {
    }

    public class VtexInventoryDimension
    {
    }

    public class VtexSimulationPickupStoreInfo
    {
    }

    public class VtexGiftCardTransaction
    {
        public class Transaction
        {
        }
    }
}
