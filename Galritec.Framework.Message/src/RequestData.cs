namespace Galritec.Framework.Message
{
    /// <summary>
    /// The value confirmed in the request dialog: the chosen SelectItem for a list, a decimal for a
    /// decimal request, otherwise the text typed.
    /// </summary>
    public class RequestData
    {
        public object Value { get; set; }
    }
}
