using System.Windows;

namespace VelveNix
{
    /// <summary>
    /// The intervals the programs read from software.xml; they take effect at the next start.
    /// </summary>
    public partial class SettingWindow : Window
    {
        private readonly PSClient_final.Xmlhelper xmlhelper = new PSClient_final.Xmlhelper();

        public SettingWindow()
        {
            InitializeComponent();
            refreshMainRate.Text = xmlhelper.GetXmlNode("RefreshMainRate");
            uploadPCStateRate.Text = xmlhelper.GetXmlNode("UploadPCStateRate");
            checkVersionRate.Text = xmlhelper.GetXmlNode("CheckVersionRate");
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            double value;
            // All three values are checked before any is written, so one bad entry means none of
            // them is saved.
            foreach (string text in new[] { refreshMainRate.Text, uploadPCStateRate.Text, checkVersionRate.Text })
            {
                // Zero, negatives and non-numbers are refused. "0.5" passes.
                if (!double.TryParse(text, out value) || value <= 0)
                {
                    MessageBox.Show("请输入大于0的数字");
                    return;
                }
            }
            xmlhelper.SetXmlNode("RefreshMainRate", refreshMainRate.Text);
            xmlhelper.SetXmlNode("UploadPCStateRate", uploadPCStateRate.Text);
            xmlhelper.SetXmlNode("CheckVersionRate", checkVersionRate.Text);
            Close();
        }
    }
}
