using System.Configuration;
using VALSATRA.Common.StringCryptography;

namespace VALSATRA.LISWeb.Configuration
{

    public class WebAppSettings
    {
        /// <summary>
        /// Every property re-reads the config on each access, so values are never cached. A missing
        /// key gives null.
        /// </summary>
        public static string Home => ConfigurationManager.AppSettings["home"];
        public static string AboutUs => ConfigurationManager.AppSettings["aboutus"];
        public static string TraCuuKQ => ConfigurationManager.AppSettings["tracuukq"];
        public static string XemKetQua => ConfigurationManager.AppSettings["btnxemkq"];
        public static string HdXemKetQua => ConfigurationManager.AppSettings["hdtracuukq"];
        public static string InKetQua => ConfigurationManager.AppSettings["btninkq"];
        public static string CommentTraCuu => ConfigurationManager.AppSettings["commenttracuu"];
        public static string Masoxetnghiem => ConfigurationManager.AppSettings["masoxetnghiem"];
        public static string CompanyEmail => ConfigurationManager.AppSettings["companyEmail"];
        public static string CompanyEmailPassword => ConfigurationManager.AppSettings["companyEmailPass"];
        /// <summary>
        /// Throws when "emailPort" is missing or not an integer, so the port must be set as plain
        /// digits.
        /// </summary>
        public static int EmailPort => int.Parse(ConfigurationManager.AppSettings["emailPort"]);
        public static string EmailSmtp => ConfigurationManager.AppSettings["emailSmtp"];
        public static string CompanyName => ConfigurationManager.AppSettings["companyName"];
        public static string CompanyAddress => ConfigurationManager.AppSettings["companyAddress"];
        public static string CompanyTel => ConfigurationManager.AppSettings["companyTel"];
        public static string CompanyFax => ConfigurationManager.AppSettings["companyFax"];
        public static string CompanyHotline => ConfigurationManager.AppSettings["companyHotline"];
        /// <summary>
        /// These four values pass through EnDeCrypt.DecryptString, so the config must hold the form
        /// that method accepts. A missing key throws on ToString instead of returning null.
        /// </summary>
        public static string Hostname => EnDeCrypt.DecryptString(ConfigurationManager.AppSettings["hostname"].ToString());
        public static string database => EnDeCrypt.DecryptString(ConfigurationManager.AppSettings["database"].ToString());
        public static string username => EnDeCrypt.DecryptString(ConfigurationManager.AppSettings["username"].ToString());
        public static string password => EnDeCrypt.DecryptString(ConfigurationManager.AppSettings["password"].ToString());
        /// <summary>
        /// Unlike the connection values above, this one is read as stored, with no decryption.
        /// </summary>
        public static string SID => ConfigurationManager.AppSettings["sid"];
        public static string NgayNhap => ConfigurationManager.AppSettings["ngaynhap"];
        public static string GioNhap => ConfigurationManager.AppSettings["gioinhap"];
        public static string TenPK => ConfigurationManager.AppSettings["tenpk"];
        public static string TenKhoa => ConfigurationManager.AppSettings["tenkhoa"];
        public static string TenPKQ => ConfigurationManager.AppSettings["tenpkq"];
        public static string HoTen => ConfigurationManager.AppSettings["hoten"];
        public static string DiaChi => ConfigurationManager.AppSettings["diachi"];
        public static string BSChiDinh => ConfigurationManager.AppSettings["bschidinh"];
        public static string ChanDoan => ConfigurationManager.AppSettings["chandoan"];
        public static string NamSinh => ConfigurationManager.AppSettings["namsinh"];
        public static string Age => ConfigurationManager.AppSettings["age"];
        public static string GioiTinh => ConfigurationManager.AppSettings["gioitinh"];
        public static string DoiTuong => ConfigurationManager.AppSettings["doituong"];
        public static string Khoa => ConfigurationManager.AppSettings["khoa"];
        public static string TruongKhoa => ConfigurationManager.AppSettings["truongkhoa"];
        public static string TenTruongKhoa => ConfigurationManager.AppSettings["tentruongkhoa"];
        public static string Tenxetnghiem => ConfigurationManager.AppSettings["tenxetnghiem"];
        public static string Ketqua => ConfigurationManager.AppSettings["ketqua"];
        public static string Trisobinhthuong => ConfigurationManager.AppSettings["trisobinhthuong"];
        public static string Donvi => ConfigurationManager.AppSettings["donvi"];
        public static string Khongcoketqua => ConfigurationManager.AppSettings["commentkhongcokq"];
        public static string SoBienLai => ConfigurationManager.AppSettings["sobienlai"];
        public static string KhongcoketquaTitle => ConfigurationManager.AppSettings["notfoundtest"];
    }
}
