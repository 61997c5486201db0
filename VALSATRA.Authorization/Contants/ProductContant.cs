namespace VALSATRA.Authorization.Contants
{
    /// <summary>
    /// Sản phẩm
    /// </summary>
    public class ProductContant
    {
        /// <summary>
        /// Ứng dụng VALSATRA.LIS
        /// </summary>
        public const string LIS = "VALSATRA.LIS";

        /// <summary>
        /// Ứng dụng VALSATRA.LISConnector
        /// </summary>
        public const string LISConnector = "VALSATRA.LISConnector";

        /// <summary>
        /// Chiều dài key gốc của key bản quyền chính thức của các sản phẩm
        /// </summary>
        public const int DefaultNormalProducKeyLength = 4;

        /// <summary>
        /// Chiều dài key gốc của key bản quyền của LISConnector
        /// </summary>
        public const int LISConnectorProductKeyLength = 5;

        /// <summary>
        /// Số ngày gia hạn cấp phép cho phép
        /// </summary>
        public const int DefaultLimitTrialDays = 10;
    }
}
