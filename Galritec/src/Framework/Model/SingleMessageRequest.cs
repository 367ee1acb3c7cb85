namespace Galritec.Framework.Model
{
    /// <summary>
    /// One e-mail to send: sender, recipient (To, Username) and the HTML and text bodies.
    /// </summary>
    public class SingleMessageRequest
    {
        public string From { get; set; }
        public string From_name { get; set; }
        public string Subject { get; set; }
        public string Body_html { get; set; }
        public string Body_text { get; set; }
        public string To { get; set; }
        public string Username { get; set; }
    }

    /// <summary>
    /// What the mail service answered for one e-mail.
    /// </summary>
    public class SingleMessageResponse
    {
        public string SendTo { get; set; }
        public string Msg { get; set; }
        public string Code { get; set; }
        public string Result { get; set; }
        public string EmailId { get; set; }
        public bool Success { get; set; }
    }
}
