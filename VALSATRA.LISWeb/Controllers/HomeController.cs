using System.Web;
using System.Web.Mvc;
using VALSATRA.LISWeb.Contants;
using VALSATRA.LISWeb.Models.TestingResult;
using VALSATRA.LISWeb.Services.Home;

namespace VALSATRA.LISWeb.Controllers
{
    public class HomeController : Controller
    {
        private readonly IHomeService _homeService = new HomeService();
        /// <summary>
        /// Both titles get the full name, so the short name constant is not used here.
        /// </summary>
        public ActionResult Index()
        {
            ViewBag.ShortTitle = PageTitleContant.HomePageFullName;
            ViewBag.FullTitle = PageTitleContant.HomePageFullName;
            return View("~/Views/Home/Index.cshtml");
        }

        /// <summary>
        /// Returns a partial view, so the result is meant to be placed inside another page.
        /// </summary>
        public ActionResult GetResult(string testingDate, string testingCode,string age)
        {
            var data = _homeService.GetTestingResults(testingDate, testingCode,age);
            return PartialView("~/Views/Home/_TestResult.cshtml", data);
            
        }
    }
}
