using System;
using System.Windows;
using HWInfoSDKDll;

namespace Client
{
    /// <summary>
    /// The hardware SDK's system overview; empty when the SDK could not start.
    /// </summary>
    public partial class HardwareInfo : Window
    {
        public HardwareInfo()
        {
            InitializeComponent();
            CHardwareInfoInterface hardware = new CHardwareInfoInterface();
            SystemOverView overview = new SystemOverView();
            try
            {
                if (hardware.Init())
                {
                    hardware.GetSystemOverView(ref overview);
                    hardware.Exit();
                }
            }
            catch (DllNotFoundException)
            {
            }
            computer.Text = overview.strComputer;
            os.Text = overview.strOSVer;
            cpu.Text = overview.strCPU;
            mainboard.Text = overview.strMainBoard;
            memory.Text = overview.strMem;
            disk.Text = overview.strHDD;
            display.Text = overview.strDisplay;
            monitor.Text = overview.strMonitor;
            sound.Text = overview.strMedia;
            network.Text = overview.strNet;
        }
    }
}
