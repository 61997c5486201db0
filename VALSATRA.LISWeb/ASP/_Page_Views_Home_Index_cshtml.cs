/*
 * Renders the result-lookup home page inside the shared layout and attaches the script that checks
 * the entered values and opens the result in a popup. Execute sets the layout, then writes the
 * markup in document order: a heading and a description from WebAppSettings, a date field, a code
 * field, a birth-year field, a button and an empty result div. The code and year fields show
 * setting values as placeholder text, which focus clears and blur restores. The script reaches
 * these elements by their ids, so an id changed here must also be changed in the script.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    /// <summary>
    /// Ties the class to ~/Views/Home/Index.cshtml, the virtual path that resolves to this class
    /// for the home Index view.
    /// </summary>
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Home/Index.cshtml")]
    public class _Page_Views_Home_Index_cshtml : System.Web.Mvc.WebViewPage<dynamic> {

        #line hidden

        #pragma warning disable 1998
        /// <summary>
        /// Empty, because everything the page outputs is set up in Execute. The factory in __ASP
        /// creates instances through this parameterless constructor.
        /// </summary>
        public _Page_Views_Home_Index_cshtml() {
        }

        /// <summary>
        /// Gets the ApplicationInstance value for the current HttpContext
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                // The explicit cast throws InvalidCastException when the running application
                // object is not a global_asax. A null application instance passes through as null.
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the body in one pass from top to bottom. Each WriteLiteral appends fixed markup,
        /// and each Write or WriteAttribute inserts a setting value, so reordering the calls
        /// reorders the HTML. The script is not written into the body but is registered as a
        /// section at the end.
        /// </summary>
        public override void Execute() {

// The body written below is rendered inside this layout, which also decides where the 'scripts'
// section defined at the end appears.
Layout = "~/Views/_Layout.cshtml";

WriteLiteral("\r\n");

WriteLiteral("<div class=\"header_bottom\" id=\"home\" style=\"margin:auto;\">\r\n    <div");

WriteLiteral(" class=\"container\"");

WriteLiteral(">\r\n        ");

WriteLiteral("\r\n        <div");

WriteLiteral(" class=\"col-sm-5 header_right\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"header_box\"");

WriteLiteral(">\r\n                <h1>");

          
                 // Write HTML-encodes a string setting, so any markup stored in TraCuuKQ shows as
                 // literal characters in the heading.
                 Write(VALSATRA.LISWeb.Configuration.WebAppSettings.TraCuuKQ);

                
WriteLiteral("</h1>\r\n                <form>\r\n                    <ul");

WriteLiteral(" class=\"form_lock\"");

WriteLiteral(">\r\n                        <li><i");

WriteLiteral(" class=\"lock\"");

WriteLiteral("> </i></li>\r\n                        <li");

WriteLiteral(" class=\"lock_desc\"");

WriteLiteral(">\r\n                            <p>\r\n");

WriteLiteral("                                ");

            
                 // The same encoding applies to the CommentTraCuu description text.
                 Write(VALSATRA.LISWeb.Configuration.WebAppSettings.CommentTraCuu);

                            
WriteLiteral("\r\n                            </p>\r\n                        </li>\r\n\r\n                    </ul>\r\n                    <div");

WriteLiteral(" class=\"clearfix\"");

// Unlike the two fields below, the date field has no placeholder and no focus or blur handlers.
// Its value comes only from the datepicker or from typing.
WriteLiteral("> </div>\r\n                    <input id=\"txtTestingDate\" type=\"text\"");

WriteLiteral(" class=\"text\"");

WriteLiteral(" />\r\n                    <input id=\"txtTestingCode\" type=\"text\"");

WriteLiteral(" class=\"text\"");

// The placeholder text is the SoBienLai setting. In each part, the final flag marks whether it is
// fixed markup (true, written as is) or a value (false, HTML-encoded).
WriteAttribute("value", Tuple.Create(" value=\"", 963)
, Tuple.Create("\"", 996)
, Tuple.Create(Tuple.Create("", 971), Tuple.Create<System.Object, System.Int32>(VALSATRA.LISWeb.Configuration.WebAppSettings.SoBienLai, 971), false)
);

// Focus clears the field unconditionally, so a code the user has already typed is erased if they
// click back into the field.
WriteLiteral(" onfocus=\"this.value = \'\';\"");

// Blur writes the SoBienLai text back only when the field was left empty. As a result, an unedited
// field always carries the placeholder into the lookup checks.
WriteAttribute("onblur", Tuple.Create(" onblur=\"", 1024)
, Tuple.Create("\"", 1101)
, Tuple.Create(Tuple.Create(" ", 1033), Tuple.Create("if", 1034), true)
, Tuple.Create(Tuple.Create(" ", 1036), Tuple.Create("(this.value", 1037), true)
, Tuple.Create(Tuple.Create(" ", 1048), Tuple.Create("==", 1049), true)
, Tuple.Create(Tuple.Create(" ", 1051), Tuple.Create("\'\')", 1052), true)
, Tuple.Create(Tuple.Create(" ", 1055), Tuple.Create("{", 1056), true)
, Tuple.Create(Tuple.Create(" ", 1057), Tuple.Create("this.value", 1058), true)
, Tuple.Create(Tuple.Create(" ", 1068), Tuple.Create("=", 1069), true)
, Tuple.Create(Tuple.Create(" ", 1070), Tuple.Create("\'", 1071), true)
, Tuple.Create(Tuple.Create("", 1072), Tuple.Create<System.Object, System.Int32>(VALSATRA.LISWeb.Configuration.WebAppSettings.SoBienLai, 1072), false)
, Tuple.Create(Tuple.Create("", 1097), Tuple.Create("\';", 1097), true)
, Tuple.Create(Tuple.Create(" ", 1099), Tuple.Create("}", 1100), true)
);

// The birth-year field repeats the code field's pattern, with the Age setting as its placeholder.
WriteLiteral(" />\r\n                    <input id=\"txtAge\" type=\"text\"");

WriteLiteral(" class=\"text\"");

WriteAttribute("value", Tuple.Create(" value=\"", 1170)
, Tuple.Create("\"", 1197)
, Tuple.Create(Tuple.Create("", 1178), Tuple.Create<System.Object, System.Int32>(VALSATRA.LISWeb.Configuration.WebAppSettings.Age, 1178), false)
);

WriteLiteral(" onfocus=\"this.value = \'\';\"");

// As with the code field, an empty field gets the Age text back on blur, while a typed year is
// kept.
WriteAttribute("onblur", Tuple.Create(" onblur=\"", 1225)
, Tuple.Create("\"", 1296)
, Tuple.Create(Tuple.Create(" ", 1234), Tuple.Create("if", 1235), true)
, Tuple.Create(Tuple.Create(" ", 1237), Tuple.Create("(this.value", 1238), true)
, Tuple.Create(Tuple.Create(" ", 1249), Tuple.Create("==", 1250), true)
, Tuple.Create(Tuple.Create(" ", 1252), Tuple.Create("\'\')", 1253), true)
, Tuple.Create(Tuple.Create(" ", 1256), Tuple.Create("{", 1257), true)
, Tuple.Create(Tuple.Create(" ", 1258), Tuple.Create("this.value", 1259), true)
, Tuple.Create(Tuple.Create(" ", 1269), Tuple.Create("=", 1270), true)
, Tuple.Create(Tuple.Create(" ", 1271), Tuple.Create("\'", 1272), true)
, Tuple.Create(Tuple.Create("", 1273), Tuple.Create<System.Object, System.Int32>(VALSATRA.LISWeb.Configuration.WebAppSettings.Age, 1273), false)
, Tuple.Create(Tuple.Create("", 1292), Tuple.Create("\';", 1292), true)
, Tuple.Create(Tuple.Create(" ", 1294), Tuple.Create("}", 1295), true)
);

WriteLiteral(" />\r\n                    <label");

WriteLiteral(" class=\"fa-btn btn2 btn-2 btn-1e\"");

WriteLiteral("><input");

WriteLiteral(" type=\"button\"");

// Because the type is button, a click never submits the enclosing form. The lookup runs only
// through the click handler bound to btnViewResult. The button's label is the XemKetQua setting.
WriteAttribute("value", Tuple.Create(" value=\"", 1382)
, Tuple.Create("\"", 1415)
, Tuple.Create(Tuple.Create("", 1390), Tuple.Create<System.Object, System.Int32>(VALSATRA.LISWeb.Configuration.WebAppSettings.XemKetQua, 1390), false)
);

WriteLiteral(" id=\"btnViewResult\"");

WriteLiteral("></label>\r\n                </form>\r\n            </div>\r\n        </div>\r\n    </" +
"div>\r\n    <div");

WriteLiteral(" id=\"divResult\"");

WriteLiteral(" class=\"resultdata\"");

WriteLiteral(">\r\n\r\n    </div>\r\n</div>\r\n\r\n\r\n");

// DefineSection only stores this callback under the name 'scripts'. Its markup is written when the
// layout renders that section.
DefineSection("scripts", () => {

WriteLiteral("\r\n    <script ");

WriteLiteral("language=\"javascript\"");

// The script needs jQuery and its datepicker plugin loaded before this block runs. The checks run
// in the order date, code, year. The first one that fails focuses its field, shows an alert and
// returns false, which also cancels the Enter keypress, while a lookup that passes returns
// nothing. Every popup uses the same window name, 'Example Lab', so a second lookup made while the
// popup is still open loads into that window instead of opening another.
WriteLiteral(" type=\"text/javascript\"");

// The date is set to today on load, so the empty-date check only fires if the user clears it. The
// code and year checks first compare against fixed placeholder texts; those only match when the
// SoBienLai and Age settings hold the same strings. Otherwise the numeric checks still reject a
// placeholder left in the field. The year must be exactly four digits, so "0000" passes and "85"
// fails. The datepicker's 'dd/mm/yy' gives a four-digit year. Slashes become hyphens so the date
// fits as one path segment, e.g. 05/03/2024 becomes /ket-qua-xet-nghiem/05-03-2024/123/1990. The
// popup is centred in the opener. With innerWidth 1280 and width 1025, left is 127.5, and height
// equals the opener's inner height. If window.open returns null, a blocked-popup alert is shown
// instead. Each successful open replaces the opener's one resize listener, which keeps the popup
// at width 1025 and the opener's height, and removes itself at the first resize after the popup
// closes. Enter submits only from the code field.
WriteLiteral(">\r\n        $(document).ready(function () {\r\n" +
"            $('#txtTestingDate').datepicker({ dateFormat: 'dd/mm/yy' });\r\n" +
"            $('#txtTestingDate').datepicker('setDate', new Date());\r\n" +
"\r\n" +
"            var resizeListener = null;\r\n" +
"            function openResizableWindow(url, windowTitle, windowWidth, windowHeight) {\r\n" +
"                var windowLeft = (window.innerWidth - windowWidth) / 2;\r\n" +
"                var windowTop = (window.innerHeight - windowHeight) / 2;\r\n" +
"                var mywindow = window.open(url, 'Example Lab', 'location=1,status=1,scrollbars=1, maxwidth=' + windowWidth + ', width=' + windowWidth + ',height=' + windowHeight + ',left=' + windowLeft + ',top=' + windowTop + ',resizable = no');\r\n" +
"\r\n" +
"                if (mywindow) {\r\n" +
"                    mywindow.focus();\r\n" +
"\r\n" +
"                    window.removeEventListener('resize', resizeListener);\r\n" +
"                    resizeListener = function () {\r\n" +
"                        if (!mywindow.closed) {\r\n" +
"                            mywindow.resizeTo(windowWidth, window.innerHeight);\r\n" +
"                        } else {\r\n" +
"                            window.removeEventListener('resize', resizeListener);\r\n" +
"                        }\r\n" +
"                    };\r\n" +
"                    window.addEventListener('resize', resizeListener);\r\n" +
"                } else {\r\n" +
"                    alert(\"Trình duyệt của bạn đã chặn cửa sổ popup. Vui lòng cấp quyền cho trình duyệt để hiển thị cửa sổ.\");\r\n" +
"                }\r\n" +
"            }\r\n" +
"            function isNumeric(str) {\r\n" +
"                return /^\\d+$/.test(str);\r\n" +
"            }\r\n" +
"            function isNumericYear(str) {\r\n" +
"                return /^\\d{4}$/.test(str);\r\n" +
"            }\r\n" +
"            function replace(inputString, find, replaceWith) {\r\n" +
"                return inputString.replace(new RegExp(find, 'g'), replaceWith);\r\n" +
"            }\r\n" +
"            function getResult() {\r\n" +
"                var testDate = $('#txtTestingDate').val();\r\n" +
"                var testCode = $('#txtTestingCode').val();\r\n" +
"                var age = $('#txtAge').val();\r\n" +
"\r\n" +
"                if (testDate === '') {\r\n" +
"                    $('#txtTestingDate').focus();\r\n" +
"                    alert('Vui lòng chọn ngày xét nghiệm!');\r\n" +
"                    return false;\r\n" +
"                }\r\n" +
"                if (testCode === 'Mã số xét nghiệm') {\r\n" +
"                    $('#txtTestingCode').focus();\r\n" +
"                    alert('Vui lòng nhập mã số xét nghiệm!');\r\n" +
"                    return false;\r\n" +
"                }\r\n" +
"                if (!isNumeric(testCode)) {\r\n" +
"                    $('#txtTestingCode').focus();\r\n" +
"                    alert('Mã xét nghiệm không hợp lệ!');\r\n" +
"                    return false;\r\n" +
"                }\r\n" +
"                if (age === 'Năm sinh') {\r\n" +
"                    $('#txtAge').focus();\r\n" +
"                    alert('Vui lòng nhập năm sinh!');\r\n" +
"                    return false;\r\n" +
"                }\r\n" +
"                if (!isNumericYear(age)) {\r\n" +
"                    $('#txtAge').focus();\r\n" +
"                    alert('Năm sinh không hợp lệ!');\r\n" +
"                    return false;\r\n" +
"                }\r\n" +
"                //$(\"#divResult\").html('');\r\n" +
"                //$(\"#divResult\").load(\"Home/GetResult\",\r\n" +
"                //{\r\n" +
"                //    testingDate: testDate,\r\n" +
"                //    testingCode: testCode\r\n" +
"                //});\r\n" +
"                // Chuyển định dạng ngày\r\n" +
"                var formattedTestDate = replace(testDate, '/', '-');\r\n" +
"                // Sử dụng hàm để mở cửa sổ co giãn theo chiều cao màn hình\r\n" +
"                //var url = 'Home/GetResult?testingDate=' + testDate + '&testingCode=' + testCode;\r\n" +
"                var url = '/ket-qua-xet-nghiem/' + formattedTestDate + '/' + testCode + '/' + age;\r\n" +
"                var windowTitle = 'Example Lab';\r\n" +
"                var windowWidth = 1025;\r\n" +
"\r\n" +
"                var initialWindowHeight = window.innerHeight;\r\n" +
"                openResizableWindow(url, windowTitle, windowWidth, initialWindowHeight);\r\n" +
"            }\r\n" +
"            \r\n" +
"            $('#btnViewResult').click(function () {\r\n" +
"                return getResult();\r\n" +
"            });\r\n" +
"           \r\n" +
"            $('#txtTestingCode').keypress(function (e) {\r\n" +
"                if (e.keyCode === 13) {\r\n" +
"                    return getResult();\r\n" +
"                }\r\n" +
"            });\r\n" +
"        });\r\n" +
"    </script>\r\n");

});

        }
    }
}
