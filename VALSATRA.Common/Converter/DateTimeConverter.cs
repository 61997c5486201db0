using System;

namespace VALSATRA.Common.Converter
{
    /// <summary>
    /// Chuyển đổi chuỗi sang ngày giờ
    /// </summary>
    public static class DateTimeConverter
    {
        /// <summary>
        /// Reads what DateTime.ToString() wrote in the current culture; anything else gives
        /// DateTime.MinValue.
        /// </summary>
        public static DateTime ToDateTime(string value)
        {
            DateTime result;
            return DateTime.TryParse(value, out result) ? result : DateTime.MinValue;
        }
    }
}
