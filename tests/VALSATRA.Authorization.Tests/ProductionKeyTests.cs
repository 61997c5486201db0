using System;
using VALSATRA.Authorization;
using VALSATRA.Authorization.Contants;
using VALSATRA.Common.StringCryptography;
using Xunit;

namespace VALSATRA.Authorization.Tests
{
    /// <summary>
    /// Keys are made only from another machine's information: nothing here gets true from a
    /// Validate call.
    /// </summary>
    public class ProductionKeyTests
    {
        /// <summary>
        /// Shaped as machine*serial*processor like the local information, but names another
        /// machine, so keys made from it must fail validation here.
        /// </summary>
        private static readonly string OtherMachine = RijndaelCryptography.Encrypt("LAB-PC-02*BSN0123456789*GenuineIntel000906EA");

        [Fact]
        public void LocalSystemInformation_HoldsMachineBoardAndProcessor_TheSameEveryTime()
        {
            var information = ProductionKey.GetLocalSystemInformation();

            Assert.Equal(information, ProductionKey.GetLocalSystemInformation());
            // The information decrypts with an empty key to the machine name, board serial and
            // processor id, joined by '*'.
            var parts = RijndaelCryptography.Decrypt(information, string.Empty).Split('*');
            Assert.Equal(3, parts.Length);
            Assert.Equal(Environment.MachineName, parts[0]);
            Assert.NotEmpty(parts[1]);
            Assert.NotEmpty(parts[2]);
        }

        [Fact]
        public void LocalSystemInformation_SavedToRegistry_IsReadBack()
        {
            var information = ProductionKey.GetLocalSystemInformation();
            // Read once before saving and not checked, so the read must not throw when nothing has
            // been saved yet.
            ProductionKey.GetLocalSystemInformationFromRegistry();
            ProductionKey.SaveNewLocalSystemInfoToRegistry(information);

            Assert.Equal(information, ProductionKey.GetLocalSystemInformationFromRegistry());
        }

        [Fact]
        public void CreatedKeys_HoldTheMachineProductAndProtocol()
        {
            var normal = RijndaelCryptography.Decrypt(ProductionKey.CreateNormalProductKey(OtherMachine, ProductContant.LIS, true), string.Empty).Split('*');
            var connector = RijndaelCryptography.Decrypt(ProductionKey.CreateLISConnectorProductKey(OtherMachine, ProductContant.LISConnector, "HL7", false), string.Empty).Split('*');

            Assert.Equal(new[] { OtherMachine, ProductContant.LIS, "True" }, new[] { normal[0], normal[1], normal[2] });
            Assert.Equal(new[] { OtherMachine, ProductContant.LISConnector, "HL7", "False" }, new[] { connector[0], connector[1], connector[2], connector[3] });
            // A connector key with no protocol comes back as an empty string, not an encrypted
            // one.
            Assert.Equal(string.Empty, ProductionKey.CreateLISConnectorProductKey(OtherMachine, ProductContant.LISConnector, string.Empty, false));
        }

        public static TheoryData<string> RefusedKeys => new TheoryData<string>
        {
            string.Empty,
            "not a key",
            ProductionKey.CreateNormalProductKey(OtherMachine, ProductContant.LIS, false)
        };

        [Theory]
        [MemberData(nameof(RefusedKeys))]
        public void Validate_RefusesEmptyGarbledAndOtherMachinesKeys(string key)
        {
            Assert.False(ProductionKey.ValidateNormalProductKey(key, ProductContant.LIS));
            // A connector key is checked against the LIS product, so even a key in the right form
            // would fail here.
            Assert.False(ProductionKey.ValidateLISConnectorProductKey(key, ProductContant.LIS, "HL7"));
        }
    }
}
