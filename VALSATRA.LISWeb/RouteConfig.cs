using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace VALSATRA.LISWeb
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            // The literal first segment keeps this route apart from Default.
            routes.MapRoute(
                name: "GetResult",
                url: "ket-qua-xet-nghiem/{testingDate}/{testingCode}/{age}",
                defaults: new { controller = "Home", action= "GetResult" }
            );
            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );
            // Default matches at most three segments, so four-segment download URLs fall through
            // to this route.
            routes.MapRoute(
                name: "DownloadPdf",
                url: "file/download/{sampleId}/{testCode}",
                defaults: new { controller = "File", action = "DownloadPdf" }
            );
        }
    }
}
