namespace Galritec.Cloud.Model.Model.Fidelidade
{
    /// <summary>
    /// The store a customer registered at or prefers; no member of it is read here.
    /// </summary>
    public class ClienteLoja
    {
    }
}
