using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace AutoUpdate
{
    /// <summary>
    /// Interaction logic for MainWindow.
    /// </summary>
    public partial class MainWindow : Window
    {
        private Thread thread;
        private PSClient_final.UpdateHelper helper = new PSClient_final.UpdateHelper();

        private PSClient_final.function info = new PSClient_final.function();
        private string path = System.Windows.Forms.Application.ExecutablePath;

        private string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
        private PSClient_final.Xmlhelper Xmlhelper = new PSClient_final.Xmlhelper();
        private ManualResetEvent updateDone = new ManualResetEvent(false);

        private bool on_off = false;

        private string URL = "";
        private string orgid = "";
        private string pcid = "";
        private PSClient_final.RequestHelper request = new PSClient_final.RequestHelper();
        private log4net.ILog log;
        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindow"/> class.
        /// </summary>
        public MainWindow()
        {

            // A count above one means another instance is already running, so this one shuts down
            // without touching the client.
            if (Process.GetProcessesByName("LorraLio").Length > 1)
            {
                System.Windows.Application.Current.Shutdown();
            }
            else
            {
                this.InitializeComponent();
                try
                {
                    this.Visibility = Visibility.Hidden;
                    log4net.Config.XmlConfigurator.Configure();//載入log4net config.xml 訊息
                    log = log4net.LogManager.GetLogger("Update.Logging");

                    // Leftover files from an interrupted update are removed before the client is
                    // started.
                    if (Directory.Exists(baseDirectory + "Client111"))
                    {
                        System.IO.Directory.Delete(baseDirectory + "Client111", true);
                    }
                    MainStart("start");
                    // The watcher runs on its own thread because UpdateClient below blocks this
                    // one forever.
                    thread = new Thread(new ThreadStart(lookatMain));
                    thread.Start();
                    UpdateClient();





                }
                catch (Exception ex)
                {
                    log.Error(string.Format("{0} {1}", DateTime.Now, ex.ToString()));
                }

            }



        }
        /// <summary>
        /// Polls every 10 seconds and ends the whole process once no client process is found; while
        /// an update is in progress it first waits on the event.
        /// </summary>
        private void lookatMain()
        {

            while (true)
            {
                // on_off is set while an update runs, so a client stopped by the updater is not
                // taken as a reason to exit.
                if (on_off)
                {
                    // UpdateClient resets the event when a cycle starts and sets it when the cycle
                    // is over, so this wait lasts until the update is done.
                    updateDone.WaitOne();
                }
                if (Process.GetProcessesByName("FennotixClient").Length < 1)
                {
                    log.Info(string.Format("{0} Update program exit", DateTime.Now));

                    Environment.Exit(0);
                }
                Thread.Sleep(TimeSpan.FromSeconds(10));


            }




        }




        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindow"/> class.
        /// </summary>
        /// <param name="args">The arguments.</param>
        public MainWindow(string[] args)
        {
            if (Process.GetProcessesByName("LorraLio").Length > 1)
            {
                System.Windows.Application.Current.Shutdown();
            }
            else
            {
                this.InitializeComponent();



                try
                {
                    this.Visibility = Visibility.Hidden;
                    log4net.Config.XmlConfigurator.Configure();//載入log4net config.xml 訊息
                    log = log4net.LogManager.GetLogger("Update.Logging");


                    if (Directory.Exists(baseDirectory + "Client111"))
                    {
                        System.IO.Directory.Delete(baseDirectory + "Client111", true);
                    }
                    // No watcher thread is started here, so with arguments the updater never exits
                    // on its own when the client closes.
                    MainStart("init");

                    UpdateClient();



                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message);
                    log.Error(string.Format("{0} {1}", DateTime.Now, ex.ToString()));

                }

            }
        }
        private void setBootAutoRun()
        {
            string Regedit = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

            if (Client_Function.RegisterTool.SetValue(Regedit, "Fennotix", path))
            {
                log.Info(string.Format("{0} Set auto run success", DateTime.Now));

            }
            else
            {
                log.Warn(string.Format("{0} Set auto run fail", DateTime.Now));


            }

        }
        private void UpdateClient()
        {

            // CheckVersionRate is read as hours; for example 0.5 gives a 30 minute pause between
            // checks.
            Double checkvalue = Convert.ToDouble(Xmlhelper.GetXmlNode("CheckVersionRate"));
            // The first check waits three minutes after startup.
            Thread.Sleep(TimeSpan.FromMinutes(3));
            while (true)
            {
                // Marks the update as in progress for the watcher until on_off is cleared after
                // the cleanup pause.
                updateDone.Reset();
                on_off = true;
                if (Directory.Exists(baseDirectory + "Client111")) { System.IO.Directory.Delete(baseDirectory + "Client111", true); }

                try
                {
                    // Without software.xml one level above, the loop waits an extra hour before
                    // the usual interval.
                    if (File.Exists(baseDirectory + @"..\software.xml"))
                    {

                        string reason = "";
                        if (helper.UpdateClient(ref reason))
                        {

                            // The client is started again only when UpdateClient returns true; an
                            // empty reason means success with no warning.
                            Process.Start(baseDirectory + @"..\Client\FennotixClient.exe", "start");
                            if (reason == "")
                            {
                                log.Info(string.Format("{0} Update success", DateTime.Now));

                            }
                            else
                            {

                                log.Warn(string.Format("{0} Update warning,reason:{1}", DateTime.Now, reason));

                            }


                        }
                        else log.Info(string.Format("{0} Update failed", DateTime.Now));



                    }
                    else Thread.Sleep(TimeSpan.FromMinutes(60));


                }
                catch (Exception ex)
                {
                    log.Error(string.Format("{0} Update error,reason:{1}", DateTime.Now, ex.Message));


                }

                if (Directory.Exists(baseDirectory + "Client111")) { System.IO.Directory.Delete(baseDirectory + "Client111", true); }
                // This relative path is resolved against the current working directory, not the
                // base directory.
                if (File.Exists("Client.zip")) { File.Delete("Client.zip"); }
                // The 10 second pause gives the restarted client time to appear before the watcher
                // may check for it again.
                Thread.Sleep(10000);
                on_off = false;
                updateDone.Set();
                Thread.Sleep(TimeSpan.FromHours(checkvalue));
            }

        }
        private void MainStart(string arg)
        {
            // The client is expected in a Client folder next to this program's folder.
            string path = baseDirectory + @"..\Client\FennotixClient.exe";
            try
            {
                Process.Start(path, arg);
                log.Info(string.Format("{0} MainStart success", DateTime.Now));

            }
            catch (Exception ex)
            {
                log.Error(string.Format("{0} MainStart failed reason:{1}", DateTime.Now, ex.Message));

            }


        }






    }
}
