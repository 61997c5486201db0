using System.Web.Mvc;
using VALSATRA.LISWeb.Configuration;

namespace ASP
{
    /// <summary>
    /// Contact page inside the layout: the company's details and a form with name, e-mail,
    /// subject and message that posts to /Company/SendMailToUs.
    /// </summary>
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Company/ContactUs.cshtml")]
    public class _Page_Views_Company_ContactUs_cshtml : WebViewPage<object>
    {
        public override void Execute()
        {
            Layout = "~/Views/_Layout.cshtml";
            WriteLiteral("\r\n<div class=\"container\">\r\n    <h2>");
            Write(ViewBag.ShortTitle);
            WriteLiteral("</h2>\r\n    <p><b>Địa chỉ:</b> ");
            Write(WebAppSettings.CompanyAddress);
            WriteLiteral("</p>\r\n    <p><b>Điện thoại:</b> ");
            Write(WebAppSettings.CompanyTel);
            WriteLiteral(" - <b>Fax:</b> ");
            Write(WebAppSettings.CompanyFax);
            WriteLiteral(" - <b>Hotline (Zalo):</b> ");
            Write(WebAppSettings.CompanyHotline);
            WriteLiteral("</p>\r\n" +
                "    <form method=\"post\" action=\"/Company/SendMailToUs\">\r\n" +
                "        <p><input type=\"text\" name=\"name\" placeholder=\"Họ tên\" /></p>\r\n" +
                "        <p><input type=\"email\" name=\"email\" placeholder=\"Email\" /></p>\r\n" +
                "        <p><input type=\"text\" name=\"subject\" placeholder=\"Tiêu đề\" /></p>\r\n" +
                "        <p><textarea name=\"message\" rows=\"6\" placeholder=\"Nội dung\"></textarea></p>\r\n" +
                "        <p><input type=\"submit\" value=\"Gửi\" /></p>\r\n" +
                "    </form>\r\n</div>\r\n");
        }
    }
}
