using System;
using VALSATRA.Authorization;
using VALSATRA.Authorization.Contants;

namespace VALSATRA.Authorization.Example
{
    /// <summary>
    /// Example of VALSATRA.Authorization: this machine's information, the registry, keys made for
    /// another machine, and what the licence check says of a key.
    /// Usage: mono VALSATRA.Authorization.Example.exe &lt;another machine's information&gt; [product key]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var localSystemInfo = ProductionKey.GetLocalSystemInformation();
            Console.WriteLine("This machine:        " + localSystemInfo);
            Console.WriteLine("Again:               " + ProductionKey.GetLocalSystemInformation());

            Console.WriteLine("Registry before:     " + ProductionKey.GetLocalSystemInformationFromRegistry());
            ProductionKey.SaveNewLocalSystemInfoToRegistry(localSystemInfo);
            Console.WriteLine("Registry after save: " + ProductionKey.GetLocalSystemInformationFromRegistry());

            var otherSystemInfo = args.Length > 0 ? args[0] : string.Empty;
            if (otherSystemInfo.Length == 0 || otherSystemInfo.Split('*')[0] == localSystemInfo)
            {
                Console.WriteLine("Keys are made only for another machine's information.");
                return 1;
            }

            Console.WriteLine("Normal key:          " + ProductionKey.CreateNormalProductKey(otherSystemInfo, ProductContant.LIS, false));
            Console.WriteLine("LISConnector key:    " + ProductionKey.CreateLISConnectorProductKey(otherSystemInfo, ProductContant.LISConnector, "HL7", false));
            Console.WriteLine("No protocol:         [" + ProductionKey.CreateLISConnectorProductKey(otherSystemInfo, ProductContant.LISConnector, string.Empty, false) + "]");

            if (args.Length > 1)
            {
                Console.WriteLine("Key valid here:      " + ProductionKey.ValidateNormalProductKey(args[1], ProductContant.LIS));
            }

            return 0;
        }
    }
}
