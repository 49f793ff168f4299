using System;
using Client_Function;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Writes driver entries under the class keys that GetDriverInfo reads; Mono keeps the registry
    /// in files, and each test removes the keys it wrote.
    /// </summary>
    public class DriverHelperTests : IDisposable
    {
        const string ClassKey = "SYSTEM\\ControlSet001\\Control\\Class\\";
        /// <summary>
        /// Windows' setup class GUIDs for media (sound) and network devices.
        /// </summary>
        const string Audio = "{4d36e96c-e325-11ce-bfc1-08002be10318}";
        const string Net = "{4d36e972-e325-11ce-bfc1-08002be10318}";

        static void Write(string guid, string index, string desc, string version)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ClassKey + guid + "\\" + index))
            {
                key.SetValue("DriverDesc", desc);
                // A null version leaves DriverVersion unwritten, as for an entry that has no
                // driver.
                if (version != null)
                {
                    key.SetValue("DriverVersion", version);
                }
            }
        }

        public void Dispose()
        {
            // With false, a key that a test never wrote raises no error.
            Registry.LocalMachine.DeleteSubKeyTree(ClassKey + Audio, false);
            Registry.LocalMachine.DeleteSubKeyTree(ClassKey + Net, false);
        }

        [Fact]
        public void SoundAndNetworkCardsGiveTheRealtekAndPcieEntries()
        {
            Write(Audio, "0000", "Intel Display Audio", "10.27.0.5");
            Write(Audio, "0001", "Realtek High Definition Audio", "6.0.9239.1");
            Write(Net, "0000", "WAN Miniport (IP)", "10.0.19041.1");
            Write(Net, "0001", "Realtek PCIe GbE Family Controller", "10.50.511.2021");

            // In each class a later entry is expected, even though another entry comes first.
            Assert.Equal("Realtek High Definition Audio|6.0.9239.1", DriverHelper.GetDriverInfo("声卡"));
            Assert.Equal("Realtek PCIe GbE Family Controller|10.50.511.2021", DriverHelper.GetDriverInfo("网卡"));
        }

        [Fact]
        public void AnEntryWithoutDriverVersionIsPassedOver()
        {
            // The first entry has no version, so only the second one can be returned.
            Write(Audio, "0000", "Realtek High Definition Audio", null);
            Write(Audio, "0001", "Realtek USB Audio", "6.3.9600.2");

            Assert.Equal("Realtek USB Audio|6.3.9600.2", DriverHelper.GetDriverInfo("声卡"));
        }

        [Fact]
        public void NvidiaVersionTurnsTheRegistryVersionIntoTheDriverVersion()
        {
            // 536.23 is the last five digits of "31.0.15.3623", with a point before the final two.
            Assert.Equal("536.23", DriverHelper.NvidiaVersion("31.0.15.3623"));
        }
    }
}
