/*
 * Takes a visitor's contact form as JSON over an anonymous POST and mails it through the SMTP
 * server stored in the tab module's settings. SendForm looks up those settings by the TabModuleId
 * that the caller sends. It then configures an SmtpClient and a MailMessage from them and joins
 * name, email, phone and message into a plain-text body. Any exception becomes a 500 response
 * whose content is the exception message. That includes a missing SMTP_Server setting, a null body
 * or a refused connection.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Http;
using System.Net.Mail;
using System.Web.Http;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Web.Api;

namespace CytaNia.Modules.ContactForm.WebAPI
{
    public class ContactFormController : DnnApiController
    {
        #region Send Form
        [HttpPost]
        [AllowAnonymous]
        public HttpResponseMessage SendForm([FromBody] ContactMessage oMessage)
        {
            try
            {
                //Read the SMTP and email settings that the Settings page stored for this tab module
                Hashtable settings = new ModuleController().GetTabModuleSettings(oMessage.TabModuleId);
                //The SMTP server is a host or host:port
                string[] server = settings["SMTP_Server"].ToString().Split(':');
                // "mail.example.com:587" gives host mail.example.com and port 587. A bare host
                // keeps SmtpClient's default port, 25.
                using (SmtpClient smtp = new SmtpClient(server[0]))
                using (MailMessage mail = new MailMessage((string)settings["Email_FromAddress"], (string)settings["Email_ToAddress"]))
                {
                    if (server.Length > 1)
                        smtp.Port = int.Parse(server[1]);
                    // A missing setting, or any value other than "true" in any letter case, leaves
                    // SSL off.
                    smtp.EnableSsl = string.Equals((string)settings["SMTP_UseSSL"], "true", StringComparison.OrdinalIgnoreCase);
                    //"2" is clear text authentication, "0" none
                    if ((string)settings["SMTP_AuthenticationType"] == "2")
                        smtp.Credentials = new NetworkCredential((string)settings["SMTP_UserName"], (string)settings["SMTP_Password"]);

                    // A missing or empty BCC setting adds no blind copy.
                    if (!string.IsNullOrEmpty((string)settings["Email_BCCAddress"]))
                        mail.Bcc.Add((string)settings["Email_BCCAddress"]);
                    mail.Subject = oMessage.Subject;
                    mail.Body = "Name: " + oMessage.Name + "\r\nEmail: " + oMessage.Email + "\r\nPhone: " + oMessage.Phone + "\r\n\r\n" + oMessage.Message;
                    smtp.Send(mail);
                }
                return Request.CreateResponse(HttpStatusCode.OK, "");
            }
            catch (Exception exc)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, exc.Message);
            }
        }
        #endregion
    }

    #region ContactMessage
    public class ContactMessage
    {
        public int TabModuleId { get; set; }
        public string Name { get; set; }
        public string Subject { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Message { get; set; }
    }
    #endregion
}
