using System;
using System.Net;
using System.Net.Mail;
using VALSATRA.Common.Converter;
using VALSATRA.LISWeb.Configuration;

namespace VALSATRA.LISWeb.Services.Company
{
    public class CompanyService : ICompanyService
    {
        /// <summary>
        /// Send an email to the company email address to contact with company from website
        /// </summary>
        /// <param name="name">The Name of the person sent contact email</param>
        /// <param name="email">The email of the person sent contact email</param>
        /// <param name="subject">The subject of contact email</param>
        /// <param name="message">The message of contact email</param>
        public void ContactUs(string name, string email, string subject, string message)
        {
            using (var mail = new MailMessage())
            using (var smtpServer = new SmtpClient(WebAppSettings.EmailSmtp))
            {
                smtpServer.Credentials = new NetworkCredential(WebAppSettings.CompanyEmail, WebAppSettings.CompanyEmailPassword);
                smtpServer.Port = WebAppSettings.EmailPort;
                mail.From = new MailAddress(email, name);
                mail.To.Add(WebAppSettings.CompanyEmail);
                mail.Subject = subject;
                mail.Body = message;
                smtpServer.Send(mail);
            }
        }
    }
}
