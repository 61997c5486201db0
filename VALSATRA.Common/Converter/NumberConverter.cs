using System;
using System.Globalization;

namespace VALSATRA.Common.Converter
{
    /// <summary>
    /// Chuyển đổi giá trị sang số và kiểu bool
    /// </summary>
    public static class NumberConverter
    {
        /// <summary>
        /// A value that is not a whole number (null and DBNull included) gives 0.
        /// </summary>
        public static int ToInt(object value)
        {
            int result;
            return int.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out result)
                ? result
                : 0;
        }

        /// <summary>
        /// "True" or "False" in any case; anything else gives the fallback.
        /// </summary>
        public static bool ToBool(string value, bool fallback)
        {
            bool result;
            return bool.TryParse(value, out result) ? result : fallback;
        }
    }
}
