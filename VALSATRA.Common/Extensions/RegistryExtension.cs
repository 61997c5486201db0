using Microsoft.Win32;

namespace VALSATRA.Common.Extensions
{
    /// <summary>
    /// Đọc và ghi giá trị chuỗi dưới một khóa registry
    /// </summary>
    public class RegistryExtension
    {
        /// <summary>
        /// Nhánh registry
        /// </summary>
        public enum RegistryHive
        {
            CurrentUser
        }

        private readonly RegistryKey _root;

        private readonly string _subKey;

        public RegistryExtension(RegistryHive hive, string subKey)
        {
            _root = Registry.CurrentUser;
            _subKey = subKey;
        }

        /// <summary>
        /// The value stored under key, or null when the key or the value is missing.
        /// </summary>
        public string ReadRegistry(string key)
        {
            using (var registryKey = _root.OpenSubKey(_subKey))
            {
                return registryKey?.GetValue(key) as string;
            }
        }

        /// <summary>
        /// Stores value under key, creating the sub key when it is missing.
        /// </summary>
        public void WriteRegistry(string key, string value)
        {
            using (var registryKey = _root.CreateSubKey(_subKey))
            {
                registryKey.SetValue(key, value);
            }
        }
    }
}
