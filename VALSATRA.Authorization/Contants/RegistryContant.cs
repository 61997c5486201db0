namespace VALSATRA.Authorization.Contants
{
    /// <summary>
    /// Registry
    /// </summary>
    public class RegistryContant
    {
        /// <summary>
        /// Key dùng để lưu giá trị thông tin khách hàng
        /// </summary>
        public const string RegistryCustomerKey = "VALSATRACustomerKey";

        /// <summary>
        /// Key dùng để lưu giá trị seria
        /// </summary>
        public const string RegistrySeriKey = "VALSATRASeriaKey";

        /// <summary>
        /// Đường dẫn
        /// </summary>
        public const string RegistrySubkey = @"SOFTWARE\VALSATRA\Properties\";

        /// <summary>
        /// Chiều dài key gốc của key khách hàng
        /// </summary>
        public const int RegistryCustomerKeyLength = 10;
    }
}
