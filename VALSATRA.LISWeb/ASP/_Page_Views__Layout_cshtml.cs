/*
 * Renders the shared HTML shell that wraps every page using this layout. It writes, in order, the
 * head with stylesheets, a header with company details from WebAppSettings and a three-link menu,
 * the child view's output, a footer, and finally the script tags and inline jQuery. Execute
 * alternates literal markup with values passed to Write, which HTML-encodes them. The private
 * WriteTextAttribute helper writes a quoted attribute only when its value is non-null. The menu
 * links carry PageTitleContant titles, and a closing script highlights the link whose title equals
 * ViewBag.ShortTitle, so a view sets ShortTitle to one of those constants to mark its menu item.
 */
using System;
using System.Web.Mvc;
using VALSATRA.LISWeb.Configuration;
using VALSATRA.LISWeb.Contants;

namespace ASP
{
    /// <summary>
    /// This attribute maps the class to ~/Views/_Layout.cshtml, so views that name that layout path
    /// are rendered through this class.
    /// </summary>
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/_Layout.cshtml")]
    public class _Page_Views__Layout_cshtml : WebViewPage<object>
    {
        /// <summary>
        /// Output goes straight to the response writer in call order, so the literal chunks must
        /// stay in sequence or the tag nesting breaks.
        /// </summary>
        public override void Execute()
        {
            WriteLiteral("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n    <title>");
            // MVC runs the child view before its layout, so a ShortTitle the view assigned to
            // ViewBag is already set when this line runs.
            Write(ViewBag.ShortTitle);
            WriteLiteral("</title>\r\n    <meta name=\"viewport\" content=\"width=device-width, initial-scale=1\">\r\n" +
                "    <meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />\r\n    \r\n" +
                "    <link href=\"/Content/Styles/css/bootstrap.css\" rel='stylesheet' type='text/css' />\r\n" +
                "    <!-- Custom Theme files -->\r\n" +
                "    <link href=\"/Content/Styles/css/style.css\" rel='stylesheet' type='text/css' />\r\n" +
                "    <!-- jQuery (necessary for Bootstrap's JavaScript plugins) -->\r\n    \r\n" +
                "     <!-- Custom Theme files -->\r\n" +
                "    <link href='//fonts.googleapis.com/css?family=Open+Sans:300,400,600,700,800' rel='stylesheet' type='text/css'>\r\n" +
                "    <link href=\"/Content/Styles/css/magnific-popup.css\" rel=\"stylesheet\" type=\"text/css\">\r\n" +
                "    <!-- Add fancyBox main JS and CSS files -->\r\n" +
                "    <link href=\"/Content/Styles/css/jquery-ui-1.11.4.custom/jquery-ui.css\" rel=\"stylesheet\" type=\"text/css\">\r\n    \r\n" +
                "</head>\r\n<body>\r\n" +
                "    <div class=\"wrap-container\">\r\n" +
                "        <div class=\"content\">\r\n" +
                "            <div class=\"header\">\r\n" +
                "                <div class=\"logo\">\r\n" +
                "                    <img");
            // Href turns the "~" path into a URL relative to the application root, so the image
            // still resolves when the site runs under a virtual directory.
            WriteTextAttribute("src", Href("~/images/logo.png"));
            WriteLiteral(" alt=\"\" />\r\n                    <h1>");
            // Company settings go through Write, so any markup characters in the configured text
            // appear as plain text rather than as tags.
            Write(WebAppSettings.CompanyName);
            WriteLiteral("</h1>\r\n                    <p><b>Địa chỉ:</b> ");
            Write(WebAppSettings.CompanyAddress);
            WriteLiteral("</p>\r\n                    <p><b>Điện thoại:</b> ");
            Write(WebAppSettings.CompanyTel);
            WriteLiteral(" - <b>Hotline (Zalo):</b> ");
            Write(WebAppSettings.CompanyHotline);
            WriteLiteral("</p>\r\n                    <p></p>\r\n                </div>\r\n" +
                "                <div class=\"header-home\">\r\n" +
                "                    <div class=\"fixed-header\">\r\n" +
                "                        <div class=\"h_menu4\">\r\n" +
                "                            <!-- start h_menu4 -->\r\n" +
                "                            <a class=\"toggleMenu\" href=\"#\">Menu</a>\r\n" +
                "                            <ul class=\"nav\">\r\n" +
                "                                <li><a href=\"http://results.example/\"");
            // This title value is what the active-menu script near the end of Execute compares
            // ViewBag.ShortTitle against.
            WriteTextAttribute("title", PageTitleContant.HomePageFullName);
            WriteLiteral(">");
            Write(WebAppSettings.Home);
            WriteLiteral("</a></li>\r\n                                <li><a href=\"http://results.example/huong-dan-tra-cuu-ket-qua/\" target=\"_blank\"");
            WriteTextAttribute("title", PageTitleContant.GuidViewResult);
            WriteLiteral(">");
            Write(WebAppSettings.HdXemKetQua);
            WriteLiteral("</a></li>\r\n                                <li><a href=\"http://results.example/about\" target=\"_blank\"");
            WriteTextAttribute("title", PageTitleContant.AboutUsFullName);
            WriteLiteral(">");
            Write(WebAppSettings.AboutUs);
            WriteLiteral("</a></li>\r\n\r\n                            </ul>\r\n\r\n" +
                "                        </div><!-- end h_menu4 -->\r\n" +
                "                    </div>\r\n" +
                "                </div>\r\n\r\n");
            WriteLiteral("                ");
            // RenderBody inserts the child view's rendered output at this point, inside the
            // content div. The framework requires a layout page to call it.
            Write(RenderBody());
            WriteLiteral("\r\n            </div>\r\n        </div>\r\n" +
                "        <div class=\"footer\">\r\n" +
                "            <div class=\"container\">\r\n" +
                "                <div class=\"copy\">\r\n" +
                "                    <p>");
            Write(WebAppSettings.CompanyName);
            WriteLiteral("</p>\r\n                    <p>Địa chỉ: ");
            Write(WebAppSettings.CompanyAddress);
            WriteLiteral("</p>\r\n                    <br />\r\n                    <p>&copy; Copyright ");
            Write(DateTime.Now.Year);
            WriteLiteral(". All rights reserved</p>\r\n                </div>\r\n" +
                "                <ul class=\"footer_social\">\r\n" +
                "                    <li><a href=\"#\"> <i class=\"fb\"> </i> </a></li>\r\n" +
                "                    <li><a href=\"#\"> <i class=\"pin\"> </i> </a></li>\r\n" +
                "                    <li><a href=\"#\"> <i class=\"linkedin\"> </i> </a></li>\r\n" +
                "                    <li><a href=\"#\"> <i class=\"google\"> </i> </a></li>\r\n" +
                "                    <li><a href=\"#\"> <i class=\"tw\"> </i> </a></li>\r\n" +
                "                </ul>\r\n" +
                "                <div class=\"clearfix\"> </div>\r\n" +
                "            </div>\r\n" +
                "            <a href=\"#\" id=\"toTop\" style=\"display: block;\"> <span id=\"toTopHover\" style=\"opacity: 1;\"> </span></a>\r\n" +
                "        </div>\r\n" +
                "    </div>\r\n         \r\n\r\n" +
                "            <script type=\"application/x-javascript\"> addEventListener(\"load\", function() { setTimeout(hideURLbar, 0); }, false); function hideURLbar(){ window.scrollTo(0,1); } </script>\r\n" +
                "            <script");
            // jQuery is included before the plugin scripts and the inline blocks because each of
            // them calls $ as soon as it loads.
            WriteTextAttribute("src", Href("~/Content/Styles/js/jquery-1.11.1.min.js"));
            WriteLiteral("></script>\r\n            <script");
            WriteTextAttribute("src", Href("~/Content/Styles/js/jquery.magnific-popup.js"));
            WriteLiteral(" type=\"text/javascript\"></script>\r\n            <script");
            WriteTextAttribute("src", Href("~/Content/Styles/js/jquery-ui.js"));
            // UItoTop is defined by move-top.js, which is included further down. The call still
            // works because jQuery runs ready callbacks only after the whole document, including
            // those later script tags, has been parsed.
            WriteLiteral(" type=\"text/javascript\"></script>\r\n" +
                "            <script>\r\n" +
                "                $(document).ready(function () {\r\n" +
                "                    $().UItoTop({ easingType: 'easeOutQuart' });\r\n\r\n" +
                "                });\r\n" +
                "                $(document).ready(function () {\r\n" +
                "                    $('.popup-with-zoom-anim').magnificPopup({\r\n" +
                "                        type: 'inline',\r\n" +
                "                        fixedContentPos: false,\r\n" +
                "                        fixedBgPos: true,\r\n" +
                "                        overflowY: 'auto',\r\n" +
                "                        closeBtnInside: true,\r\n" +
                "                        preloader: false,\r\n" +
                "                        midClick: true,\r\n" +
                "                        removalDelay: 300,\r\n" +
                "                        mainClass: 'my-mfp-zoom-in'\r\n" +
                "                    });\r\n" +
                "                });\r\n" +
                "            </script>\r\n" +
                "            <script type=\"text/javascript\"");
            WriteTextAttribute("src", Href("~/Content/Styles/js/move-top.js"));
            WriteLiteral("></script>\r\n            <script type=\"text/javascript\"");
            WriteTextAttribute("src", Href("~/Content/Styles/js/easing.js"));
            WriteLiteral("></script>\r\n            <script type=\"text/javascript\"");
            WriteTextAttribute("src", Href("~/Content/Styles/js/nav.js"));
            // The first inline block makes links with class "scroll" animate to their hash target
            // over 1000 ms. The sticky-nav block records the header's offset once at ready and
            // toggles the "fixed" class whenever the scroll position reaches that offset.
            WriteLiteral("></script>\r\n" +
                "            <script type=\"text/javascript\">\r\n" +
                "                jQuery(document).ready(function ($) {\r\n" +
                "                    $(\".scroll\").click(function (event) {\r\n" +
                "                        event.preventDefault();\r\n" +
                "                        $('html,body').animate({ scrollTop: $(this.hash).offset().top }, 1000);\r\n" +
                "                    });\r\n" +
                "                });\r\n" +
                "            </script>\r\n" +
                "            <!--script-->\r\n" +
                "            <!-- script-for sticky-nav -->\r\n" +
                "            <script>\r\n" +
                "                $(document).ready(function () {\r\n" +
                "                    var navoffeset = $(\".header-home\").offset().top;\r\n" +
                "                    $(window).scroll(function () {\r\n" +
                "                        var scrollpos = $(window).scrollTop();\r\n" +
                "                        if (scrollpos >= navoffeset) {\r\n" +
                "                            $(\".header-home\").addClass(\"fixed\");\r\n" +
                "                        } else {\r\n" +
                "                            $(\".header-home\").removeClass(\"fixed\");\r\n" +
                "                        }\r\n" +
                "                    });\r\n\r\n" +
                "                });\r\n" +
                "            </script>\r\n" +
                "            <!-- /script-for sticky-nav -->\r\n" +
                "            <script language=\"javascript\" type=\"text/javascript\">\r\n" +
                "        $(document).ready(function() {\r\n" +
                "            var currentActiveMenu = $(\"div.h_menu4 ul li a[title='");
            // ShortTitle is inserted unencoded inside the quoted attribute selector. For example,
            // if it equals PageTitleContant.AboutUsFullName, the About link is selected, its li
            // gets "active" and that class is removed from the other items. If no title matches,
            // the selection is empty and no menu item changes.
            Write(Html.Raw(ViewBag.ShortTitle));
            WriteLiteral("']\");\r\n" +
                "            currentActiveMenu.parent().addClass(\"active\");\r\n" +
                "            currentActiveMenu.parent().siblings().removeClass(\"active\");\r\n\r\n" +
                "        });\r\n\r\n" +
                "            </script>\r\n\r\n\r\n");
            WriteLiteral("            ");
            // The "scripts" section is optional, so a view that does not define it renders nothing
            // here. It is placed after the jQuery includes so that section scripts can use $.
            Write(RenderSection("scripts", false));
            WriteLiteral("\r\n</body>\r\n</html>\t\t");
        }

        /// <summary>
        /// The helper writes the leading space, the name and the opening quote raw, and encodes
        /// only the value through Write. For example, ("src", "/images/logo.png") produces `
        /// src="/images/logo.png"`. A null value returns early, so the attribute is omitted
        /// entirely instead of being written empty.
        /// </summary>
        private void WriteTextAttribute(string name, object value)
        {
            if (value == null)
            {
                return;
            }
            WriteLiteral(" " + name + "=\"");
            Write(value);
            WriteLiteral("\"");
        }
    }
}
