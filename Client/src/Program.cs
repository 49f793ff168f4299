using System;
using System.Windows;

namespace Client
{
    /// <summary>
    /// The client's start: MainⅡ as the content of its window. Any arguments ("start", "init" from
    /// the updater) are not read.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            // the application first: it registers the pack URIs that MainⅡ's images use
            Application application = new Application();
            Window window = new Window
            {
                Title = "星辰客户端",
                Content = new MainⅡ(),
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.CanMinimize,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
            };
            application.Run(window);
            // the page's worker threads would keep the process alive
            Environment.Exit(0);
        }
    }
}
