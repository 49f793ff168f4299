using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using log4net;
using DataModels;
using Client_Function;
using PSClient_final;
using Timer = System.Timers.Timer;
using System.Windows.Controls.Primitives;
using System.Drawing.Imaging;
using System.Drawing;
using System.Windows.Media.Imaging;
using System.Windows.Media.Effects;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Text.RegularExpressions;
using System.Windows.Input;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Diagnostics.Eventing.Reader;
using System.Windows.Documents;
using VelveNix;
using HWInfoSDKDll;
using System.Windows.Forms.Integration;
namespace Client
{
    /// <summary>
    /// MainⅡ.xaml 的交互逻辑
    /// </summary>
    public partial class MainⅡ : Page
    {
        ILog log = null;
        int ramused = 0;
        int ramusedTemporary = 0;
        PerformanceCounter performanceCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
        PSClient_final.function info = new PSClient_final.function();
        PSClient_final.Xmlhelper xmlhelper = new PSClient_final.Xmlhelper();
        DriverLifeHelper driverLife = new DriverLifeHelper();
        string phone = null;
        Thread getRamUseage;
        Thread getCpuTemp;
        Thread getCpuUseage;
        ManualResetEvent pageShown = new ManualResetEvent(true);
        ManualResetEvent ramRefresh = new ManualResetEvent(true);
        string path = AppDomain.CurrentDomain.BaseDirectory;
        PSClient_final.RequestHelper request = new PSClient_final.RequestHelper();
        int postTime = 1;
        string pcid = "";
        string orgid = "";
        string URL = "";
        string allram = "";
        string allramuse = "";
        DispatcherTimer timerDecrise = new DispatcherTimer();
        DispatcherTimer timerIncrise = new DispatcherTimer();
        private static readonly System.Windows.Media.Color color = System
      .Windows.Media.Color.FromRgb(109, 127, 201);
        private static readonly System.Windows.Media.Color color2 = System
      .Windows.Media.Color.FromArgb(0, 0, 0, 0);
        private static readonly System.Windows.Media.Color colorModeSelected = System
.Windows.Media.Color.FromRgb(90, 222, 196);
        private static readonly System.Windows.Media.Color colorModeNormal = System
.Windows.Media.Color.FromRgb(232, 234, 243);
        private static readonly System.Windows.Media.Color colorwhite = System
.Windows.Media.Color.FromRgb(255, 255, 255);
        private static readonly System.Windows.Media.Color modeFore = System
.Windows.Media.Color.FromRgb(167, 177, 227);
        private static readonly System.Windows.Media.Color colorNormalBottom = System
        .Windows.Media.Color.FromRgb(249, 249, 252);


        //models
        BitmapImage pcStateBitmapImage = new BitmapImage(new Uri("电脑状态.png", UriKind.Relative));
        BitmapImage pcStateSelectedBitmapImage = new BitmapImage(new Uri("电脑状态选中.png", UriKind.Relative));
        BitmapImage repairedReportBitmapImage = new BitmapImage(new Uri("一键报修.png", UriKind.Relative));
        BitmapImage repairedReportSeletedBitmapImage = new BitmapImage(new Uri("一键报修选中.png", UriKind.Relative));
        BitmapImage lightSetBitmapImage = new BitmapImage(new Uri("亮度.png", UriKind.Relative));
        BitmapImage lightSetSelectedBitmapImage = new BitmapImage(new Uri("亮度选中.png", UriKind.Relative));
        BitmapImage aboutPcBitmapImage = new BitmapImage(new Uri("关于电脑.png", UriKind.Relative));
        BitmapImage aboutPcSelectedBitmapImage = new BitmapImage(new Uri("关于2.png", UriKind.Relative));
        BitmapImage eyesProductedBitmapImage = new BitmapImage(new Uri("护眼2.png", UriKind.Relative));
        BitmapImage eyesProductedSelectedBitmapImage = new BitmapImage(new Uri("护眼.png", UriKind.Relative));
        BitmapImage officeBitmapImage = new BitmapImage(new Uri("办公2.png", UriKind.Relative));
        BitmapImage officeSelectedBitmapImage = new BitmapImage(new Uri("办公.png", UriKind.Relative));
        BitmapImage gameBitmapImage = new BitmapImage(new Uri("游戏.png", UriKind.Relative));
        BitmapImage gameSelectedBitmapImage = new BitmapImage(new Uri("游戏2.png", UriKind.Relative));
        BitmapImage dynamicBitmapImage = new BitmapImage(new Uri("攀升动态2.png", UriKind.Relative));
        BitmapImage dynamicSelectedBitmapImage = new BitmapImage(new Uri("攀升动态1.png", UriKind.Relative));
        BitmapImage recommendBitmapImage = new BitmapImage(new Uri("新品推荐1.png", UriKind.Relative));
        BitmapImage recommendSelectedBitmapImage = new BitmapImage(new Uri("新品推荐.png", UriKind.Relative));
        BitmapImage menuIcon = new BitmapImage(new Uri("about.png", UriKind.Relative));
        BitmapImage menuIconSelected = new BitmapImage(new Uri("about1.png", UriKind.Relative));
        BitmapImage driveUpdateBitmapImage = new BitmapImage(new Uri("驱动下载Alter1.png", UriKind.Relative));
        BitmapImage driveUpdateSelectedBitmapImage = new BitmapImage(new Uri("驱动下载Alter2.png", UriKind.Relative));
        BitmapImage soundCardBitmapImage = new BitmapImage(new Uri("声卡.png", UriKind.Relative));
        BitmapImage netCardBitmapImage = new BitmapImage(new Uri("网卡.png", UriKind.Relative));
        BitmapImage gpuBitmapImage = new BitmapImage(new Uri("显卡.png", UriKind.Relative));
        SolidColorBrush selected = new SolidColorBrush(color);
        SolidColorBrush unselected = new SolidColorBrush(color2);
        SolidColorBrush modeSelected = new SolidColorBrush(colorModeSelected);
        SolidColorBrush modeNormal = new SolidColorBrush(colorModeNormal);
        SolidColorBrush white = new SolidColorBrush(colorwhite);
        SolidColorBrush fore = new SolidColorBrush(modeFore);
        SolidColorBrush normalBottom = new SolidColorBrush(colorNormalBottom);

        System.Windows.Forms.NotifyIcon notifyIcon = new System.Windows.Forms.NotifyIcon();
        public MainⅡ()
        {
            try
            {
                this.InitializeComponent();
                log4net.Config.XmlConfigurator.Configure();  //configure log4net
                log = LogManager.GetLogger("Client.Logging");
                xmlhelper.ReadSoftware(ref orgid, ref pcid, ref URL);
                double RefreshMainRate = Convert.ToDouble(xmlhelper.GetXmlNode("RefreshMainRate"));
                getCpuTemp = new Thread(new ThreadStart(CpuTemp));
                getCpuTemp.Start();
                getCpuUseage = new Thread(new ThreadStart(CpuUseage));
                getCpuUseage.Start();
                getRamUseage = new Thread(new ThreadStart(RamInfo));
                getRamUseage.Start();

                Thread sendInfoThread = new Thread(SendInfoTimer);
                sendInfoThread.Start();
                light.Value = 100;
                phone = xmlhelper.CheckUsedPhone();
                CheckUsedPhone();
                this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(MainⅡ_IsVisibleChanged);
                notifyIcon.Text = "星辰客户端";
                notifyIcon.Visible = true;
                notifyIcon.MouseDoubleClick += NotifyIcon_Click;
                notifyIcon.Icon = new System.Drawing.Icon(path + "fennotix_icon.ico");
              
                System.Windows.Forms.MenuItem close = new System.Windows.Forms.MenuItem("退出");
                System.Windows.Forms.MenuItem about = new System.Windows.Forms.MenuItem("关于本软件");
                System.Windows.Forms.MenuItem show = new System.Windows.Forms.MenuItem("显示主界面");
                about.Click += new EventHandler(About_Click);
                close.Click += new EventHandler(CloseWindow);
                show.Click += new EventHandler(Show_Click);
                System.Windows.Forms.MenuItem[] children = new System.Windows.Forms.MenuItem[] { about, show, close };
                notifyIcon.ContextMenu = new System.Windows.Forms.ContextMenu(children);
                this.Loaded += MainⅡ_Loaded;
                this.Dispatcher.ShutdownStarted += Dispatcher_ShutdownStarted;
                this.Unloaded += MainⅡ_Unloaded;
            }
            catch (Exception ex)
            {

                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
          
        }

        private void MainⅡ_Unloaded(object sender,RoutedEventArgs e)
        {
            this.dynamicBrowser.NewWindow3 -= DynamicBrowser_NewWindow3;
            this.recommendBrowser.NewWindow3 -= DynamicBrowser_NewWindow3;
        }

        private void MainⅡ_Loaded(object sender, RoutedEventArgs e)
        {
            
            this.dynamicBrowser.NewWindow3 += new EventHandler<NewWindow3EventArgs>(DynamicBrowser_NewWindow3);
            this.recommendBrowser.NewWindow3 += new EventHandler<NewWindow3EventArgs>(DynamicBrowser_NewWindow3);
            this.dynamicBrowser.Navigate(xmlhelper.GetXmlNode("DynamicUrl"));
            this.recommendBrowser.Navigate(xmlhelper.GetXmlNode("RecommendUrl"));
        }

        private  void DynamicBrowser_NewWindow3(object sender, NewWindow3EventArgs e)
        {
            var browser = (ExtendedWebBrowser)sender;
            Uri link;
            if (Uri.TryCreate(browser.StatusText, UriKind.Absolute, out link) && (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(browser.StatusText);
            }
            e.Cancel = true;
        }

        private void Show_Click(object sender, EventArgs e)
        {
            var window = Parent as Window;
            window.Visibility = Visibility.Visible;
            window.Activate();
        }

        private void About_Click(object sender, EventArgs e)
        {
            AboutClient aboutClient = new AboutClient();
            aboutClient.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            aboutClient.ShowDialog();
        }

      

        private void CloseWindow(object sender, EventArgs e)
        {
            var window = Parent as Window;
            try
            {
                SendInfoRepair();
                driverLife.UnInit();
                notifyIcon.Dispose();
                var processes = Process.GetProcessesByName("FennotixUpdate");
                foreach (var process in processes)
                {
                    process.Close();
                }
                Environment.Exit(0);

            }
            catch
            {
                Environment.Exit(0);
            }

        }

        private void NotifyIcon_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {

            try
            {
                var window = Parent as Window;
                window.Visibility = Visibility.Visible;
                window.Activate();
                log.Info($"{DateTime.Now} Click notify icon success");
            }
            catch (Exception)
            {

                log.Error($"{DateTime.Now} Click notify icon false");
            }
          

        }

        private void MainⅡ_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (this.Visibility == Visibility.Visible)
                {
                    pageShown.Set();
                }
            }
            catch
            {

            }

        }

        private void SendSerial()
        {
            string serialPortName = "";
            int baud = 0;
            int dataBit = 0;
            int readTimeOut = 0;
            int delaySecond = 0;
            while (true)
            {
                try
                {
                    xmlhelper.GetSerialInfo(ref serialPortName, ref baud, ref dataBit, ref readTimeOut, ref delaySecond);
                    Thread.Sleep(TimeSpan.FromSeconds(delaySecond));
                    SerialPort port = new SerialPort();
                    port.BaudRate = baud;
                    port.DataBits = dataBit;
                    port.PortName = serialPortName;
                    port.ReadBufferSize = 4096;
                    port.ReadTimeout = readTimeOut;
                    port.ReadBufferSize = 2048;
                    if (!port.IsOpen)
                    {
                        port.Open();
                    }
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        string message = "{" + cpu.Content + "|" + gpu.Content + "|" + ram.Content + "^" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "|" + startTime.Content + "|" + cpuUse.Content.ToString().Substring(0, cpuUse.Content.ToString().Length - 1) + "|" + allram + "|" + allramuse + "|" + cpuTemp.Content.ToString().Substring(0, cpuTemp.Content.ToString().Length - 1) + "0|0|0|0}";
                        port.Write(message);
                    }));
                    log.Info($"{DateTime.Now} Send port success");
                }
                catch (Exception ex)
                {
                    log.Error($"{DateTime.Now} Send port failed,reason:{ex}");
                }
            }

        }

       
        #region button点击事件
        private void FlatButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FlatCheckBox flat = (FlatCheckBox)sender;
                ChangeState(checkPanel.Children, flat);
            }
            catch (Exception ex)
            {

                throw ex;
            }

        }

        #endregion

    
        private void StackPanel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var window = Parent as Window;
            window.Visibility = Visibility.Collapsed;
            pageShown.Reset();
        }

        #region 事件委托
        private delegate void VoidMethod_Delegate();
        private void Light_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                #region 颜色切换以及滑块
                gameModeTop.Background = modeNormal;
                gameModePic.Source = gameBitmapImage;
                gameModeBottom.Background = normalBottom;
                gameModePer.Foreground = fore;
                gameModeTxt.Foreground = fore;
                officeTitle.Background = modeNormal;
                officeTitleTxt.Foreground = fore;
                officePic.Source = officeBitmapImage;
                officeBottom.Background = normalBottom;
                officePer.Foreground = fore;
                eyesProductedTitle.Background = modeNormal;
                eyeMode.Foreground = fore;
                eyeModePic.Source = eyesProductedBitmapImage;
                eyeModeBottom.Background = normalBottom;
                eyeModePer.Foreground = fore;
                short nValue = (short)light.Value;
                if (nValue == 40)
                {
                    eyesProductedTitle.Background = modeSelected;
                    eyeMode.Foreground = white;
                    eyeModePic.Source = eyesProductedSelectedBitmapImage;
                    eyeModeBottom.Background = white;
                    eyeModePer.Foreground = modeSelected;
                    gameModeTop.Background = modeNormal;
                    gameModePic.Source = gameBitmapImage;
                    gameModeBottom.Background = normalBottom;
                    gameModePer.Foreground = fore;
                    gameModeTxt.Foreground = fore;
                    officeTitle.Background = modeNormal;
                    officeTitleTxt.Foreground = fore;
                    officePic.Source = officeBitmapImage;
                    officeBottom.Background = normalBottom;
                    officePer.Foreground = fore;
                }
                if (nValue == 60)
                {
                    officeTitle.Background = modeSelected;
                    officeTitleTxt.Foreground = white;
                    officePic.Source = officeSelectedBitmapImage;
                    officeBottom.Background = white;
                    officePer.Foreground = modeSelected;
                    eyesProductedTitle.Background = modeNormal;
                    eyeMode.Foreground = fore;
                    eyeModePic.Source = eyesProductedBitmapImage;
                    eyeModeBottom.Background = normalBottom;
                    eyeModePer.Foreground = fore;
                    gameModeTop.Background = modeNormal;
                    gameModePic.Source = gameBitmapImage;
                    gameModeBottom.Background = normalBottom;
                    gameModePer.Foreground = fore;
                    gameModeTxt.Foreground = fore;
                }
                if (nValue == 80)
                {
                    gameModeTop.Background = modeSelected;
                    gameModeTxt.Foreground = white;
                    gameModePic.Source = gameSelectedBitmapImage;
                    gameModeBottom.Background = white;
                    gameModePer.Foreground = modeSelected;
                    eyesProductedTitle.Background = modeNormal;
                    eyeMode.Foreground = fore;
                    eyeModePic.Source = eyesProductedBitmapImage;
                    eyeModeBottom.Background = normalBottom;
                    eyeModePer.Foreground = fore;
                    officeTitle.Background = modeNormal;
                    officeTitleTxt.Foreground = fore;
                    officePic.Source = officeBitmapImage;
                    officeBottom.Background = normalBottom;
                    officePer.Foreground = fore;
                }
                #endregion
                Brightness.SetBrightness((byte)nValue);


            }
            catch (Exception ex)
            {

                throw ex;
            }


        }
        #endregion
        #region 获取信息
        public void SendInfoTimer()
        {
            double UploadPCStateRate = Convert.ToDouble(xmlhelper.GetXmlNode("UploadPCStateRate"));
            Thread.Sleep(10000);
            while (true)
            {
                try
                {
                    PcStateDTO pcState = GetState(orgid, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), pcid);
                    if (pcState != null)
                    {
                        SendInfo(pcState);
                        //发送日志
                        SendLog();
                        SendProgress();
                    }

                }
                catch (Exception ex)
                {
                    log.Error($"{DateTime.Now} Send hardware message fail,reason:{ex.Message}");
                }
                Thread.Sleep(TimeSpan.FromMinutes(UploadPCStateRate));

            }
        }

        private void SendProgress()
        {
            string process = "";
            try
            {
                process = info.GetAllProgress();

                var result = request.ConnectServer<Result<object>>("uploadProgress/uploadProgress", typeof(DataModel.ProcessesItem), typeof(Result<object>)
                  , URL, new object[]{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),pcid,process});
                if (result.code != "2002000")
                {
                    log.Warn($"{DateTime.Now} Send progress info fail,reason:{result.msg}");
                }
                else
                {
                    log.Info($"{DateTime.Now} Send Progress info success");
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        private PcStateDTO GetState(string orgid, string pcDateTime, string pcid)
        {
            lock (pcid)
            {
                try
                {
                    float cpurate = 0;
                    float cpuuseage = 0;
                    float cputemp = 0;
                    float freememoery = 0;
                    float occumem = 0;
                    float hddtemp = 0;
                    float gputemp = 0;
                    int nboottime = 0;
                    float cpuFan = 0;
                    float mbTemp = 0;
                    GetPCState(ref cpurate, ref cpuuseage, ref cputemp, ref freememoery, ref occumem, ref hddtemp, ref gputemp, ref cpuFan,ref mbTemp);
                    string cpurate1 = cpurate.ToString("f2");
                    cpurate = (float)Convert.ToDouble(cpurate1);
                    string cpuuseage1 = cpuuseage.ToString("f0");
                    cpuuseage = (float)Convert.ToDouble(cpuuseage1);
                    string freememoery1 = freememoery.ToString("f2");
                    freememoery = (float)Convert.ToDouble(freememoery1);
                    string occumem1 = occumem.ToString("f0");
                    occumem = (float)Convert.ToDouble(occumem1);
                    string mbTemp1 = mbTemp.ToString("f0");
                    mbTemp = (float)Convert.ToDouble(mbTemp1);
                    info.GetBootTime(ref nboottime);  //OS开机时间，单位分钟
                    //实例化并返回主机状态VO对象
                    DataModels.PcStateDTO pc = new PcStateDTO(cpuFan, cpurate, cputemp, cpuuseage, freememoery, hddtemp, mbTemp, occumem,
                0, nboottime, gputemp, pcDateTime, pcid, orgid);
                    return pc;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }
        /// <summary>
        /// 获取PC当前状态
        /// </summary>
        private void GetPCState(ref float cpurate, ref float cpuuseage, ref float cputemp, ref float freememoery, ref float occumem, ref float hddtemp, ref float gputemp
            ,ref float cpuFan,ref float mbTemp)
        {
            try
            {
                cpuuseage = GetCpuUseRate();
                GetRamInfo(ref freememoery, ref occumem);
                string gPUTemperature = "";
                string cPUTemperature = "";
                string hDD0Temperature = "";
                string cpuFanRpms="";
                string gpuFanRpms="";
                string mbTemperatures="";
                driverLife.GetAllTemperatureAndFrep(ref gPUTemperature, ref cPUTemperature, ref hDD0Temperature,ref cpuFanRpms,ref gpuFanRpms,ref mbTemperatures);
                cputemp = (float)Convert.ToDouble(cPUTemperature);//core 温度
                gputemp = (float)Convert.ToDouble(gPUTemperature);//核显
                hddtemp = (float)Convert.ToDouble(hDD0Temperature);//硬盘
                cpuFan = (float)Convert.ToDouble(cpuFanRpms);//cpu风扇
                cpurate = cpuuseage;//CPU占用率
                mbTemp = (float)Convert.ToDouble(mbTemperatures);//主板温度
            }
            catch (Exception e)
            {

                throw e;
            }
        }


        /// <summary>
        /// 获取PC物理内存信息
        /// </summary>
        private void GetRamInfo(ref float freememoery, ref float occumem)
        {
            try
            {
                float ramAbleFloat = info.PhysicalMemory();
                ramAbleFloat = ramAbleFloat / 1024;
                string comValue = info.GetComputerInfo("Win32_OperatingSystem", "FreePhysicalMemory");
                float useAbleFloat = (Convert.ToInt64(comValue));
                float per = useAbleFloat / ramAbleFloat;
                allram = (useAbleFloat / 1024 / 1024).ToString("F1");
                allramuse = ((1 - per) * 100).ToString("F0");
                freememoery = useAbleFloat / 1024 / 1024;//可用内存
                occumem = per * 100;
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// 获取PC  CPU使用率
        /// </summary>
        /// <returns>返回PC CPU当前使用率</returns>
        private float GetCpuUseRate()
        {
            try
            {
                string cpuTemp1 = performanceCounter.NextValue().ToString();
                int a = cpuTemp1.IndexOf(".");
                if (a >= 0)
                {
                    cpuTemp1 = cpuTemp1.Substring(0, a);
                }
                int cpuTemp11 = 100 - Convert.ToInt32(cpuTemp1);  //CPU剩余
                float cpurate = (float)Convert.ToDouble(cpuTemp1);//CPU使用
                return cpurate;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw ex;
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// 发送信息(公共方法)
        /// </summary>
        /// <param name="pc">PCStateDTO对象</param>
        private void SendInfo(PcStateDTO pc)
        {
            try
            {
                var result = request.ConnectServer<Result<object>>("machine/pcState", typeof(PcStateDTO), typeof(Result<string>), URL
                , new Object[] { pc.cpuFanRpm, pc.cpuRate, pc.cpuTemp, pc.cpuUsage, pc.freeMemory, pc.hdTemp, pc.mbTemp, pc.occupyMemory, postTime, pc.runtime, pc.vgaTemp, pc.pcDatetime, pc.pcId, pc.orgId });
                log.Info($"{DateTime.Now} Send hardware message success");
                postTime++;
            }
            catch (Exception ex)
            {
                log.Error($"{DateTime.Now} Send hardware message failed,reason:{ex.Message}");
                throw ex;
            }

        }

        #endregion
        #region Cpu操作

        private void CpuTemp()
        {
            double RefreshMainRate =Convert.ToDouble(xmlhelper.GetXmlNode("RefreshMainRate"));
            while (true)
            {
                pageShown.WaitOne();
                try
                {
                    string CPUTemperature = GetCPUTemperature();
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        cpuTemp.Content = CPUTemperature+"℃";
                    }), System.Windows.Threading.DispatcherPriority.ApplicationIdle, null);
                    log.Info($"{DateTime.Now} Get cpu temputure info success");

                }
                catch (Exception ex)
                {
                    try
                    {
                        log.Error($"{DateTime.Now} Get hardware info fail,reason:获取cpu温度失败,{ex.Message}");
                    }
                    catch (Exception)
                    {

                    }
                }
                Thread.Sleep(TimeSpan.FromSeconds(RefreshMainRate));
            }

        }

        private string GetCPUTemperature()
        {
            try
            {
                string gPUTemperature = "";
                string cPUTemperature = "";
                string hDD0Temperature = "";
                string cpuFanRpms = "";
                string gpuFanRpms = "";
                string mbTemperatures = "";
                driverLife.GetAllTemperatureAndFrep(ref gPUTemperature, ref cPUTemperature, ref hDD0Temperature, ref cpuFanRpms, ref gpuFanRpms,ref mbTemperatures);
                return cPUTemperature;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        //获取CPU使用率
        private void CpuUseage()
        {
            double RefreshMainRate = Convert.ToDouble(xmlhelper.GetXmlNode("RefreshMainRate"));
            while (true)
            {
                pageShown.WaitOne();
                try
                {
                    string cpuTemp1 = performanceCounter.NextValue().ToString();
                    int a = cpuTemp1.IndexOf(".");
                    if (a >= 0)
                    {
                        cpuTemp1 = cpuTemp1.Substring(0, a);
                    }
                    int cpuTemp11 = 100 - Convert.ToInt32(cpuTemp1);  //CPU剩余
                    string comValue = info.GetComputerInfo("Win32_Processor", "CurrentClockSpeed");
                    float frep = Convert.ToInt32(comValue) / 1000;
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        cpuUse.Content = cpuTemp1 + "%";
                        cpuPerLeast.Content = "剩余：" + cpuTemp11.ToString() + "%";
                    }), System.Windows.Threading.DispatcherPriority.ApplicationIdle, null);
                    log.Info($"{DateTime.Now} Get cpu useage info success");

                }
                catch (Exception ex)
                {
                    log.Error($"{DateTime.Now} Get hardware info fail,reason:获取CPU使用率失败{ex.Message}");
                }
                Thread.Sleep(TimeSpan.FromSeconds(RefreshMainRate));
            }

        }

        #endregion

        #region info相关方法

        private void RamInfo()
        {
            double RefreshMainRate = Convert.ToDouble(xmlhelper.GetXmlNode("RefreshMainRate"));
            while (true)
            {
                pageShown.WaitOne();
                ramRefresh.WaitOne();
                try
                {
                    float ramAbleFloat = info.PhysicalMemory();
                    ramAbleFloat = ramAbleFloat / 1024;
                    string comValue = info.GetComputerInfo("Win32_OperatingSystem", "FreePhysicalMemory");
                    float useAbleFloat = (Convert.ToInt64(comValue));
                    float per = useAbleFloat / ramAbleFloat;
                    allram = (useAbleFloat / 1024 / 1024).ToString("F1");
                    allramuse = ((1 - per) * 100).ToString("F0");
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        ramUseable.Content = (useAbleFloat / 1024 / 1024).ToString("F1") + "G";
                    }), System.Windows.Threading.DispatcherPriority.ApplicationIdle, null);
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        ramUse.Content = ((1 - per) * 100).ToString("F0") + "%";
                        anotherPercenger.Content = "剩余：" + (per * 100).ToString("F0") + "%";
                    }), System.Windows.Threading.DispatcherPriority.ApplicationIdle, null);
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        totalRam.Content = "共计：" + (ramAbleFloat / 1024 / 1024).ToString("F0") + "GB";
                        alreadyRam.Content = "已用：" + ((ramAbleFloat / 1024 / 1024) - (useAbleFloat / 1024 / 1024)).ToString("F1") + "GB";
                    }));
                    log.Info($"{DateTime.Now} Get ram useable info success");

                }
                catch (Exception ex)
                {
                    log.Error($"{DateTime.Now} Get hardware info fail,reason:获取内存使用率或可用内存失败，{ex.Message}");
                }
                Thread.Sleep(TimeSpan.FromSeconds(RefreshMainRate));
            }
        }

        private void Product_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                //显示第一个页面
                first.Visibility = Visibility.Visible;
                //更改导航栏
                state.Source = pcStateSelectedBitmapImage;
                reportRepired.Source = repairedReportBitmapImage;
                lightSet.Source = lightSetBitmapImage;
                fennotixDynamic.Source = dynamicBitmapImage;
                RecommendNew.Source = recommendBitmapImage;
                DriveUpdate.Source = driveUpdateBitmapImage;
                //隐藏其他页面
                third.Visibility = Visibility.Collapsed;
                second.Visibility = Visibility.Collapsed;
                fourth.Visibility = Visibility.Collapsed;
                fiveth.Visibility = Visibility.Collapsed;
                sixth.Visibility = Visibility.Collapsed;
                seventh.Visibility = Visibility.Collapsed;
                eighth.Visibility = Visibility.Collapsed;
                ResetMenu();
                log.Info($"{DateTime.Now} Click Product button success");
            }
            catch
            {
                log.Error($"{DateTime.Now} Click Product button failed");
            }
        }

        private void About_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                first.Visibility = Visibility.Collapsed;
                third.Visibility = Visibility.Visible;
                fiveth.Visibility = Visibility.Collapsed;
                sixth.Visibility = Visibility.Collapsed;
                state.Source = pcStateBitmapImage;
                reportRepired.Source = repairedReportBitmapImage;
                lightSet.Source = lightSetBitmapImage;
                fennotixDynamic.Source = dynamicBitmapImage;
                DriveUpdate.Source = driveUpdateBitmapImage;
                RecommendNew.Source = recommendBitmapImage;
                
                second.Visibility = Visibility.Collapsed;
                fourth.Visibility = Visibility.Collapsed;
                seventh.Visibility = Visibility.Collapsed;
                eighth.Visibility = Visibility.Collapsed;
                int nbootTime = 0;
                info.GetBootTime(ref nbootTime);  //开机时间
                startTime.Content = nbootTime.ToString() + "分钟";
                log.Info($"{DateTime.Now} Click About button success");
               
            }
            catch
            {
                log.Error($"{DateTime.Now} Click About button failed");
            }

        }

        private void Repaired_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                first.Visibility = Visibility.Collapsed;
                second.Visibility = Visibility.Visible;
                third.Visibility = Visibility.Collapsed;
                fourth.Visibility = Visibility.Collapsed;
                fiveth.Visibility = Visibility.Collapsed;
                sixth.Visibility = Visibility.Collapsed;
                seventh.Visibility = Visibility.Collapsed;
                eighth.Visibility = Visibility.Collapsed;
                state.Source = pcStateBitmapImage;
                fennotixDynamic.Source = dynamicBitmapImage;
                RecommendNew.Source = recommendBitmapImage;
                reportRepired.Source = repairedReportSeletedBitmapImage;
                lightSet.Source = lightSetBitmapImage;
                DriveUpdate.Source = driveUpdateBitmapImage;
                ResetMenu();
                log.Info($"{DateTime.Now} Click Repaired button success");
            }
            catch
            {
                log.Error($"{DateTime.Now} Click Repaired button failed");
            }
        }

        private void LightMode_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                first.Visibility = Visibility.Collapsed;
                second.Visibility = Visibility.Collapsed;
                third.Visibility = Visibility.Collapsed;
                fourth.Visibility = Visibility.Visible;
                fiveth.Visibility = Visibility.Collapsed;
                sixth.Visibility = Visibility.Collapsed;
                seventh.Visibility = Visibility.Collapsed;
                eighth.Visibility = Visibility.Collapsed;
                state.Source = pcStateBitmapImage;

                reportRepired.Source = repairedReportBitmapImage;
                lightSet.Source = lightSetSelectedBitmapImage;
                fennotixDynamic.Source = dynamicBitmapImage;
                RecommendNew.Source = recommendBitmapImage;
                DriveUpdate.Source = driveUpdateBitmapImage;
                ResetMenu();
                log.Info($"{DateTime.Now} Click Light Mode button success");
            }
            catch
            {
                log.Error($"{DateTime.Now} Click Light Mode button failed");
            }
        }
        private void CheckUsedPhone()
        {
            if (phone != null)
            {
                telephone.Text = phone;
            }
        }
        private void ChangeState(UIElementCollection uI, FlatCheckBox flat)
        {
            if (uI != null)
            {
                foreach (var item in uI)
                {
                    if (item is FlatCheckBox)
                    {
                        if ((item as FlatCheckBox).Content == flat.Content)
                        {
                            continue;
                        }
                        else
                        {
                            (item as FlatCheckBox).IsChecked = false;
                        }
                    }
                }
            }


        }
        private void Phone_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.Back || e.Key == Key.Left||e.Key==Key.Right)
            {
                if (e.KeyboardDevice.Modifiers != ModifierKeys.None)
                {
                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Checked check box content
        /// </summary>
        /// <returns></returns>
        private bool CheckSelected()
        {
            if (checkPanel.Children != null)
            {
                foreach (var item in checkPanel.Children)
                {
                    if (item is FlatCheckBox)
                    {
                        if ((item as FlatCheckBox).IsChecked == true)
                            return true;
                    }
                }
            }
            return false;

        }

        private int ReturnCheckedFlatCheckedValue()
        {
            if (checkPanel.Children != null)
            {
                foreach (var item in checkPanel.Children)
                {
                    if (item is FlatCheckBox)
                    {
                        if ((item as FlatCheckBox).IsChecked == true)
                            return (item as FlatCheckBox).Value;
                    }
                }
            }
            return -1;

        }
        private string ReturnCheckedFlatCheckedText()
        {
            if (checkPanel.Children != null)
            {
                foreach (var item in checkPanel.Children)
                {
                    if (item is FlatCheckBox)
                    {
                        if ((item as FlatCheckBox).IsChecked == true)
                            return (item as FlatCheckBox).Content.ToString();
                    }
                }
            }
            return "";

        }

        private void SetCheckedFalse()
        {
            if (checkPanel.Children != null)
            {
                foreach (var item in checkPanel.Children)
                {
                    if (item is FlatCheckBox)
                    {
                        if ((item as FlatCheckBox).IsChecked == true)
                            (item as FlatCheckBox).IsChecked = false;
                    }
                }
            }
        }

        private void Repaired_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!CheckSelected())
                {
                    PublicMessage message = new PublicMessage(1, "请选择问题阐述！");
                    message.Owner = this.Parent as Window;
                    message.ShowDialog();
                    return;
                }
                if (string.IsNullOrEmpty(discription.Text.Trim()))
                {
                    PublicMessage message = new PublicMessage(1, "详细描述不能为空！");
                    message.Owner = this.Parent as Window;
                    message.ShowDialog();
                    return;
                }
                Regex rg = new Regex(@"^((13[0-9])|(14[579])|(15([0-3,5-9]))|(16[6])|(17[0135678])|(18[0-9]|19[89]))\d{8}$");
                if (!rg.IsMatch(telephone.Text))
                {
                    PublicMessage message = new PublicMessage(1, "请输入正确的电话号码！");
                    message.Owner = this.Parent as Window;
                    message.ShowDialog();
                    return;
                }
                UpdatePhone(telephone.Text);
                string talk = discription.Text.Trim();
                int Type = ReturnCheckedFlatCheckedValue();
                string Text = ReturnCheckedFlatCheckedText();
                //更新硬件信息
                UpdateHardwareInfo();
                SendInfoRepair();
                var result = request.ConnectServer<Result<object>>("repair/addRepair", typeof(AddRepairDTO), typeof(Result<object>), URL
             , new object[] { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), pcid, Type, Text, telephone.Text, talk, 1, orgid });
                if (result.code == "2005001")
                {
                    orderNum.Content = result.data;
                    Generator generate = new Generator();
                    string code = "https://service.example/repair-code?orderNum=";

                    imgQR.Source = generate.GeneratorQR("" + code + orderNum.Content + "");
                    flipPanel.IsFlipped = true;

                    log.Info($"{DateTime.Now} Update repair info success");
                }
                else if (result.code == "4001000")
                {
                    PublicMessage message = new PublicMessage(3, "提交失败");
                    message.Owner = this.Parent as Window;
                    message.ShowDialog();
                }
                else
                {
                    PublicMessage message = new PublicMessage(1, "您已经提交报修信息，请勿重复提交");
                    message.Owner = this.Parent as Window;
                    message.ShowDialog();
                }
                discription.Text = "";
                SetCheckedFalse();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void UpdateHardwareInfo()
        {
            bool unchanged = info.UpdateHardwareInfo(URL, orgid, pcid,true);
            if (unchanged)
            {
                log.Info($"{DateTime.Now} No hardWare changed");

            }
            else
            {
                log.Warn($"{DateTime.Now} Send hardware info success");
            }
        }

        private void UpdatePhone(string text)
        {
            try
            {
                if (phone == null || !phone.Equals(text))
                {
                    xmlhelper.ChangedPhone(text);
                    log.Info($"{DateTime.Now} Update phone success");
                }
                else
                {
                    if (phone.Equals(text))
                    {
                        log.Warn($"{DateTime.Now} Phone no change");
                        return;
                    }

                }
            }
            catch (Exception ex)
            {

                log.Error($"{DateTime.Now} Update phone failed,reason:{ex.ToString()}");
            }

        }

        #endregion


        private void EyeProductedMode_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            light.Value = 40;
            eyesProductedTitle.Background = modeSelected;
            eyeMode.Foreground = white;
            eyeModePic.Source = eyesProductedSelectedBitmapImage;
            eyeModeBottom.Background = white;
            eyeModePer.Foreground = modeSelected;
            gameModeTop.Background = modeNormal;
            gameModePic.Source = gameBitmapImage;
            gameModeBottom.Background = normalBottom;
            gameModePer.Foreground = fore;
            gameModeTxt.Foreground = fore;
            officeTitle.Background = modeNormal;
            officeTitleTxt.Foreground = fore;
            officePic.Source = officeBitmapImage;
            officeBottom.Background = normalBottom;
            officePer.Foreground = fore;

        }

        private void GridGameMode_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            light.Value = 80;
            gameModeTop.Background = modeSelected;
            gameModeTxt.Foreground = white;
            gameModePic.Source = gameSelectedBitmapImage;
            gameModeBottom.Background = white;
            gameModePer.Foreground = modeSelected;
            eyesProductedTitle.Background = modeNormal;
            eyeMode.Foreground = fore;
            eyeModePic.Source = eyesProductedBitmapImage;
            eyeModeBottom.Background = normalBottom;
            eyeModePer.Foreground = fore;
            officeTitle.Background = modeNormal;
            officeTitleTxt.Foreground = fore;
            officePic.Source = officeBitmapImage;
            officeBottom.Background = normalBottom;
            officePer.Foreground = fore;
        }

        private void GridOffice_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            light.Value = 60;
            officeTitle.Background = modeSelected;
            officeTitleTxt.Foreground = white;
            officePic.Source = officeSelectedBitmapImage;
            officeBottom.Background = white;
            officePer.Foreground = modeSelected;
            eyesProductedTitle.Background = modeNormal;
            eyeMode.Foreground = fore;
            eyeModePic.Source = eyesProductedBitmapImage;
            eyeModeBottom.Background = normalBottom;
            eyeModePer.Foreground = fore;
            gameModeTop.Background = modeNormal;
            gameModePic.Source = gameBitmapImage;
            gameModeBottom.Background = normalBottom;
            gameModePer.Foreground = fore;
            gameModeTxt.Foreground = fore;

        }

        #region 内存加速方法
        private void Accerlator_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                accerlator.IsEnabled = false;
                ramused = Convert.ToInt32(ramUse.Content.ToString().Substring(0, ramUse.Content.ToString().Length - 1));
                ramusedTemporary = ramused;
                ramRefresh.Reset();
                timerIncrise.Interval = TimeSpan.FromMilliseconds(20);
                timerDecrise.Interval = TimeSpan.FromMilliseconds(20);
                timerDecrise.Tick -= Timer_Tick;
                timerIncrise.Tick -= TimerIncrise_Tick;
                timerDecrise.Tick += Timer_Tick;
                timerIncrise.Tick += TimerIncrise_Tick;
                timerDecrise.Start();
                log.Info($"{DateTime.Now} Clean ram success");
                info.ClearMemory();
                accerlator.IsEnabled = true;
                ramRefresh.Set();
            }
            catch (Exception ex)
            {
                log.Error($"{DateTime.Now} Clean ram failed,reason:{ex.ToString()}");
            }
        }

        private void TimerIncrise_Tick(object sender, EventArgs e)
        {

            if (ramusedTemporary > (ramused - 5))
            {
                timerIncrise.Stop();
            }
            else
            {
                ramUse.Content = ramusedTemporary + "%";
                ramusedTemporary++;
            }

        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (ramusedTemporary == 0)
            {
                timerDecrise.Stop();
                timerIncrise.Start();
            }
            else
            {
                ramUse.Content = ramusedTemporary + "%";
                ramusedTemporary--;

            }
        }

        #endregion

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void UserProtocol_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {

                if (Menu.Visibility == Visibility.Hidden)
                {
                    Menu.Visibility = Visibility.Visible;
                }
                else
                {
                    Menu.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                log.Error($"{DateTime.Now} Open about window failed,reason:{ex.ToString()}");
            }
        }

        public Result<object> SendLog()
        {
            Result<object> result = new Result<object>();
            try
            {
                 SystemLogHelper systemLogHelper = new SystemLogHelper();
                 result= systemLogHelper.SendLog(orgid, pcid,URL);
                log.Info($"{DateTime.Now} System log send success");
            }
            catch (Exception ex)
            {

                log.Error($"{DateTime.Now} System log send fail,reason:{ex.Message}");
            }
            return result;
        }
        private void SendInfoRepair()
        {
            try
            {
                PcStateDTO pcState = GetState(orgid, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), pcid);
                if (pcState != null)
                {
                    SendInfo(pcState);
                }
                else
                {

                }

            }
            catch (Exception ex)
            {
                log.Error($"{DateTime.Now} Send hardware message fail,reason:{ex.Message}");
            }
        }
        private void Dispatcher_ShutdownStarted(object sender, EventArgs e)
        {
            try
            {
                SendInfoRepair();
                 driverLife.UnInit();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 位图转bitmapImage
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        public BitmapImage BitmapToBitmapImage(Bitmap bitmap)
        {
            try
            {
                var newresultBitmap = new Bitmap(bitmap.Width, bitmap.Height);

                ///使新图形的像素网格和源图像相同，这样在复制图形时会保证高清晰保真
                for (int i = 0; i < bitmap.Width; i++)
                {
                    for (int j = 0; j < bitmap.Height; j++)
                    {
                        var tempColor = bitmap.GetPixel(i, j);
                        var pixelColor = System.Drawing.Color.FromArgb(tempColor.R, tempColor.G, tempColor.B);
                        newresultBitmap.SetPixel(i, j, pixelColor);

                    }
                }
                MemoryStream ms = new MemoryStream();
                newresultBitmap.Save(ms, ImageFormat.Bmp);
                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                bi.StreamSource = new MemoryStream(ms.ToArray());
                bi.EndInit();
                return bi;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        private void PCSoftware_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                ResetMenu();
                HardwareInfo hardware = new HardwareInfo();
                Window window = this.Parent as Window;
                hardware.Owner = window;
                hardware.ShowDialog();
                log.Info($"{DateTime.Now} open hardware window success");
            }
            catch(Exception ex)
            {
                log.Error($"{DateTime.Now} Open hardware window failed,reason:{ex.ToString()}");
            }
           
        }

        private void ResetMenu()
        {
            showMenu.Background = new System.Windows.Media.SolidColorBrush(colorwhite);
            MenuIcon.Source = menuIcon;
            Menu.Visibility = Visibility.Hidden;
            hostDynamic.Visibility = Visibility.Hidden;
            hostRecommend.Visibility = Visibility.Hidden;
        }

        private void SoftInfo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                ResetMenu();
                AboutClient about = new AboutClient();
                Window window = this.Parent as Window;
                about.Owner = window;
                about.ShowDialog();
                log.Info($"{DateTime.Now} Open about window success");
            }
            catch(Exception ex)
            {
                log.Error($"{DateTime.Now} Open about window failed,reason:{ex.Message}");
            }
         
        }

        private void Recommend_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                first.Visibility = Visibility.Collapsed;
                second.Visibility = Visibility.Collapsed;
                third.Visibility = Visibility.Collapsed;
                fourth.Visibility = Visibility.Collapsed;
                fiveth.Visibility = Visibility.Collapsed;
                eighth.Visibility = Visibility.Collapsed;
                bool netState = info.GetNetState();
                log.Info($"{DateTime.Now} Click Recommend button success");
                if (netState)
                {
                    seventh.Visibility = Visibility.Collapsed;
                    sixth.Visibility = Visibility.Visible;
                    state.Source = pcStateBitmapImage;
                    fennotixDynamic.Source = dynamicBitmapImage;
                    RecommendNew.Source = recommendSelectedBitmapImage;
                    reportRepired.Source = repairedReportBitmapImage;
                    lightSet.Source = lightSetBitmapImage;
                    DriveUpdate.Source = driveUpdateBitmapImage;
                    ResetMenu();
                    recommendBrowser.Refresh();
                    log.Info($"{DateTime.Now} Network link success");
                }
                else
                {
                    ResetMenu();
                    state.Source = pcStateBitmapImage;
                    fennotixDynamic.Source = dynamicBitmapImage;
                    RecommendNew.Source = recommendSelectedBitmapImage;
                    reportRepired.Source = repairedReportBitmapImage;
                    lightSet.Source = lightSetBitmapImage;
                    DriveUpdate.Source = driveUpdateBitmapImage;
                    seventh.Visibility = Visibility.Visible;
                    sixth.Visibility = Visibility.Collapsed;
                    log.Info($"{DateTime.Now} Network link failed");
                }
            }
            catch (Exception ex)
            {

                log.Error($"{DateTime.Now} Click Recommend button failed,reason:{ex.Message}");
            }


        }

        private void Dynamic_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            try
            {
                first.Visibility = Visibility.Collapsed;
                second.Visibility = Visibility.Collapsed;
                third.Visibility = Visibility.Collapsed;
                fourth.Visibility = Visibility.Collapsed;
                eighth.Visibility = Visibility.Collapsed;
                sixth.Visibility = Visibility.Collapsed;
                log.Info($"{DateTime.Now} Click Dynamic button success");
                bool netState = info.GetNetState();
                if (netState)
                {
                    seventh.Visibility = Visibility.Collapsed;
                    fiveth.Visibility = Visibility.Visible;
                    state.Source = pcStateBitmapImage;
                    fennotixDynamic.Source = dynamicSelectedBitmapImage;
                    RecommendNew.Source = recommendBitmapImage;
                    reportRepired.Source = repairedReportBitmapImage;
                    lightSet.Source = lightSetBitmapImage;
                    DriveUpdate.Source = driveUpdateBitmapImage;
                    ResetMenu();
                    dynamicBrowser.Refresh();
                    log.Info($"{DateTime.Now} Network link success");
                }
                else
                {
                    ResetMenu();
                    state.Source = pcStateBitmapImage;
                    fennotixDynamic.Source = dynamicSelectedBitmapImage;
                    RecommendNew.Source = recommendBitmapImage;
                    reportRepired.Source = repairedReportBitmapImage;
                    DriveUpdate.Source = driveUpdateBitmapImage;
                    lightSet.Source = lightSetBitmapImage;

                    seventh.Visibility = Visibility.Visible;
                    fiveth.Visibility = Visibility.Collapsed;
                    log.Info($"{DateTime.Now} Network link failed");
                }
            }
            catch (Exception ex)
            {

                log.Error($"{DateTime.Now} Click Dynamic button failed,reason:{ex.Message}");
            }
        }



        //菜单按钮
        private void ShowMenu_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            log.Info($"{DateTime.Now} Click menu success");
            try
            {

                if (first.Visibility == Visibility.Visible || second.Visibility == Visibility.Visible || fourth.Visibility == Visibility.Visible || seventh.Visibility == Visibility.Visible || eighth.Visibility == Visibility.Visible)
                {

                    if (Menu.Visibility == Visibility.Hidden)
                    {
                        showMenu.Background = new System.Windows.Media.SolidColorBrush(System
    .Windows.Media.Color.FromRgb(199, 206, 238));
                        MenuIcon.Source = menuIconSelected;
                        Menu.Visibility = Visibility.Visible;
                        hostDynamic.Visibility = Visibility.Hidden;
                        hostRecommend.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        showMenu.Background = new System.Windows.Media.SolidColorBrush(colorwhite);
                        MenuIcon.Source = menuIcon;
                        Menu.Visibility = Visibility.Hidden;
                        hostDynamic.Visibility = Visibility.Hidden;
                        hostRecommend.Visibility = Visibility.Hidden;
                    }

                }
                if (fiveth.Visibility == Visibility.Visible)
                {
                    if (Menu.Visibility == Visibility.Hidden && hostDynamic.Visibility == Visibility.Hidden)
                    {
                        showMenu.Background = new System.Windows.Media.SolidColorBrush(System
   .Windows.Media.Color.FromRgb(199, 206, 238));
                        MenuIcon.Source = menuIconSelected;
                        Menu.Visibility = Visibility.Hidden;
                        hostDynamic.Visibility = Visibility.Visible;
                        hostRecommend.Visibility = Visibility.Hidden;
                    }
                    else if (Menu.Visibility == Visibility.Hidden && hostDynamic.Visibility == Visibility.Visible)
                    {
                        showMenu.Background = new System.Windows.Media.SolidColorBrush(colorwhite);
                        MenuIcon.Source = menuIcon;
                        Menu.Visibility = Visibility.Hidden;
                        hostDynamic.Visibility = Visibility.Hidden;
                        hostRecommend.Visibility = Visibility.Hidden;
                    }
                }
                if (sixth.Visibility == Visibility.Visible)
                {
                    if (Menu.Visibility == Visibility.Hidden && hostRecommend.Visibility == Visibility.Hidden)
                    {
                        showMenu.Background = new System.Windows.Media.SolidColorBrush(System
   .Windows.Media.Color.FromRgb(199, 206, 238));
                        MenuIcon.Source = menuIconSelected;
                        Menu.Visibility = Visibility.Hidden;
                        hostDynamic.Visibility = Visibility.Hidden;
                        hostRecommend.Visibility = Visibility.Visible;
                    }
                    else if (Menu.Visibility == Visibility.Hidden && hostRecommend.Visibility == Visibility.Visible)
                    {
                        showMenu.Background = new System.Windows.Media.SolidColorBrush(colorwhite);
                        MenuIcon.Source = menuIcon;
                        Menu.Visibility = Visibility.Hidden;
                        hostDynamic.Visibility = Visibility.Hidden;
                        hostRecommend.Visibility = Visibility.Hidden;
                    }
                }
            }
            catch(Exception ex)
            {
                log.Error($"{DateTime.Now} Click menu failed,reason:{ex.ToString()}");
            }

        }

        private void PCSoftware_MouseEnter(object sender, MouseEventArgs e)
        {
            Label labe = (Label)sender;
            labe.Foreground = new System.Windows.Media.SolidColorBrush(System
    .Windows.Media.Color.FromRgb(69, 92, 199));
        }

        private void PCSoftware_MouseLeave(object sender, MouseEventArgs e)
        {
            Label labe = (Label)sender;
            labe.Foreground = new System.Windows.Media.SolidColorBrush(System
      .Windows.Media.Color.FromRgb(131, 134, 139));
        }

        private void RepairedReturn_Click(object sender, RoutedEventArgs e)
        {
            flipPanel.IsFlipped = false;
        }

       

        private void Drive_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                #region 导航栏切换
                first.Visibility = Visibility.Collapsed;
                second.Visibility = Visibility.Collapsed;
                third.Visibility = Visibility.Collapsed;
                fourth.Visibility = Visibility.Collapsed;
                fiveth.Visibility = Visibility.Collapsed;
                sixth.Visibility = Visibility.Collapsed;
                seventh.Visibility = Visibility.Collapsed;
                eighth.Visibility = Visibility.Visible;
                state.Source = pcStateBitmapImage;
                reportRepired.Source = repairedReportBitmapImage;
                lightSet.Source = lightSetBitmapImage;
                fennotixDynamic.Source = dynamicBitmapImage;
                RecommendNew.Source = recommendBitmapImage;
                DriveUpdate.Source = driveUpdateSelectedBitmapImage;
                ResetMenu();
                log.Info($"{DateTime.Now} Click Light drive update button success");
                #endregion
            }
            catch
            {
            
                log.Error($"{DateTime.Now} Click Light drive update button failed");
            }
        }

        private void Eighth_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                Grid grid = (Grid)sender;
                if (grid.Visibility == Visibility.Visible)
                {
                    CanUpdate.Children.Clear();
                    CannotUpdate.Children.Clear();
                    //显卡行
                    string GPUVersion = Client_Function.DriverHelper.GetDriverInfo("显卡");
                    string[] GPUVersionSplit = GPUVersion.Split('|');
                    DriveSend gpu = new DriveSend() { driverName = GPUVersionSplit[0], driverType = "显卡", driverVersion = GPUVersionSplit[1].Trim() };
                    List<DriveReturn> gpuUpdate = GetDriveUpdateLists(gpu);
                    if (gpuUpdate.Count == 0)
                    {

                        DriveLine GPULine = new DriveLine();
                        GPULine.DriveImage = gpuBitmapImage;
                        GPULine.ButtonShow = "false";
                        GPULine.DriveName = gpu.driverType;
                        GPULine.DriveVersion = gpu.driverVersion;
                        GPULine.HardwareName = GPUVersion;
                        CannotUpdate.Children.Add(GPULine);
                    }
                    else
                    {
                        DriveLine GPULine = new DriveLine();
                        GPULine.ButtonShow = "true";
                        GPULine.DriveImage = gpuBitmapImage;
                        GPULine.DriveName = "显卡";
                        GPULine.DataList = gpuUpdate;
                        GPULine.DriveVersion = gpuUpdate[0].driverVersion;
                        GPULine.HardwareName = GPUVersionSplit[0];
                        GPULine.DriveSize = gpuUpdate[0].driverSize;
                        GPULine.DownLoadUrl = gpuUpdate[0].driverurl;
                        GPULine.DownloadClick += DriveLine_DownloadClick;
                        GPULine.GroupName = "GPU";
                        CanUpdate.Children.Add(GPULine);
                    }
                    //声卡行
                    string soundCard = Client_Function.DriverHelper.GetDriverInfo("声卡");
                    string[] soundCardSplit = soundCard.Split('|');
                    DriveSend sc = new DriveSend() { driverName = soundCardSplit[0], driverType = "声卡", driverVersion = soundCardSplit[1].Trim() };
                    List<DriveReturn> scUpdate = GetDriveUpdateLists(sc);
                    if (scUpdate.Count == 0)
                    {

                        DriveLine SCLine = new DriveLine();
                        SCLine.DriveImage = soundCardBitmapImage;
                        SCLine.ButtonShow = "false";
                        SCLine.DriveName = sc.driverType;
                        SCLine.DriveVersion = sc.driverVersion;
                        SCLine.HardwareName = soundCard;
                        CannotUpdate.Children.Add(SCLine);
                    }
                    else
                    {
                        DriveLine SCLine = new DriveLine();
                        SCLine.DriveImage = soundCardBitmapImage;
                        SCLine.ButtonShow = "true";
                        SCLine.DataList = scUpdate;
                        SCLine.DriveVersion = scUpdate[0].driverVersion;
                        SCLine.HardwareName = soundCardSplit[0];
                        SCLine.DriveSize = scUpdate[0].driverSize;
                        SCLine.DownLoadUrl = scUpdate[0].driverurl;
                        SCLine.DownloadClick += DriveLine_DownloadClick;
                        SCLine.GroupName = "soundCard";
                        CanUpdate.Children.Add(SCLine);
                    }
                    //网卡行

                    string netCard = Client_Function.DriverHelper.GetDriverInfo("网卡");
                    string[] netCardSplit = netCard.Split('|');
                    DriveSend nc = new DriveSend() { driverName = netCardSplit[0], driverType = "网卡", driverVersion = netCardSplit[1].Trim() };
                    List<DriveReturn> ncUpdate = GetDriveUpdateLists(nc);
                    if (ncUpdate.Count == 0)
                    {

                        DriveLine NCLine = new DriveLine();
                        NCLine.DriveImage = netCardBitmapImage;
                        NCLine.ButtonShow = "false";
                        NCLine.DriveName = nc.driverType;
                        NCLine.DriveVersion = nc.driverVersion;
                        NCLine.HardwareName = netCard;
                        CannotUpdate.Children.Add(NCLine);
                    }
                    else
                    {
                        DriveLine NCLine = new DriveLine();
                        NCLine.DriveImage = netCardBitmapImage;
                        NCLine.ButtonShow = "true";
                        NCLine.DataList = ncUpdate;
                        NCLine.DriveVersion = ncUpdate[0].driverVersion;
                        NCLine.HardwareName = netCardSplit[0];
                        NCLine.DriveSize = ncUpdate[0].driverSize;
                        NCLine.DownLoadUrl = ncUpdate[0].driverurl;
                        NCLine.DownloadClick += DriveLine_DownloadClick;
                        NCLine.GroupName = "netCard";
                        CanUpdate.Children.Add(NCLine);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error($"{DateTime.Now} Get driver update info failed,reason:{ex.Message}");
            }
        }
        public List<DriveReturn> GetDriveUpdateLists(DriveSend driveSend)
        {
            List<DriveReturn> list = new List<DriveReturn>();
            try
            {
                PSClient_final.RequestHelper request = new PSClient_final.RequestHelper();
                var result = request.ConnectServer<Result<List<DriveReturn>>>("driver/getNewDriverVersion", typeof(DriveSend), typeof(Result<DriveReturn>), URL
                 , new Object[] { driveSend.driverName, driveSend.driverType, driveSend.driverVersion });
                list = result.data;
                list = info.ChooseItem(list, driveSend.driverVersion);
                return list;
            }
            catch
            {
                return list;
            }

        }

        private void DriveLine_DownloadClick(object sender, RoutedEventArgs e)
        {
            try
            {
                DriveLine line = (DriveLine)sender;
                string url = line.DownLoadUrl;
                WebResponse webResponse = null;
                WebRequest webRequest = WebRequest.Create(url);
                webResponse = webRequest.GetResponse();
                //获取文件的总大小
                line.MaxValue = webResponse.ContentLength;
               
                ThreadPool.QueueUserWorkItem(o =>
                {
                    try
                    {
                        string fileName = Path.GetFileName(url.Substring(url.LastIndexOf("/") + 1, (url.Length - url.LastIndexOf("/") - 1)));
                        if (string.IsNullOrEmpty(fileName) || fileName == "." || fileName == "..")
                        {
                            throw new ArgumentException("Invalid driver file name");
                        }
                        using (webResponse)
                        using (Stream Stream = webResponse.GetResponseStream()) //获取网络流
                        using (Stream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Create))    //创建本地文件写入流
                        {
                            byte[] tempBytes = new byte[1024];           //定义缓冲字节流
                            long barValue = 0;
                            var size = Stream.Read(tempBytes, 0, tempBytes.Length);
                            while (size > 0)//读取网络文件
                            {
                                stream.Write(tempBytes, 0, size);         //将缓冲字节流输入到本地文件流
                                barValue += size;
                                line.Dispatcher.BeginInvoke(new Action(() =>
                                {

                                    line.progress.Width = (double)barValue / line.MaxValue * 70;
                                }));
                                size = Stream.Read(tempBytes, 0, tempBytes.Length);
                            }

                            Stream.Close();            //关闭网络读取流
                            stream.Close();             //关闭本地文件流
                        }
                        log.Info($"{DateTime.Now} Download driver success");
                    }
                    catch (Exception ex)
                    {
                        log.Error($"{DateTime.Now} Download driver fail,reason:{ex.Message}");
                    }



                });

            }

            catch (Exception ex)
            {
                log.Error($"{DateTime.Now} Download Driver failed,reason:{ex.Message}");
            }
        }




        private void Setting_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                ResetMenu();
                VelveNix.SettingWindow setting = new SettingWindow();
                Window window = this.Parent as Window;
                setting.Owner = window;
                setting.ShowDialog();
                log.Info($"{DateTime.Now} Open setting window success");
            }
            catch(Exception ex)
            {
                log.Error($"{DateTime.Now} Open setting window failed,reason:{ex.Message}");
            }
          
        }
    }



}
