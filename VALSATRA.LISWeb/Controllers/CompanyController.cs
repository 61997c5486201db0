using System.Net.Mail;
using System.Web;
using System.Web.Mvc;
using VALSATRA.LISWeb.Contants;
using VALSATRA.LISWeb.Repositories.Home;
using VALSATRA.LISWeb.Services.Company;

namespace VALSATRA.LISWeb.Controllers
{
    public class CompanyController : Controller
    {
        private readonly ICompanyService _companyService;

        public CompanyController() : this(null) { }

        public CompanyController(CompanyService companyService)
        {
            _companyService = companyService ?? new CompanyService();
        }

        public ActionResult AboutUs()
        {
            ViewBag.ShortTitle = PageTitleContant.AboutUsFullName;
            ViewBag.FullTitle = PageTitleContant.AboutUsFullName;
            return View("~/Views/Company/AboutUs.cshtml");
        }
        public ActionResult ContactUs()
        {
            ViewBag.ShortTitle = PageTitleContant.ContactUsFullName;
            return View("~/Views/Company/ContactUs.cshtml");
        }

        public ActionResult SendMailToUs(string name, string email, string subject, string message)
        {
                _companyService.ContactUs(name, email, subject, message);
                return RedirectToAction("ContactUs");
        }
    }
}
