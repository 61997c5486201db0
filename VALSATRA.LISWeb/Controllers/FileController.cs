using System.Web;
using System.Web.Mvc;
using VALSATRA.LISWeb.Services.Home;

namespace VALSATRA.LISWeb.Controllers
{
    public class FileController : Controller
    {
        private readonly IHomeService _homeService = new HomeService();
        /// <summary>
        /// Reachable only by POST.
        /// </summary>
        [HttpPost]
        public ActionResult GeneratePdf()
        {
            return View();
        }

        /// <summary>
        /// Both lookups answer 404. A null PdfName still yields the file name ".pdf".
        /// </summary>
        public ActionResult DownloadPdf(string sampleId, string testCode)
        {
            var model = _homeService.GetTestDetailModel(sampleId, testCode);
            if (model != null)
            {
                var pdfData = model.PdfData;
                if (pdfData != null)
                {
                    return File(pdfData, "application/pdf", model.PdfName + ".pdf");
                }
                else
                {
                    return HttpNotFound("PDF data not found.");
                }
            }
            else
            {
                return HttpNotFound("TestDetailModel data not found in session.");
            }
        }

    }
}
