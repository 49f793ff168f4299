namespace AutoUpdate
{

    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
        /// <summary>
        /// Runs on WPF startup; the window does all its work inside its constructor, so
        /// construction never returns while the update loop runs.
        /// </summary>
        void Application_Startup(object sender, System.Windows.StartupEventArgs e)
        {
            try
            {
                // Any argument selects the constructor that starts the client with "init" and
                // skips the exit watcher.
                if (e.Args.Length > 0)
                {
                    new MainWindow(e.Args);
                }
                else
                {
                    new MainWindow();
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }

        }

    }
}
