using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using DataModels;

namespace PSClient_final
{
    /// <summary>
    /// The PC's figures (WMI and the system), memory cleaning, the drivers offered and the hardware
    /// report.
    /// </summary>
    public class function
    {
        /// <summary>
        /// That property of the first WMI object of the class, as text; "" when there is none.
        /// </summary>
        public string GetComputerInfo(string wmiClass, string property)
        {
            return WmiValues(wmiClass, property).FirstOrDefault() ?? "";
        }

        /// <summary>
        /// Total physical memory in bytes.
        /// </summary>
        public long PhysicalMemory()
        {
            return Convert.ToInt64(GetComputerInfo("Win32_ComputerSystem", "TotalPhysicalMemory"));
        }

        /// <summary>
        /// Minutes since the system started.
        /// </summary>
        public void GetBootTime(ref int minutes)
        {
            DateTime boot = ManagementDateTimeConverter.ToDateTime(GetComputerInfo("Win32_OperatingSystem", "LastBootUpTime"));
            minutes = (int)(DateTime.Now - boot).TotalMinutes;
        }

        /// <summary>
        /// The running processes' names, comma separated.
        /// </summary>
        public string GetAllProgress()
        {
            return string.Join(",", Process.GetProcesses().Select(p => p.ProcessName).Distinct().OrderBy(n => n));
        }

        public bool GetNetState()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        [DllImport("kernel32.dll")]
        private static extern bool SetProcessWorkingSetSize(IntPtr process, IntPtr minimumSize, IntPtr maximumSize);

        /// <summary>
        /// Trims the working sets of the running processes; those it may not open are passed over.
        /// </summary>
        public void ClearMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    SetProcessWorkingSetSize(process.Handle, (IntPtr)(-1), (IntPtr)(-1));
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Of the server's drivers, those whose version is newer than currentVersion, newest first;
        /// empty when the server had none.
        /// </summary>
        public List<DriveReturn> ChooseItem(List<DriveReturn> list, string currentVersion)
        {
            if (list == null)
            {
                return new List<DriveReturn>();
            }
            return list.Where(d => CompareVersion(d.driverVersion, currentVersion) > 0)
                .OrderByDescending(d => d.driverVersion, Comparer<string>.Create(CompareVersion)).ToList();
        }

        /// <summary>
        /// Compares dotted versions part by part as numbers; a missing part counts as 0.
        /// </summary>
        internal static int CompareVersion(string a, string b)
        {
            string[] x = (a ?? "").Trim().Split('.');
            string[] y = (b ?? "").Trim().Split('.');
            for (int i = 0; i < Math.Max(x.Length, y.Length); i++)
            {
                long m = 0, n = 0;
                if (i < x.Length) long.TryParse(x[i], out m);
                if (i < y.Length) long.TryParse(y[i], out n);
                if (m != n)
                {
                    return m.CompareTo(n);
                }
            }
            return 0;
        }

        /// <summary>
        /// Collects the hardware; with compareHash, sends it (machine/hardwareInfo) only when its
        /// hash differs from the one kept in software.xml, then keeps the new hash. True when
        /// nothing had changed and nothing was sent.
        /// </summary>
        public bool UpdateHardwareInfo(string URL, string orgid, string pcid, bool compareHash)
        {
            var nics = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback).ToList();
            string cpu = string.Join("|", WmiValues("Win32_Processor", "Name"));
            string gpu = string.Join("|", WmiValues("Win32_VideoController", "Name"));
            string harddisk = string.Join("|", WmiValues("Win32_DiskDrive", "Model", "Size"));
            string ipAddress = string.Join("|", nics.SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork).Select(a => a.Address.ToString()));
            string lanAddress = string.Join("|", nics.Select(n => n.GetPhysicalAddress().ToString()));
            string mainboard = string.Join("|", WmiValues("Win32_BaseBoard", "Manufacturer", "Product"));
            string memory = (PhysicalMemory() / 1024.0 / 1024 / 1024).ToString("F1") + "GB";

            string hash;
            using (MD5 md5 = MD5.Create())
            {
                byte[] digest = md5.ComputeHash(Encoding.UTF8.GetBytes(string.Join("\n", cpu, gpu, harddisk, ipAddress, lanAddress, mainboard, memory)));
                hash = BitConverter.ToString(digest).Replace("-", "");
            }
            Xmlhelper xmlhelper = new Xmlhelper();
            if (compareHash && hash == xmlhelper.GetXmlNode("HardwareHash"))
            {
                return true;
            }
            new RequestHelper().ConnectServer<Result<object>>("machine/hardwareInfo", typeof(HardwareInfoDTO), typeof(Result<object>), URL,
                new object[] { cpu, gpu, harddisk, ipAddress, lanAddress, mainboard, memory, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), pcid, orgid });
            xmlhelper.SetXmlNode("HardwareHash", hash);
            return false;
        }

        /// <summary>
        /// One text for each WMI object of the class: its properties joined by a space.
        /// </summary>
        private static IEnumerable<string> WmiValues(string wmiClass, params string[] properties)
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT " + string.Join(",", properties) + " FROM " + wmiClass))
            {
                return searcher.Get().Cast<ManagementObject>()
                    .Select(mo => string.Join(" ", properties.Select(p => Convert.ToString(mo[p])))).ToList();
            }
        }
    }
}
