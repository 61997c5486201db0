using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;

namespace VALSATRA.LISWeb
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();
            WebApiConfig.Register(GlobalConfiguration.Configuration);
            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            RouteConfig.RegisterRoutes(RouteTable.Routes);
            CompiledViewEngine.Register(ViewEngines.Engines);
        }
    }
}
