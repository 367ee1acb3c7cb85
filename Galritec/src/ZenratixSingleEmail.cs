/*
 * Sends one email through a SendGrid client and reports the outcome as a response object. The
 * client is created on first use from an API key in the web app settings, and both are cached for
 * later calls. Callers use the shared Instance, whose Send copies the request fields and blocks on
 * the asynchronous Execute. Execute builds a single-recipient message, posts it, and maps the HTTP
 * status and message id header onto the response.
 */
using SendGrid;
using SendGrid.Helpers.Mail;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Configuration;
using Galritec.Framework.Model;

namespace Galritec
{
    public class ZenratixSingleEmail
    {
        private static ZenratixSingleEmail _instance;
        private string _apiKey;
        private SendGridClient _client;

        private string ApiKey
        {
            get
            {
                if (_apiKey == null)
                {
                    // If the setting is missing, the field stays null, so this lookup runs again
                    // on the next access.
                    _apiKey = WebConfigurationManager.AppSettings["TwilioApiKey"];
                }
                return _apiKey;
            }
        }

        private SendGridClient Client
        {
            get
            {
                if (_client == null)
                {
                    // Built with whatever ApiKey returns on first access, then reused for every
                    // later send.
                    _client = new SendGridClient(ApiKey);
                }
                return _client;
            }
        }
        public static ZenratixSingleEmail Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ZenratixSingleEmail();
                }
                return _instance;
            }
        }

        public SingleMessageResponse Send(SingleMessageRequest param)
        {
            SingleMessageRequest request = new SingleMessageRequest()
            {
                From = param.From,
                From_name = param.From_name,
                Subject = param.Subject,
                Body_html = param.Body_html,
                Body_text = param.Body_text,
                To = param.To,
                Username = param.Username
            };
            // Waits synchronously for the send, so Send returns only after SendGrid answers.
            var res = Execute(request).Result;

            return res;
        }


        private async Task<SingleMessageResponse> Execute(SingleMessageRequest message)
        {
            // Success starts false, and SendTo and Msg are set before sending, so the response
            // carries them even when nothing is sent.
            SingleMessageResponse response = new SingleMessageResponse();
            response.SendTo = message.To;
            response.Msg = message.Body_html;
            response.Success = false;
            if (message != null)
            {
                var from = new EmailAddress(message.From, message.From_name);
                var subject = message.Subject;
                var to = new EmailAddress(message.To, message.Username);
                var plainTextContent = message.Body_text;
                var htmlContent = message.Body_html;

                SendGridMessage msg = MailHelper.CreateSingleEmail(from, to, subject, plainTextContent, htmlContent);
                var r = await Client.SendEmailAsync(msg).ConfigureAwait(false);

                // Code holds the status name, for example "Accepted" for 202, and Result holds
                // "True" or "False".
                response.Code = r.StatusCode.ToString();
                response.Result = r.IsSuccessStatusCode.ToString();
                response.Success = r.IsSuccessStatusCode;
                IEnumerable<string> messageIds;
                // EmailId is the first X-Message-Id header value, or null when that header is
                // absent.
                response.EmailId = r.Headers.TryGetValues("X-Message-Id", out messageIds) ? messageIds.FirstOrDefault() : null;
            }

            return response;
        }
    }

    
}
