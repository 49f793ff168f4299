/*
 * Reads a driver's name and version for a display, audio or wired network device from the registry
 * under HKLM\SYSTEM\ControlSet001\Control\Class and returns them as "description|version", or an
 * empty string. GetDriverInfo picks a class key by comparing its argument with the string fields
 * of device. It then scans subkeys 0000 to 0009 and returns the first entry whose description
 * holds a vendor or bus substring. For displays it first asks WMI, through GetGpuType, how many
 * video controllers exist and what they are named. It keeps both in the static fields of device,
 * which hold state between calls, and scans the registry only when exactly one controller exists.
 * getIntelVga, getNorA_Vga and ifExistNvidiaVega reuse the same registry path or WMI query on
 * their own. Most paths log progress to the console.
 */
using System;
using System.Management;
using Microsoft.Win32;

namespace Client_Function
{
    public class DriverHelper
    {
        
        //获得驱动信息共用一个函数，传一个设备参数，以避免不同设备获取信息函数之间重复
        /// <summary>
        /// 获取显卡、声卡或网卡的驱动信息，返回：驱动名称|驱动版本号
        /// </summary>
        public static string GetDriverInfo(string deviceType)
        {
            // Each branch fills these ten paths and scans them in order, returning at the first
            // match, so a device under a later subkey is not read.
            string[] data =new string[10];
            
            // Strings compare by value here, so callers pass one of the device string fields. Any
            // other value reaches the final else and gets an empty string.
            if (deviceType == device.vga)
            {
                data[0] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}\\0000";
                data[1] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}\\0001";
                data[2] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}\\0002";
                data[3] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}\\0003";
                data[4] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}\\0004";
                data[5] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}\\0005";
                data[6] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}\\0006";
                data[7] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}\\0007";
                data[8] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}\\0008";
                data[9] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}\\0009";
                // GetGpuType adds to the count it is given instead of setting it, so the shared
                // counter is zeroed first. Without this, a second call would report double the
                // controllers. The joined controller names land in device.gpuType.
                device.vgaNum = 0;
                GetGpuType(ref device.gpuType, ref device.vgaNum);

                // Zero controllers, or more than one, yields an empty string after a log line.
                // Only a single controller goes on to read the registry.
                if (device.vgaNum == 0)
                {
                    Console.WriteLine("显卡不存在");
                    return "";
                }
                else if (device.vgaNum == 1)
                {
                    Console.WriteLine("只有一块显卡" + device.gpuType);
                    // Case-sensitive substring test: "ntel" matches both "Intel" and "intel". A
                    // single controller whose name lacks it takes the discrete path below.
                    if (device.gpuType.Contains("ntel"))
                    {
                        Console.WriteLine("只有一个集显");
                        for (int i = 0; i < data.Length; i++)
                        {
                            // The using statement covers the if below, so each opened key is
                            // disposed before the next pass. OpenSubKey returns null for a missing
                            // subkey, which is then skipped.
                            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(data[i]))
                            if (key != null)
                            {
                                // A missing value gives null. A value stored with a non-string
                                // type makes the cast throw InvalidCastException.
                                var DriverDesc = (string)key.GetValue("DriverDesc");
                                var DriverVersion = (string)key.GetValue("DriverVersion");
                                // An entry missing either value is logged and skipped. An entry
                                // with both values but a description that does not match is
                                // skipped without a log line.
                                if (DriverDesc != null && DriverVersion != null)
                                {
                                    string deviceInfo = DriverDesc + "|" + DriverVersion;
                                    if (DriverDesc.Contains("ntel"))
                                    {
                                        Console.WriteLine(deviceInfo);
                                        return deviceInfo;
                                    }
                                }
                                else
                                {
                                    Console.WriteLine("获取设备信息失败或信息残缺");
                                    continue;
                                }
                            }
                        }
                    }
                    else
                    {
                        Console.WriteLine("只有一个独显");
                        for (int i = 0; i < data.Length; i++)
                        {
                            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(data[i]))
                            if (key != null)
                            {
                                var DriverDesc = (string)key.GetValue("DriverDesc");
                                var DriverVersion = (string)key.GetValue("DriverVersion");
                                if (DriverDesc != null && DriverVersion != null)
                                {
                                    // The version is reformatted before the vendor test, for every
                                    // entry that has both values. If NvidiaVersion throws on an
                                    // unusual version string, the whole call ends with that
                                    // exception.
                                    DriverVersion = NvidiaVersion(DriverVersion);
                                    string deviceInfo = DriverDesc + "|" + DriverVersion;
                                    if (DriverDesc.Contains("NVIDIA"))
                                    {
                                        Console.WriteLine(deviceInfo);
                                        return deviceInfo;
                                    }
                                    else if (DriverDesc.Contains("AMD"))
                                    {
                                        // AMD entries return a different shape: fixed labels come
                                        // before the name and the version, and
                                        // RadeonSoftwareVersion is used instead of DriverVersion.
                                        // A missing value leaves nothing after the label, and
                                        // callers splitting on '|' find the labels inside both
                                        // parts.
                                        var RadeonSoftwareVersion = (string)key.GetValue("RadeonSoftwareVersion");
                                        deviceInfo = "设备名:" + DriverDesc + "|驱动版本 " + RadeonSoftwareVersion;
                                        return deviceInfo;
                                    }

                                }
                                else
                                {
                                    Console.WriteLine("获取设备信息失败或信息残缺");
                                    continue;
                                }
                            }
                        }
                    }

                }
                else if (device.vgaNum == 2)
                {
                    // With two controllers nothing is read, and control falls through to the empty
                    // return below.
                    Console.WriteLine("存在集显和独显");
                }
                else
                {
                    Console.WriteLine("当前为特例,暂未支持");
                }
                return "";
            }
            else if (deviceType == device.audio)
            {
                data[0] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e96c-e325-11ce-bfc1-08002be10318}\\0000";
                data[1] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e96c-e325-11ce-bfc1-08002be10318}\\0001";
                data[2] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e96c-e325-11ce-bfc1-08002be10318}\\0002";
                data[3] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e96c-e325-11ce-bfc1-08002be10318}\\0003";
                data[4] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e96c-e325-11ce-bfc1-08002be10318}\\0004";
                data[5] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e96c-e325-11ce-bfc1-08002be10318}\\0005";
                data[6] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e96c-e325-11ce-bfc1-08002be10318}\\0006";
                data[7] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e96c-e325-11ce-bfc1-08002be10318}\\0007";
                data[8] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e96c-e325-11ce-bfc1-08002be10318}\\0008";
                data[9] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e96c-e325-11ce-bfc1-08002be10318}\\0009";
                
                // Only a description containing "Realtek" is accepted, so any other audio device
                // under these subkeys gives an empty result.
                for (int i = 0; i < data.Length; i++)
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(data[i]))
                    if (key != null)
                    {
                        var DriverDesc = (string)key.GetValue("DriverDesc");
                        var DriverVersion = (string)key.GetValue("DriverVersion");
                        if (DriverDesc != null && DriverVersion != null)
                        {
                            string deviceInfo = DriverDesc + "|" + DriverVersion;
                            if (DriverDesc.Contains("Realtek"))
                            {
                                Console.WriteLine(deviceInfo);
                                return deviceInfo;
                            }
                            
                        }
                        else
                        {
                            Console.WriteLine("获取设备信息失败或信息残缺");
                            continue;
                        }
                    }
                }
                return "";
            }
            else if (deviceType == device.wiredNetCard)
            {
                data[0] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e972-e325-11ce-bfc1-08002be10318}\\0000";
                data[1] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e972-e325-11ce-bfc1-08002be10318}\\0001";
                data[2] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e972-e325-11ce-bfc1-08002be10318}\\0002";
                data[3] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e972-e325-11ce-bfc1-08002be10318}\\0003";
                data[4] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e972-e325-11ce-bfc1-08002be10318}\\0004";
                data[5] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e972-e325-11ce-bfc1-08002be10318}\\0005";
                data[6] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e972-e325-11ce-bfc1-08002be10318}\\0006";
                data[7] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e972-e325-11ce-bfc1-08002be10318}\\0007";
                data[8] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e972-e325-11ce-bfc1-08002be10318}\\0008";
                data[9] = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e972-e325-11ce-bfc1-08002be10318}\\0009";
     

                for (int i = 0; i < data.Length; i++)
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(data[i]))
                    if (key != null)
                    {
                        var DriverDesc = (string)key.GetValue("DriverDesc");
                        var DriverVersion = (string)key.GetValue("DriverVersion");
                        if (DriverDesc != null && DriverVersion != null)
                        {
                            string deviceInfo = DriverDesc + "|" + DriverVersion;
                            // Only a description containing "PCIe" is accepted. When none match,
                            // the method returns an empty string.
                            if (DriverDesc.Contains("PCIe"))
                            {
                                Console.WriteLine(deviceInfo);
                                return deviceInfo;
                            }

                        }
                        else
                        {
                            Console.WriteLine("获取设备信息失败或信息残缺");
                            continue;
                        }
                    }
                }
                return "";
            }
            else
            {
                Console.WriteLine("不支持当前设备");
                return "";
            }


        }

        /// <summary>
        /// 获取显卡数量和类型
        /// </summary>
        public static void GetGpuType(ref string gpuType, ref int number)
        {
            string gpus = "";
            // Each Win32_VideoController instance adds one to number and its Name plus '|' to the
            // list. A null Name adds only the separator.
            using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_VideoController"))
            using (ManagementObjectCollection managementObjectCollection = managementObjectSearcher.Get())
            foreach (ManagementObject mo in managementObjectCollection)
            {
                number = number + 1;
                gpus = gpus + (string)mo["Name"] + "|";
                mo.Dispose();
            }
            //去掉尾部多余符号
            if (gpus.Length > 0)
            {
                // Drops the trailing separator: controllers named A and B build "A|B|", which
                // becomes "A|B", and number rises by 2. With no controllers the string stays empty
                // and number is unchanged.
                gpus = gpus.Substring(0, gpus.Length - 1);
            }
            Console.WriteLine(gpus);
            Console.WriteLine("共有" + number + "个显卡");
            // gpuType is replaced rather than appended to, while number keeps its value on entry
            // plus the count.
            gpuType = gpus;
           
        }

        public static void getIntelVga(ref string device)
        {
            String subKeyDir = "";
            // i runs from 0 to 9, so "000" + i yields the same ten subkeys, 0000 to 0009, that
            // GetDriverInfo lists.
            for (int i = 0; i < 10; i++)
            {
                subKeyDir = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}\\000" + i;
               
                    RegistryKey key = Registry.LocalMachine.OpenSubKey(subKeyDir);
                    // Unlike GetDriverInfo, a missing subkey ends the scan at once and leaves
                    // device unchanged, so entries after a gap are never reached.
                    if (key == null)
                    {
                        Console.WriteLine("集显驱动未安装");
                        return;
                    }
                     var DriverDesc = (string)key.GetValue("DriverDesc");
                     var DriverVersion = (string)key.GetValue("DriverVersion");
                     key.Close();
                
                    // DriverVersion is not null-checked, and a null version concatenates as empty,
                    // giving "name|". If no subkey matches, device keeps the value it had on
                    // entry.
                    if (DriverDesc != null && DriverDesc.Contains("ntel"))
                    {
                        device = DriverDesc + "|" + DriverVersion;
                        Console.WriteLine(device);
                        return;
                    }          
            }
        }
        /// <summary>
        /// 获取独显驱动信息
        /// </summary>
        /// <param name="device"></param>
        public static void getNorA_Vga(ref string device)
        {
            String subKeyDir = "";
            for (int i = 0; i < 10; i++)
            {
                subKeyDir = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}\\000" + i;

                RegistryKey key = Registry.LocalMachine.OpenSubKey(subKeyDir);
                if (key == null)
                {
                    Console.WriteLine("独显驱动未安装");
                    return;
                }
                var DriverDesc = (string)key.GetValue("DriverDesc");
                var DriverVersion = (string)key.GetValue("DriverVersion");
                key.Close();

                // Either vendor matches by case-sensitive substring. The raw registry version is
                // stored, without the NvidiaVersion reformatting that GetDriverInfo applies.
                if (DriverDesc != null && (DriverDesc.Contains("NVIDIA") || DriverDesc.Contains("AMD")))
                {
                    device = DriverDesc + "|" + DriverVersion;
                    Console.WriteLine(device);
                    return;
                }
            }
        }

        /// <summary>
        /// 判断是否有独显
        /// </summary>
        /// <returns></returns>
        public static bool ifExistNvidiaVega()
        {
            string gpus = "";
            int number = 0;
            // Local variables are used, so this neither reads nor changes device.gpuType or
            // device.vgaNum. Because number starts at 0, the count is exact.
            GetGpuType(ref gpus, ref number);
            // "NVIDIA" or "AMD" anywhere in the joined controller names gives true. The test is
            // case-sensitive.
            if (gpus.Contains("NVIDIA") || gpus.Contains("AMD"))
            {
                return true;
            }
            else
            {
                return false;
            } 
        }

        /// <summary>
        /// 注册表获取的版本转管理器获取的格式
        /// </summary>
        public static string NvidiaVersion(string RegeditVersion)
        {
            // Keeps the character before the last dot and everything after it, drops the dots,
            // then inserts a dot before the last two characters. For example, "10.18.15.4567" has
            // its last dot at index 8; Substring(7) gives "5.4567", which becomes "54567" and then
            // "545" + "." + "67" = "545.67". A string with no dot, or one left with a single
            // character, throws ArgumentOutOfRangeException.
            int LastIndex = RegeditVersion.LastIndexOf('.');
            string str1 = RegeditVersion.Substring(LastIndex - 1);
            str1 = str1.Replace(".", "");
            int dotLocate = str1.Length - 2;
            string str2 = str1.Substring(0, dotLocate);
            string str3 = str1.Substring(dotLocate);
            str1 = str2 + "." + str3;
            return str1;
        }
    }

    /// <summary>
    /// 设备类型
    /// </summary>
    class device
    {
        //显卡数量
        public static int vgaNum=0;
        public device()
        {
            
        }
        //设备类型
        public static string intelVga = "集显";
        public static string nvidiaOrAmd = "独显";
        /// <summary>
        /// GetDriverInfo compares its deviceType argument against these values, so editing one
        /// changes what callers must pass.
        /// </summary>
        public static string vga = "显卡";
        public static string audio = "声卡";
        public static string wiredNetCard = "网卡";

        /// <summary>
        /// GetDriverInfo fills this through GetGpuType with the '|'-joined controller names. It
        /// then reads it back to choose the integrated or the discrete path.
        /// </summary>
        public static string gpuType = "";

    }
}
