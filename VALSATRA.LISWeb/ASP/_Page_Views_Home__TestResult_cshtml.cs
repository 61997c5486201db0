namespace ASP {
    using System;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Home/_TestResult.cshtml")]
    public class _Page_Views_Home__TestResult_cshtml : System.Web.Mvc.WebViewPage<VALSATRA.LISWeb.Models.TestingResult.TestingResultDTO>
    {
        public _Page_Views_Home__TestResult_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 1 "..\..\Views\Home\_TestResult.cshtml"
  
    var dataModel = Model;
    if (dataModel == null)
    {

            
            #line default
            #line hidden

            
            #line 7 "..\..\Views\Home\_TestResult.cshtml"
    Layout = "~/Views/_Layout.cshtml";

            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" class=\"col-sm-5 header_right\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"header_box\"");

WriteLiteral(">\r\n            <h1>");

            
            #line 10 "..\..\Views\Home\_TestResult.cshtml"
           Write(VALSATRA.LISWeb.Configuration.WebAppSettings.KhongcoketquaTitle);

            
            #line default
            #line hidden
WriteLiteral("</h1>\r\n            <form>\r\n                <ul");

WriteLiteral(" class=\"form_lock\"");

WriteLiteral(">\r\n                    <li");

WriteLiteral(" class=\"lock_desc\"");

WriteLiteral(">\r\n                        <p");

WriteLiteral(" style=\"text-align:center; font-weight:500; font-size:14px;\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 13 "..\..\Views\Home\_TestResult.cshtml"
                       Write(VALSATRA.LISWeb.Configuration.WebAppSettings.Khongcoketqua);

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </p>\r\n                    </li>\r\n                    <li>\r\n                    <br />\r\n                        <p");

WriteLiteral(" style=\"text-align:center;\"");

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 713), Tuple.Create("\"", 757)
            
            #line 17 "..\..\Views\Home\_TestResult.cshtml"
, Tuple.Create(Tuple.Create("", 719), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Styles/images/no-results.png")
            
            #line default
            #line hidden
, 719), false)
);

WriteLiteral(" width=\"50%\"");

WriteLiteral(" /></p></li>\r\n                </ul>\r\n            </form>\r\n        </div>\r\n    </div>\r\n");

            
            #line 22 "..\..\Views\Home\_TestResult.cshtml"
}
else
{

            
            #line default
            #line hidden
WriteLiteral("    <link");

WriteLiteral(" href=\"/Content/Styles/css/style.css\"");

WriteLiteral(" rel=\'stylesheet\'");

WriteLiteral(" type=\'text/css\'");

WriteLiteral(" />\r\n");

WriteLiteral("    <div");

WriteLiteral(" id=\"divfullresult\"");

WriteLiteral(" align=\"center\"");

WriteLiteral(">\r\n        <style");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(">\r\n            body {\r\n                font-family: Arial, Helvetica, sans-serif;\r\n" +
"            }\r\n\r\n            table {\r\n                width: 98%;\r\n                margi" +
"n: 10px;\r\n            }\r\n\r\n                table thead td {\r\n                    font-weight" +
": bold;\r\n                }\r\n\r\n            .bold {\r\n                font-weight: bold" +
";\r\n            }\r\n\r\n            .center {\r\n                text-align: center !importa" +
"nt;\r\n            }\r\n\r\n            .right {\r\n                text-align: right !import" +
"ant;\r\n            }\r\n\r\n            .left {\r\n                text-align: left !importan" +
"t;\r\n            }\r\n\r\n            .leftbold {\r\n                text-align: left !importa" +
"nt;\r\n                font-weight: bold;\r\n            }\r\n\r\n            .batthuong {\r\n " +
"               text-align: center !important;\r\n                font-weight: bold;\r\n    " +
"        }\r\n\r\n            table#tbReportDetail {\r\n                font-size: 16px;\r\n      " +
"          border-collapse: collapse;\r\n                border-spacing: 0;\r\n            }\r\n\r" +
"\n            #tbReportDetail td, #tbReportDetail th {\r\n                border: 1px solid" +
" #ddd;\r\n                padding: 4px;\r\n            }\r\n\r\n            #tbReportDetail th {\r\n" +
"                text-align: center;\r\n            }\r\n\r\n            #tbReportDetail td {\r\n " +
"               text-align: left;\r\n            }\r\n\r\n            #tbReportDetail tr td.grou" +
"p {\r\n                background-color: #fff;\r\n            }\r\n\r\n            #tbReportDe" +
"tail th {\r\n                padding-top: 5px;\r\n                padding-bottom: 5px;\r\n      " +
"          background-color: #fff;\r\n                color: #000;\r\n            }\r\n\r\n            " +
"form_lock {\r\n                padding: 0;\r\n                margin: 0;\r\n                list-" +
"style: none;\r\n                text-align: left;\r\n            }\r\n\r\n            i.lock {\r\n " +
"               width: 20px;\r\n                height: 20px;\r\n                float: left;\r\n      " +
"          margin-right: 8px;\r\n            }\r\n\r\n            ul.form_lock li.lock_desc p {\r\n " +
"               color: #fff;\r\n                font-family: Arial, Helvetica, sans-serif;\r\n " +
"               font-size: 12px;\r\n                font-style: italic;\r\n            }\r\n        <" +
"/style>\r\n\r\n        <table");

WriteLiteral(" id=\"tbReportHeader\"");

WriteLiteral(">\r\n            <tr>\r\n                <td");

WriteLiteral(" style=\"width: 100%;\"");

WriteLiteral(" class=\"bold left\"");

WriteLiteral(" colspan=\"3\"");

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 3387), Tuple.Create("\"", 3438)
            
            #line 110 "..\..\Views\Home\_TestResult.cshtml"
                                           , Tuple.Create(Tuple.Create("", 3393), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Styles/images/header_report-min.jpg")
            
            #line default
            #line hidden
, 3393), false)
);

WriteLiteral(" width=\"100%\"");

WriteLiteral(" /> </td>\r\n            </tr>\r\n            <tr>\r\n                <td");

WriteLiteral(" colspan=\"3\"");

WriteLiteral(" class=\"bold center\"");

WriteLiteral(" style=\"font-size: 20pt; padding: 15px;\"");

WriteLiteral(">");

            
            #line 113 "..\..\Views\Home\_TestResult.cshtml"
                                                                 Write(VALSATRA.LISWeb.Configuration.WebAppSettings.TenPKQ);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n            </tr>\r\n            <tr>\r\n                <td");

WriteLiteral(" class=\"left\"");

WriteLiteral(">");

            
            #line 116 "..\..\Views\Home\_TestResult.cshtml"
        Write(VALSATRA.LISWeb.Configuration.WebAppSettings.HoTen);

            
            #line default
            #line hidden
WriteLiteral("&nbsp;<b>");

            
            #line 116 "..\..\Views\Home\_TestResult.cshtml"
                                                                    Write(Model.CustomerInfo.Name);

            
            #line default
            #line hidden
WriteLiteral("</b></td>\r\n                <td");

WriteLiteral(" class=\"left\"");

WriteLiteral(" style=\"width: 20%\"");

WriteLiteral(">");

            
            #line 117 "..\..\Views\Home\_TestResult.cshtml"
                               Write(VALSATRA.LISWeb.Configuration.WebAppSettings.NamSinh);

            
            #line default
            #line hidden
WriteLiteral("&nbsp;<b>");

            
            #line 117 "..\..\Views\Home\_TestResult.cshtml"
                                                                             Write(Model.CustomerInfo.YearOfBirth);

            
            #line default
            #line hidden
WriteLiteral("</b></td>\r\n                <td");

WriteLiteral(" class=\"left\"");

WriteLiteral(" style=\"width: 20%\"");

WriteLiteral(">");

            
            #line 118 "..\..\Views\Home\_TestResult.cshtml"
                               Write(VALSATRA.LISWeb.Configuration.WebAppSettings.GioiTinh);

            
            #line default
            #line hidden
WriteLiteral("&nbsp;<b>");

            
            #line 118 "..\..\Views\Home\_TestResult.cshtml"
                                                                            Write(Model.CustomerInfo.Sex);

            
            #line default
            #line hidden
WriteLiteral("</b></td>\r\n            </tr>\r\n            <tr>\r\n                <td");

WriteLiteral(" class=\"left\"");

WriteLiteral(">");

            
            #line 121 "..\..\Views\Home\_TestResult.cshtml"
        Write(VALSATRA.LISWeb.Configuration.WebAppSettings.DiaChi);

            
            #line default
            #line hidden
WriteLiteral("&nbsp;");

            
            #line 121 "..\..\Views\Home\_TestResult.cshtml"
                                                             Write(Model.CustomerInfo.Address);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                <td");

WriteLiteral(" colspan=\"2\"");

WriteLiteral(" class=\"left\"");

WriteLiteral(">");

            
            #line 122 "..\..\Views\Home\_TestResult.cshtml"
                                     Write(VALSATRA.LISWeb.Configuration.WebAppSettings.SID);

            
            #line default
            #line hidden
WriteLiteral("&nbsp;<b><label");

WriteLiteral(" id=\"lblSampleID\"");

WriteLiteral(">");

            
            #line 122 "..\..\Views\Home\_TestResult.cshtml"
                                                                                                            Write(Model.CustomerInfo.SampleID);

            
            #line default
            #line hidden
WriteLiteral("</label></b></td>\r\n\r\n            </tr>\r\n            <tr>\r\n                <td");

WriteLiteral(" class=\"left\"");

WriteLiteral(">");

            
            #line 126 "..\..\Views\Home\_TestResult.cshtml"
        Write(VALSATRA.LISWeb.Configuration.WebAppSettings.BSChiDinh);

            
            #line default
            #line hidden
WriteLiteral("&nbsp;");

            
            #line 126 "..\..\Views\Home\_TestResult.cshtml"
                                                               Write(Model.CustomerInfo.Doctor);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                <td");

WriteLiteral(" colspan=\"2\"");

WriteLiteral(" class=\"left\"");

WriteLiteral(">");

            
            #line 127 "..\..\Views\Home\_TestResult.cshtml"
                                     Write(VALSATRA.LISWeb.Configuration.WebAppSettings.Khoa);

            
            #line default
            #line hidden
WriteLiteral("&nbsp;");

            
            #line 127 "..\..\Views\Home\_TestResult.cshtml"
                                                                  Write(Model.CustomerInfo.Departement);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n\r\n            </tr>\r\n            <tr>\r\n                <td");

WriteLiteral(" class=\"left\"");

WriteLiteral(">");

            
            #line 131 "..\..\Views\Home\_TestResult.cshtml"
        Write(VALSATRA.LISWeb.Configuration.WebAppSettings.ChanDoan);

            
            #line default
            #line hidden
WriteLiteral("&nbsp;");

            
            #line 131 "..\..\Views\Home\_TestResult.cshtml"
                                                                 Write(Model.CustomerInfo.Diagnose);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                <td");

WriteLiteral(" colspan=\"2\"");

WriteLiteral(" class=\"left\"");

WriteLiteral("></td>\r\n            </tr>\r\n        </table>\r\n\r\n        <table");

WriteLiteral(" id=\"tbReportDetail\"");

WriteLiteral(">\r\n            <thead>\r\n                <tr>\r\n                    <th>STT</th>\r\n  " +
"                  <th>");

            
            #line 139 "..\..\Views\Home\_TestResult.cshtml"
                   Write(VALSATRA.LISWeb.Configuration.WebAppSettings.Tenxetnghiem);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                    <th>");

            
            #line 140 "..\..\Views\Home\_TestResult.cshtml"
                   Write(VALSATRA.LISWeb.Configuration.WebAppSettings.Ketqua);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                    <th>");

            
            #line 141 "..\..\Views\Home\_TestResult.cshtml"
                   Write(VALSATRA.LISWeb.Configuration.WebAppSettings.Trisobinhthuong);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                    <th>");

            
            #line 142 "..\..\Views\Home\_TestResult.cshtml"
                   Write(VALSATRA.LISWeb.Configuration.WebAppSettings.Donvi);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                </tr>\r\n            </thead>\r\n            <tbody>\r\n");

            
            #line 145 "..\..\Views\Home\_TestResult.cshtml"
                 foreach (var item in Model.TestResults)
                {

            
            #line default
            #line hidden
WriteLiteral("                    <tr>\r\n                        <td");

WriteLiteral(" colspan=\"5\"");

WriteLiteral(" class=\"bold group\"");

WriteLiteral(">");

            
            #line 148 "..\..\Views\Home\_TestResult.cshtml"
                                                        Write(item.Name);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                    </tr>\r\n");

            
            #line 150 "..\..\Views\Home\_TestResult.cshtml"
                    foreach (var test in item.Tests)
                    {

                        
            #line default
            #line hidden
WriteLiteral("                        <tr>\r\n                            <td");

WriteLiteral(" class=\"center\"");

WriteLiteral(">");

            
            #line 153 "..\..\Views\Home\_TestResult.cshtml"
                                        Write(test.TestNum);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");

            
            #line 154 "..\..\Views\Home\_TestResult.cshtml"
                             if (test.Bold)
                            {

            
            #line default
            #line hidden
WriteLiteral("                                <td");

WriteLiteral(" class=\"leftbold\"");

WriteLiteral(">");

            
            #line 156 "..\..\Views\Home\_TestResult.cshtml"
                                                     Write(test.Name);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");

            
            #line 157 "..\..\Views\Home\_TestResult.cshtml"
                            }
                            else
                            {

            
            #line default
            #line hidden
WriteLiteral("                                <td");

WriteLiteral(" class=\"left\"");

WriteLiteral(">");

            
            #line 160 "..\..\Views\Home\_TestResult.cshtml"
                                                    Write(test.Name);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");

            
            #line 161 "..\..\Views\Home\_TestResult.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <td");

WriteAttribute("class", Tuple.Create(" class=\"", 5957), Tuple.Create("\"", 6008)
            
            #line 163 "..\..\Views\Home\_TestResult.cshtml"
                      , Tuple.Create(Tuple.Create("", 5965), Tuple.Create<System.Object, System.Int32>(test.BatThuong ? "batthuong" : "center"
            
            #line default
            #line hidden
, 5965), false)
);

WriteLiteral(">\r\n");

            
            #line 164 "..\..\Views\Home\_TestResult.cshtml"
                             if (test.PdfResult == null)
                            {

            
            #line default
            #line hidden
WriteLiteral("                                    <label>");

            
            #line 166 "..\..\Views\Home\_TestResult.cshtml"
                                      Write(test.Result);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n");

            
            #line 167 "..\..\Views\Home\_TestResult.cshtml"
                            }
                            else
                            {

            
            #line default
            #line hidden
WriteLiteral("                                    <a");

WriteAttribute("href", Tuple.Create(" href=\"", 6514), Tuple.Create("\"", 6573)
, Tuple.Create(Tuple.Create("", 6521), Tuple.Create("/file/download/", 6521), true)
            
            #line 169 "..\..\Views\Home\_TestResult.cshtml"
, Tuple.Create(Tuple.Create("", 6536), Tuple.Create<System.Object, System.Int32>(Model.CustomerInfo.SampleID
            
            #line default
            #line hidden
, 6536), false)
, Tuple.Create(Tuple.Create("", 6564), Tuple.Create("/", 6564), true)
            
            #line 169 "..\..\Views\Home\_TestResult.cshtml"
                              , Tuple.Create(Tuple.Create("", 6565), Tuple.Create<System.Object, System.Int32>(test.Id
            
            #line default
            #line hidden
, 6565), false)
);

WriteLiteral(" target=\"_blank\"");

WriteLiteral(" title=\"Download kết quả\"");

WriteLiteral(">");

            
            #line 169 "..\..\Views\Home\_TestResult.cshtml"
                                                                                                                                             Write(test.Result);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n");

            
            #line 170 "..\..\Views\Home\_TestResult.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<td>");

            
            #line 174 "..\..\Views\Home\_TestResult.cshtml"
                 Write(test.NormalRange);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                            <td>");

            
            #line 175 "..\..\Views\Home\_TestResult.cshtml"
                           Write(test.Unit);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                        </tr>\r\n");

            
            #line 177 "..\..\Views\Home\_TestResult.cshtml"
                    }
                }

            
            #line default
            #line hidden
WriteLiteral("            </tbody>\r\n        </table>\r\n\r\n        <table>\r\n            <tr>\r\n " +
"               <td");

WriteLiteral(" style=\"width: 25%\"");

WriteLiteral("></td>\r\n                <td");

WriteLiteral(" style=\"width: 25%\"");

WriteLiteral("></td>\r\n                <td");

WriteLiteral(" style=\"width: 40%; text-align: center;\"");

WriteLiteral(">");

            
            #line 184 "..\..\Views\Home\_TestResult.cshtml"
                                                                                Write(string.Format("Ngày: {0:dd/MM/yyy HH:mm}", DateTime.Now));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                <td");

WriteLiteral(" style=\"width: 5%\"");

WriteLiteral("></td>\r\n            </tr>\r\n            <tr>\r\n                <td");

WriteLiteral(" style=\"width: 25%\"");

WriteLiteral("></td>\r\n                <td");

WriteLiteral(" style=\"width: 25%\"");

WriteLiteral("></td>\r\n                <td");

WriteLiteral(" style=\"width: 40%; text-align: center;\"");

WriteLiteral(" class=\"bold\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 188 "..\..\Views\Home\_TestResult.cshtml"
               Write(Html.Raw(VALSATRA.LISWeb.Configuration.WebAppSettings.TruongKhoa));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    <br /><br />\r\n                    <img");

WriteAttribute("src", Tuple.Create(" src=\"", 7510), Tuple.Create("\"", 7546)
            
            #line 190 "..\..\Views\Home\_TestResult.cshtml"
, Tuple.Create(Tuple.Create("", 7516), Tuple.Create<System.Object, System.Int32>(Href("~/Images/moc_norraren_new.jpg")
            
            #line default
            #line hidden
, 7516), false)
);

WriteLiteral(" />\r\n                </td>\r\n                <td");

WriteLiteral(" style=\"width: 5%\"");

WriteLiteral("></td>\r\n            </tr>\r\n            <tr>\r\n                <td");

WriteLiteral(" style=\"width: 25%\"");

WriteLiteral("></td>\r\n                <td");

WriteLiteral(" style=\"width: 25%\"");

WriteLiteral("></td>\r\n                <td");

WriteLiteral(" style=\"width: 40%; text-align: center;\"");

WriteLiteral(" class=\"bold\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 196 "..\..\Views\Home\_TestResult.cshtml"
               Write(VALSATRA.LISWeb.Configuration.WebAppSettings.TenTruongKhoa);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n                <td");

WriteLiteral(" style=\"width: 5%\"");

WriteLiteral("></td>\r\n            </tr>\r\n        </table>\r\n    </div>\r\n");

WriteLiteral("    <div");

WriteLiteral(" class=\"header_boxResult\"");

WriteLiteral(" style=\"background-color:transparent;\"");

WriteLiteral(">\r\n        <label");

WriteLiteral(" class=\"fa-btn btn2 btn-2 btn-1e\"");

WriteLiteral(">\r\n            <input");

WriteLiteral(" style=\"color:#fff; padding:5px;\"");

WriteAttribute("value", Tuple.Create(" value=\"", 8167), Tuple.Create("\"", 8199)
            
            #line 206 "..\..\Views\Home\_TestResult.cshtml"
                                                              , Tuple.Create(Tuple.Create("", 8175), Tuple.Create<System.Object, System.Int32>(VALSATRA.LISWeb.Configuration.WebAppSettings.InKetQua
            
            #line default
            #line hidden
, 8175), false)
);

WriteLiteral(" id=\"btnPrintResult\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" />\r\n\r\n        </label>\r\n        <!--\r\n        <label class=\"fa-btn btn2 btn-2" +
" btn-1e\">\r\n            <input value=\"Xuất PDF\" id=\"btnExportResult\" type=\"button\" />\r\n  " +
"      </label> -->\r\n    </div>\r\n");

WriteLiteral("    <!--Include jsPDF library -->\r\n");

WriteLiteral("    <script");

WriteLiteral(" src=\"/Content/Styles/js/jquery-1.11.1.min.js\"");

WriteLiteral("></script>\r\n");

WriteLiteral("    <script");

WriteLiteral(" language=\"javascript\"");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n        $(\'#btnPrintResult\').click(function () {\r\n            var fileName = \'Resu" +
"lt of SID (\' + $(\'#lblSampleID\').html() + \')\';\r\n            var mywindow = window.o" +
"pen(\'\', \'PK NorraRen\', \'location=1,status=1,scrollbars=1,width=800,height=600\');" +
"\r\n            mywindow.document.write(\'<html><head><title>\' + fileName + \'</title>\');" +
"\r\n            mywindow.document.write(\'<style type=\"text/css\"> print { header, footer" +
" { display: none; } } </style>\');\r\n            mywindow.document.write(\'</head><body>\');" +
"\r\n            mywindow.document.write($(\'#divfullresult\').html());\r\n            mywin" +
"dow.document.write(\'</body></html>\');\r\n\r\n            mywindow.document.close(); // nec" +
"essary for IE >= 10\r\n            mywindow.focus(); // necessary for IE >= 10\r\n\r\n      " +
"      mywindow.print();\r\n            mywindow.close();\r\n\r\n            return true;\r\n    " +
"    });\r\n        function downloadPdf(base64Pdf, fileName) {\r\n            // Create a " +
"Blob from the Base64 string\r\n            var byteCharacters = atob(base64Pdf);\r\n       " +
"     var byteNumbers = new Array(byteCharacters.length);\r\n            for (var i = 0; i < " +
"byteCharacters.length; i++) {\r\n                byteNumbers[i] = byteCharacters.charCodeAt" +
"(i);\r\n            }\r\n            var byteArray = new Uint8Array(byteNumbers);\r\n          " +
"  var blob = new Blob([byteArray], { type: \'application/pdf\' });\r\n\r\n            // Crea" +
"te a temporary anchor element\r\n            var a = document.createElement(\'a\');\r\n        " +
"    a.href = URL.createObjectURL(blob);\r\n            a.download = fileName || \'document.p" +
"df\';\r\n\r\n            // Append the anchor to the body\r\n            document.body.appendCh" +
"ild(a);\r\n\r\n            // Trigger a click on the anchor to initiate the download\r\n        " +
"    a.click();\r\n\r\n            // Remove the anchor from the body\r\n            document.body" +
".removeChild(a);\r\n        }\r\n        // Function to download PDF from byte array\r\n      " +
"  function downloadPdf(pdfData, pdfFileName) {\r\n            try {\r\n                var byte" +
"Characters = atob(pdfData);\r\n                var byteNumbers = new Array(byteCharacters.le" +
"ngth);\r\n                for (var i = 0; i < byteCharacters.length; i++) {\r\n               " +
"     byteNumbers[i] = byteCharacters.charCodeAt(i);\r\n                }\r\n                // Cre" +
"ate a Blob from the PDF data\r\n                var blob = new Blob([new Uint8Array(byteNumbers)" +
"], { type: \'application/pdf\' });\r\n                console.log(blob);\r\n                //" +
" Create a data URL for the Blob\r\n                var url = URL.createObjectURL(blob);\r\n\r\n   " +
"             // Create a temporary anchor element\r\n                var a = document.createEl" +
"ement(\'a\');\r\n                a.href = url;\r\n                a.download = pdfFileName || \'doc" +
"ument.pdf\';\r\n\r\n                // Append the anchor to the body\r\n                document.bod" +
"y.appendChild(a);\r\n\r\n                // Trigger a click on the anchor to initiate the download\r" +
"\n                a.click();\r\n\r\n                // Remove the anchor from the body\r\n           " +
"     document.body.removeChild(a);\r\n            } catch (error) {\r\n                consol" +
"e.error(\'Error downloading PDF:\', error);\r\n                alert(\'Failed to load PDF docume" +
"nt. Please check the console for details.\');\r\n            }\r\n        }\r\n\r\n        // Fun" +
"ction to be called when the button is clicked\r\n        function onDownloadButtonClick(pdfDa" +
"ta, pdfFileName) {\r\n            // Call the function to download the PDF\r\n            //c" +
"onsole.log(pdfData);\r\n            downloadPdf(pdfData, pdfFileName);\r\n        }\r\n    </scr" +
"ipt>\r\n");

            
            #line 294 "..\..\Views\Home\_TestResult.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591
