namespace Galritec.ServiceClient
{
    /// <summary>
    /// Which online-store orders EnumEcommerce lists.
    /// </summary>
    public enum EcommerceProcessingType
    {
        InvoiceUpdate,
        StatusUpdate,
        HandlingUpdate
    }

    /// <summary>
    /// Order status sent by SetEcommerceStatus.
    /// </summary>
    public enum EcommerceProcessingStatus
    {
        Processed,
        Canceled,
        AuthorizationCaptured,
        HandlingFinish
    }
}
