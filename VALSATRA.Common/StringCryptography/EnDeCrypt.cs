namespace VALSATRA.Common.StringCryptography
{
    /// <summary>
    /// Giải mã các giá trị cấu hình (máy chủ, cơ sở dữ liệu, tài khoản, mật khẩu) được lưu dạng mã hóa.
    /// </summary>
    public static class EnDeCrypt
    {
        private const string PassPhrase = "VALSATRA.Settings";

        public static string DecryptString(string cipherText)
        {
            return RijndaelCryptography.DecryptWith(cipherText, PassPhrase);
        }
    }
}
