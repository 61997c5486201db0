/*
 * Creates the two home view pages by plain construction. Each static method returns a new page
 * instance typed as object, and the private constructor keeps the class itself from being
 * instantiated.
 */
namespace __ASP {
    using System.Web;
    using System.Web.UI;
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    internal class FastObjectFactory_app_web_gm0sqwnw {
        
        private FastObjectFactory_app_web_gm0sqwnw() {
        }
        
        private static object Create_ASP__Page_Views_Home__TestResult_cshtml() {
            return new ASP._Page_Views_Home__TestResult_cshtml();
        }
        
        private static object Create_ASP__Page_Views_Home_Index_cshtml() {
            return new ASP._Page_Views_Home_Index_cshtml();
        }
    }
}
