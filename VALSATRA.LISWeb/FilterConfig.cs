using System.Web;
using System.Web.Mvc;

namespace VALSATRA.LISWeb
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            // Unhandled action exceptions render the shared Error view when custom errors are
            // enabled.
            filters.Add(new HandleErrorAttribute());
        }
    }
}
