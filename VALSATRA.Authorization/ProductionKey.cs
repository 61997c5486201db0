using System;
using System.Linq;
using System.Management;
using VALSATRA.Authorization.Contants;
using VALSATRA.Common.Converter;
using VALSATRA.Common.Extensions;
using VALSATRA.Common.StringCryptography;

namespace VALSATRA.Authorization
{
    /// <summary>
    /// Key bản quyền
    /// </summary>
    public class ProductionKey
    {
        /// <summary>
        /// Dịch vụ work với registry
        /// </summary>
        private static RegistryExtension _reg;

        /// <summary>
        /// Get local system information from registry
        /// </summary>
        public static string GetLocalSystemInformationFromRegistry()
        {
            // Initiate registry extension
            _reg = new RegistryExtension(
                RegistryExtension.RegistryHive.CurrentUser,
                RegistryContant.RegistrySubkey
            );

            // This is the only place _reg is assigned, so this method must run before
            // SaveNewLocalSystemInfoToRegistry or the write hits a null reference.
            var localSystemInfo = _reg.ReadRegistry(RegistryContant.RegistryCustomerKey);

            return localSystemInfo;
        }

        /// <summary>
        /// Get local system information
        /// </summary>
        public static string GetLocalSystemInformation()
        {
            var hostName = Environment.MachineName;
            var mACAddress = GetMainboardSerialNumber();
            var processorId = GetProcessorId();

            // The '*' separator is also used to split license keys, so a host name or hardware id
            // containing '*' shifts every later field. The mACAddress variable holds the mainboard
            // serial.
            var localSystemInfo = string.Format("{0}*{1}*{2}", hostName, mACAddress, processorId);

            // Mã hóa
            localSystemInfo = RijndaelCryptography.Encrypt(localSystemInfo);

            // Validation re-runs this method and compares the result ordinally with the stored
            // value, so Encrypt must return the same text for the same input.
            return localSystemInfo;
        }

        /// <summary>
        /// Create new customer key
        /// </summary>
        private static string CreateNewCustomerKey()
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

            var random = new Random();

            // The key length comes from DefaultLimitTrialDays, currently 10, so changing the trial
            // period also changes the key length.
            var customerKey = new string(Enumerable.Repeat(chars, ProductContant.DefaultLimitTrialDays)
                .Select(s => s[random.Next(s.Length)])
                .ToArray());

            return customerKey;
        }

        /// <summary>
        /// Get mainboard serial number
        /// </summary>
        private static string GetMainboardSerialNumber()
        {
            ManagementObjectSearcher baseboardSearcher = new ManagementObjectSearcher("Select * From Win32_BaseBoard");

            var serialNumber = String.Empty;
            foreach (ManagementObject queryObj in baseboardSearcher.Get())
            {
                // If several objects are returned, the last one wins. If none are returned, the
                // result is an empty string.
                serialNumber = queryObj["SerialNumber"].ToString();
            }

            return serialNumber;
        }

        /// <summary>
        /// Get processor id
        /// </summary>
        private static string GetProcessorId()
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * From Win32_processor");
            var processorId = string.Empty;
            foreach (ManagementObject obj in searcher.Get())
            {
                processorId = obj["ProcessorID"].ToString();
            }

            return processorId;
        }

        /// <summary>
        /// Save new local system information
        /// </summary>
        public static void SaveNewLocalSystemInfoToRegistry(string localSystemInfo)
        {
            _reg.WriteRegistry(RegistryContant.RegistryCustomerKey, localSystemInfo);
        }

        /// <summary>
        /// Create key bản quyền cho ứng dụng LISConnector
        /// </summary>
        public static string CreateLISConnectorProductKey(string localSystemInfo, string product, string protocol, bool isTrial)
        {
            var activeDate = DateTime.Now;

            // An empty protocol yields an empty key, which ValidateLISConnectorProductKey always
            // rejects.
            if (string.IsNullOrEmpty(protocol))
            {
                return string.Empty;
            }

            // The field order must match the indexes read in ValidateLISConnectorProductKey.
            // isTrial is written as "True"/"False", and the date uses the current culture, so it
            // must parse under the same culture.
            var sourceLicenseKey = string.Format(
                "{0}*{1}*{2}*{3}*{4}",
                localSystemInfo,
                product,
                protocol,
                isTrial,
                activeDate
            );

            var productLicenseKey = RijndaelCryptography.Encrypt(sourceLicenseKey);

            return productLicenseKey;
        }

        /// <summary>
        /// Create key bản quyền cho các ứng dụng khác
        /// </summary>
        public static string CreateNormalProductKey(string localSystemInfo, string product, bool isTrial)
        {
            var activeDate = DateTime.Now;

            var sourceLicenseKey = string.Format("{0}*{1}*{2}*{3}", localSystemInfo, product, isTrial, activeDate);

            var productLicenseKey = RijndaelCryptography.Encrypt(sourceLicenseKey);

            return productLicenseKey;
        }

        /// <summary>
        /// Validate key bản quyền cho ứng dụng LISConnector
        /// </summary>
        public static bool ValidateLISConnectorProductKey(string productKey, string product, string protocol)
        {
            if (string.IsNullOrEmpty(productKey))
            {
                return false;
            }

            try
            {
                // Giải mã
                var sourceLicenseKey = RijndaelCryptography.Decrypt(productKey, string.Empty);
                var splits = sourceLicenseKey.Split('*');
                // Extra fields are ignored; only fewer than five fields are rejected.
                if (splits.Length < 5)
                {
                    return false;
                }

                var customerKey = GetLocalSystemInformation();

                var orgCustomerKey = splits[0];
                var orgProduct = splits[1];
                var orgProtocol = splits[2];
                var orgIsTrial = NumberConverter.ToBool(splits[3], false);
                // Trial keys expire only when strictly more than 10 days have passed. At 10.5 days
                // the key is rejected; at exactly 10 it is still valid. Non-trial keys never
                // expire.
                var orgActiveDate = DateTimeConverter.ToDateTime(splits[4]);

                // Nếu là key dành cho bản chính thức hoặc key dành cho bản dùng thử và chưa đến ngày hết hạn thì trả về true
                if (!(
                        customerKey.Equals(orgCustomerKey, StringComparison.Ordinal) &&
                        product.Equals(orgProduct, StringComparison.Ordinal) &&
                        protocol.Equals(orgProtocol, StringComparison.Ordinal) &&
                        !(orgIsTrial && ((DateTime.Now - orgActiveDate).TotalDays > ProductContant.DefaultLimitTrialDays))
                    )
                )
                {
                    return false;
                }

                return true;
            }
            catch
            {
                // Any failure ends here as false, including a failed decrypt, a bad date, or a
                // null product or protocol.
                return false;
            }
        }

        /// <summary>
        /// Validate key bản quyền cho các ứng dụng khác
        /// </summary>
        public static bool ValidateNormalProductKey(string productKey, string product)
        {
            if (string.IsNullOrEmpty(productKey))
            {
                return false;
            }

            try
            {
                // Giải mã
                var sourceLicenseKey = RijndaelCryptography.Decrypt(productKey, string.Empty);
                var splits = sourceLicenseKey.Split('*');
                // Here the fields are info, product, isTrial and date, with no protocol field, so
                // LISConnector keys split at different indexes.
                if (splits.Length < 4)
                {
                    return false;
                }

                var customerKey = GetLocalSystemInformation();

                var orgCustomerKey = splits[0];
                var orgProduct = splits[1];
                var orgIsTrial = NumberConverter.ToBool(splits[2], false);
                var orgActiveDate = DateTimeConverter.ToDateTime(splits[3]);

                // Nếu là key dành cho bản chính thức hoặc key dành cho bản dùng thử và chưa đến ngày hết hạn thì trả về true
                if (!(
                        customerKey.Equals(orgCustomerKey, StringComparison.Ordinal) &&
                        product.Equals(orgProduct, StringComparison.Ordinal) &&
                        !(orgIsTrial && ((DateTime.Now - orgActiveDate).TotalDays > ProductContant.DefaultLimitTrialDays))
                    )
                )
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
