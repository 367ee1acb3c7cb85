namespace Galritec.Framework.Model
{
    /// <summary>
    /// One entry of the web jobs list; only the name is read.
    /// </summary>
    public class AzureWebJob
    {
        public string Name { get; set; }
    }
}
