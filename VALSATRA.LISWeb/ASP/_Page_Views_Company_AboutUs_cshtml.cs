using System.Web.Mvc;
using VALSATRA.LISWeb.Configuration;

namespace ASP
{
    /// <summary>
    /// About-us page inside the layout: the page's full title and the company's name, address,
    /// telephone, fax and hotline.
    /// </summary>
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Company/AboutUs.cshtml")]
    public class _Page_Views_Company_AboutUs_cshtml : WebViewPage<object>
    {
        public override void Execute()
        {
            Layout = "~/Views/_Layout.cshtml";
            WriteLiteral("\r\n<div class=\"container\">\r\n    <h2>");
            Write(ViewBag.FullTitle);
            WriteLiteral("</h2>\r\n    <h3>");
            Write(WebAppSettings.CompanyName);
            WriteLiteral("</h3>\r\n    <p><b>Địa chỉ:</b> ");
            Write(WebAppSettings.CompanyAddress);
            WriteLiteral("</p>\r\n    <p><b>Điện thoại:</b> ");
            Write(WebAppSettings.CompanyTel);
            WriteLiteral(" - <b>Fax:</b> ");
            Write(WebAppSettings.CompanyFax);
            WriteLiteral("</p>\r\n    <p><b>Hotline (Zalo):</b> ");
            Write(WebAppSettings.CompanyHotline);
            WriteLiteral("</p>\r\n</div>\r\n");
        }
    }
}
