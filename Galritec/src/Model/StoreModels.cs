namespace Galritec.Model
{
    /// <summary>
    /// Store, terminal and customer-event types that other models carry; no member of them is read here.
    /// </summary>
    public class StoreRequest : GalritecApiResult
    {
    }

    public class StoreMovementResult : GalritecApiResult
    {
    }

    public class TerminalMovementRequest : GalritecApiResult
    {
    }

    public class StoreGroupRequest : GalritecApiResult
    {
    }

    public class CustomerEventAddress
    {
    }

    public class CustomerEventPhone
    {
    }

    public class CustomerEventNetwork
    {
    }
}
