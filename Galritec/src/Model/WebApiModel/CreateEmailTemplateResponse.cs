/*
 * Created email template as returned: the request fields plus Id, AllowEmail and TenantName.
 */
namespace Galritec.Model.WebApiModel
{
    public class CreateEmailTemplateResponse
    {
        public int Id { get; set; }
        public bool AllowEmail { get; set; }
        public string TenantName { get; set; }
        public string Name { get; set; }
        public string Subject { get; set; }
        public string FromName { get; set; }
        public string FromEmail { get; set; }
        public string ReplayToEmail { get; set; }
    }
}
