using System.Web.Mvc;
using VALSATRA.LISWeb.Configuration;

namespace ASP
{
    /// <summary>
    /// The page that POST /File/GeneratePdf returns, inside the layout.
    /// </summary>
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/File/GeneratePdf.cshtml")]
    public class _Page_Views_File_GeneratePdf_cshtml : WebViewPage<object>
    {
        public override void Execute()
        {
            Layout = "~/Views/_Layout.cshtml";
            WriteLiteral("\r\n<div class=\"container\">\r\n    <h2>");
            Write(WebAppSettings.TenPKQ);
            WriteLiteral("</h2>\r\n</div>\r\n");
        }
    }
}
