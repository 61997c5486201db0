/*
 * Declares one void operation that takes a contact message's name, email, subject and body.
 */
using System.Runtime.Remoting.Messaging;
using System.Web;


namespace VALSATRA.LISWeb.Services.Company
{
    public interface ICompanyService
    {
        void ContactUs(string name, string email, string subject, string message);
    }
}
