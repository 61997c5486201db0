// Plain stand-in for WMI (System.Management), which throws NotImplementedException under Mono:
// only what ProductionKey calls, for Win32_BaseBoard.SerialNumber and Win32_Processor.ProcessorID,
// read from this machine where every user can read it (/etc/machine-id, /proc/cpuinfo).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string _className;

        public ManagementObjectSearcher(string queryString)
        {
            _className = Regex.Match(queryString, @"\bfrom\s+(\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
        }

        public IEnumerable<ManagementObject> Get()
        {
            // Only these two classes answer. The WHERE clause and property list are ignored here,
            // unlike WMI.
            if (_className.Equals("Win32_BaseBoard", StringComparison.OrdinalIgnoreCase))
            {
                yield return new ManagementObject("SerialNumber", BoardSerialNumber());
            }
            else if (_className.Equals("Win32_Processor", StringComparison.OrdinalIgnoreCase))
            {
                yield return new ManagementObject("ProcessorID", ProcessorId());
            }
        }

        /// <summary>The machine id, which every user reads alike (the board's serial is root's alone).</summary>
        private static string BoardSerialNumber()
        {
            // Gives the machine id, not the board serial number that WMI reports.
            return ReadFile("/etc/machine-id");
        }

        /// <summary>The processor's vendor and its CPUID signature (family, model, stepping).</summary>
        private static string ProcessorId()
        {
            var fields = ReadFile("/proc/cpuinfo").Split('\n')
                .TakeWhile(line => line.Trim().Length > 0)
                .Select(line => line.Split(new[] { ':' }, 2))
                .Where(pair => pair.Length == 2)
                .GroupBy(pair => pair[0].Trim())
                .ToDictionary(g => g.Key, g => g.First()[1].Trim());
            Func<string, int> number = name =>
            {
                int value;
                return fields.ContainsKey(name) && int.TryParse(fields[name], NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
            };
            var family = number("cpu family");
            var model = number("model");
            var signature = number("stepping") | (model & 0xF) << 4 | Math.Min(family, 15) << 8 | (model >> 4) << 16 | Math.Max(family - 15, 0) << 20;
            string vendor;
            fields.TryGetValue("vendor_id", out vendor);
            return string.Format(CultureInfo.InvariantCulture, "{0}{1:X8}", vendor, signature);
        }

        private static string ReadFile(string path)
        {
            try
            {
                return File.ReadAllText(path).Trim();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public ManagementObject(string propertyName, object value)
        {
            _properties[propertyName] = value;
        }

        /// <summary>
        /// A property that was not set throws KeyNotFoundException here. WMI throws
        /// ManagementException.
        /// </summary>
        public object this[string propertyName] => _properties[propertyName];
    }
}
