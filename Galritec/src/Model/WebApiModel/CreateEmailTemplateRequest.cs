/*
 * Fields for creating an email template: name, subject, sender name and address, and
 * ReplayToEmail.
 */
namespace Galritec.Model.WebApiModel
{
    public class CreateEmailTemplateRequest
    {
        public string Name { get; set; }
        public string Subject { get; set; }
        public string FromName { get; set; }
        public string FromEmail { get; set; }
        public string ReplayToEmail { get; set; }
    }
}
