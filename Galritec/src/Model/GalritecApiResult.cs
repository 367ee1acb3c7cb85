using Galritec.Framework;

namespace Galritec.Model
{
    /// <summary>
    /// Base of the API results and requests: the outcome (Result, Message) and a bindable property
    /// store, so the same classes serve the web API and the settings windows.
    /// </summary>
    public class GalritecApiResult : BindableBase
    {
        public GalritecApiResult()
        {
            this.Result = true;
        }

        public bool Result { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// Marks the result as failed. Messages are joined by a line break unless isResetEmpty
        /// asks to start over; isException adds nothing beyond the message.
        /// </summary>
        public virtual void AddError(string msg, bool isException = false, bool isResetEmpty = false)
        {
            this.Result = false;
            this.Message = isResetEmpty || string.IsNullOrEmpty(this.Message) ? msg : $"{this.Message}\r\n{msg}";
        }

        public virtual void AddSucess(string msg)
        {
            this.Result = true;
            this.Message = msg;
        }
    }
}
