using VALSATRA.LISWeb.Configuration;

namespace VALSATRA.LISWeb.Contants
{
    public class PageTitleContant
    {
        public const string HomePageShortName = "Home";
        /// <summary>
        /// Static fields are built once, at first use of this type. A later config change is not
        /// picked up, and a missing name leaves the title starting with " - ".
        /// </summary>
        public static string HomePageFullName = $"{WebAppSettings.CompanyName} - {WebAppSettings.Home}";
        public static string AboutUsFullName = $"{WebAppSettings.CompanyName} - {WebAppSettings.AboutUs}";
        public const string AboutUsShortName = "AboutUs";
        public const string ContactUsFullName = "DEMO CLINIC - Liên Hệ";
        public const string ContactUsShortName = "ContactUs";
        public const string CustomerFullName = "DEMO CLINIC - Khách Hàng";
        public const string CustomerShortName = "Customer";
        public const string ProductFullName = "DEMO CLINIC - Sản Phẩm";
        public const string ProductShortName = "Product";
        public static string GuidViewResult = $"{WebAppSettings.CompanyName} - {WebAppSettings.HdXemKetQua}";
    }
}
