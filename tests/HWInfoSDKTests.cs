using System;
using System.IO;
using System.Linq;
using System.Text;
using HWInfoSDKDll;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the first commit's wrapper on the stand-in for HWInfoSDK.dll, which reads the data file
    /// that HWINFOSDK_DATA names.
    /// </summary>
    public class HWInfoSDKTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own file name and its
        /// own constructor and Dispose.
        /// </summary>
        private readonly string dataFile = Path.Combine(Path.GetTempPath(), "hwinfo-" + Guid.NewGuid().ToString("N") + ".txt");

        public HWInfoSDKTests()
        {
            // The test reads the hard disk temperature from item.3.0 and the two fan speeds from
            // item.16.0 and item.16.1. No overview.HDD key is given on purpose.
            File.WriteAllLines(dataFile, new[]
            {
                "overview.Computer=DESKTOP-7Q2K",
                "overview.CPU=Intel Core i5-12400F 六核",
                "overview.Net=Realtek PCIe GbE",
                "cpu.Name=Intel Core i5-12400F",
                "cpu.CpuID=BFEBFBFF00090675",
                "cpu.CurrentFreq=4389.5",
                "cpu.Volt=1.25",
                "cpu.CoreNumber=6",
                "cpu.ThreadNumber=12",
                "cpu.Bitmap=4660",
                "disk.0.Name=Samsung SSD 980 1TB",
                "disk.0.Size=3000000000",
                "disk.0.UsedNum=42",
                "sensor.TemperatureCPU=47.5",
                "sensor.TemperatureGPU=39",
                "sensor.TemperatureMainboard=33",
                "item.3.0.Value=36",
                "item.16.0.Value=1250",
                "item.16.1.Value=980",
            });
            // The variable is process-wide, so Dispose clears it. That also undoes the tests that
            // point it elsewhere.
            Environment.SetEnvironmentVariable("HWINFOSDK_DATA", dataFile);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("HWINFOSDK_DATA", null);
            File.Delete(dataFile);
        }

        [Fact]
        public void DriverLifeHelperGivesTheTemperaturesAndFanSpeedsOfTheDataFile()
        {
            DriverLifeHelper helper = new DriverLifeHelper();
            string gpu = "", cpu = "", hdd = "", cpuFan = "", gpuFan = "", mb = "";

            helper.GetAllTemperatureAndFrep(ref gpu, ref cpu, ref hdd, ref cpuFan, ref gpuFan, ref mb);
            helper.UnInit();

            // The expected order follows the ref arguments: gpu, cpu, hdd, cpuFan, gpuFan, mb.
            // Values are compared as doubles, so "39" and "39.0" both pass.
            Assert.Equal(new[] { 39, 47.5, 36, 1250, 980, 33 }, new[] { gpu, cpu, hdd, cpuFan, gpuFan, mb }.Select(Convert.ToDouble));
        }

        [Fact]
        public void WithoutTheDataFileDriverLifeHelperIsCreatedAndItsReadingsThrow()
        {
            // With no data file, construction must still succeed. Only the reading throws.
            Environment.SetEnvironmentVariable("HWINFOSDK_DATA", null);
            DriverLifeHelper helper = new DriverLifeHelper();
            string gpu = "", cpu = "", hdd = "", cpuFan = "", gpuFan = "", mb = "";

            Assert.Throws<InvalidOperationException>(() => helper.GetAllTemperatureAndFrep(ref gpu, ref cpu, ref hdd, ref cpuFan, ref gpuFan, ref mb));
            helper.UnInit();
        }

        [Fact]
        public void WithoutTheDataFileInitReturnsFalse()
        {
            // This names a path that does not exist rather than clearing the variable, so Init
            // fails on the missing file.
            Environment.SetEnvironmentVariable("HWINFOSDK_DATA", Path.Combine(Path.GetTempPath(), "no-such-hwinfo.txt"));

            Assert.False(new CHardwareInfoInterface().Init());
        }

        [Fact]
        public void TheRecordsComeBackAsTheDataFileHoldsThem()
        {
            CHardwareInfoInterface hardware = new CHardwareInfoInterface();
            Assert.True(hardware.Init());
            SystemOverView overview = new SystemOverView();
            CpuInfo cpu = new CpuInfo();
            DiskInfo disk = new DiskInfo();

            Assert.True(hardware.GetSystemOverView(ref overview));
            Assert.True(hardware.GetCPUInfos(ref cpu));
            // Only disk.0 keys exist, so exactly one disk is counted.
            Assert.Equal(1, hardware.GetDiskNumber());
            Assert.True(hardware.GetDiskInfos(0, ref disk));
            hardware.UnInit();
            hardware.Exit();

            Assert.Equal("DESKTOP-7Q2K", overview.strComputer);
            Assert.Equal("Intel Core i5-12400F 六核", overview.strCPU);
            Assert.Equal("Realtek PCIe GbE", overview.strNet);
            // With no key in the file, the field comes back empty, not null.
            Assert.Equal("", overview.strHDD);
            Assert.Equal("Intel Core i5-12400F", cpu.strName);
            Assert.Equal("BFEBFBFF00090675", cpu.strCpuID);
            Assert.Equal(4389.5f, cpu.fCurrentFreq);
            Assert.Equal(1.25f, cpu.fVolt);
            Assert.Equal(6, cpu.nCoreNumber);
            Assert.Equal(12, cpu.nThreadNumber);
            // The Bitmap number becomes the handle value unchanged.
            Assert.Equal(new IntPtr(4660), cpu.hBitmap);
            Assert.Equal("Samsung SSD 980 1TB", disk.strName);
            // 3000000000 is above int.MaxValue, hence the uint literal. This checks that the size
            // is not cut to a signed 32-bit value.
            Assert.Equal(3000000000u, disk.nSize);
            Assert.Equal(42, disk.nUsedNum);
        }

        [Fact]
        public void CopyStructTakesAFullTextBufferWholeAndAMissingOneAsNull()
        {
            CommonData2.SYSTEMOVERVIEW record = new CommonData2.SYSTEMOVERVIEW();
            // At two bytes per UTF-16 character, PCSTRING_LEN / 2 characters fill the buffer
            // exactly, leaving no room for a terminator. All of them must still be copied.
            record.m_bufComputer = Encoding.Unicode.GetBytes(new string('A', CommonData2.PCSTRING_LEN / 2));
            // CopyStruct takes the target by ref and must create it when it is null.
            SystemOverView overview = null;

            CommonFun.CopyStruct(ref overview, record);

            Assert.Equal(new string('A', CommonData2.PCSTRING_LEN / 2), overview.strComputer);
            // A buffer left unset comes back as null, not as "".
            Assert.Null(overview.strOSVer);
        }
    }
}
