namespace Galritec.Framework.Model
{
    /// <summary>
    /// The framework's name for the API result base; it is the model one.
    /// </summary>
    public class GalritecApiResult : Galritec.Model.GalritecApiResult
    {
    }
}
