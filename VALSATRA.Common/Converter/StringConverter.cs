using System;

namespace VALSATRA.Common.Converter
{
    /// <summary>
    /// Chuyển đổi giá trị sang chuỗi
    /// </summary>
    public static class StringConverter
    {
        /// <summary>
        /// Null or DBNull gives an empty string, anything else its ToString().
        /// </summary>
        public static string ToString(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return string.Empty;
            }

            return value.ToString();
        }
    }
}
