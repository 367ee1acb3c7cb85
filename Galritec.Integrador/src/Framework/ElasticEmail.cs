/*
 * Emails an HTML error report, with the app version, user name and error text, through the Elastic
 * Email HTTP send API. Errors that match known transient or environment messages are skipped.
 */
using System;
using System.Configuration;
using System.Net;
using System.Net.Mail;
using System.Reflection;

namespace Galritec.Integrador.Framework
{
    public static class ElasticEmail
    {
        public static void SendMessage(string userName, string subject, string body, bool useProxy = false)
        {
            try
            {
				// No mail is sent when the body contains any listed timeout, connection,
				// disk-space or transaction-log phrase (in English or Portuguese), or the
				// invalid-user text. For example, a body containing "Timeout expired" returns
				// here.
				if (!(!body.Contains("Timeout expired") && 
					!body.Contains("There is not enough space on the disk") && 
					!body.Contains("servidor remoto") &&
                    !body.Contains("nome remoto") &&
                    !body.Contains("remote name") &&
					!body.Contains("transaction log for database") && 
					!body.Contains("conexão é fechada") && 
					!body.Contains("connection is closed") &&
					!body.Contains("connect to the remote server") &&
                    !body.Contains("ExecuteReader requires an open and available Connection") &&
                    !body.Contains("transport-level error has occurred when receiving") &&
                    !body.Contains("request was canceled")) || 
					body.Contains("Usuário inválido"))
					return;

				var _currentVersion = Assembly.GetEntryAssembly().GetName().Version;
				var _version = $"{_currentVersion.Major}.{_currentVersion.Minor}.{_currentVersion.Build}";

				// Line breaks in the error text become <br> so a stack trace keeps its lines in
				// the HTML; the timestamp is local time.
				var _body = "<html><head></head><body>" +
							"<div style=\"font-family: Verdana; font-size: 12pt;\">" +
							"<p>Ocorreu um erro no Integrador Beltaro ERP para Beltaro Zenratix às " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + "</p>" +
							"<p><b>Versão:</b> " + _version + "</p>" +
							"<p><b>Usuário:</b> " + userName + "</p>" +
							"<p><b>Erro:</b><br></p>" +
									   $"<p>{ body.Replace("\r\n", "<br>")}<br></p>" +
							"</div>" +
							"<br><br></body></html>";

                // These are sent as form fields; the same HTML goes into both bodyHtml and
                // bodyText.
                var _values = new
                {
                    username = "notify@sender.example",
                    apikey = "YOUR_API_KEY",
                    from = "admin@sender.example",
                    fromName = "Integrador Beltaro ERP para Beltaro Zenratix",
                    subject = subject,
                    bodyHtml = _body,
                    bodyText = _body,
                    to = "dev@sender.example"
                };

                WebClient wb = null;
                if (useProxy)
                {
                    // The credentials are set on the shared default proxy object, so every later
                    // request that uses that proxy carries them too.
                    if (WebRequest.DefaultWebProxy != null) WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                    wb = new WebClient { Proxy = WebRequest.DefaultWebProxy };
                }
                else
                {                    
                    // This request alone goes out without a proxy. The process-wide default
                    // proxy is left as it is for every later WebRequest in the process.
                    wb = new WebClient { Proxy = null };
                }					                    

                // Any failure, including in building the message, ends in the empty catch below.
                // Callers never see an exception from this method.
                // The appSettings key ElasticEmailUrl, when present, is the address instead of the one below.
                var url = ConfigurationManager.AppSettings["ElasticEmailUrl"];
                // UploadValues posts the fields as a form. The response is not inspected, so a
                // rejected send looks the same as a delivered one.
                var result = wb.UploadValues(string.IsNullOrEmpty(url) ? "https://api.elasticemail.com/mailer/send" : url, _values.AsNameValueCollection());
            }
            catch { }
        }
    }
}
