namespace Galritec.Framework.Message
{
    /// <summary>
    /// Only one outcome is set per result: Back, Cancel or Value.
    /// </summary>
    public class PaymentRequestDataResult
    {
        public string Value { get; set; }

        public bool Back { get; set; }

        public bool Cancel { get; set; }
    }
}
