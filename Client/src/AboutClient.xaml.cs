using System.Windows;

namespace Client
{
    /// <summary>
    /// The client's name and installed version (kept in software.xml by the updater).
    /// </summary>
    public partial class AboutClient : Window
    {
        public AboutClient()
        {
            InitializeComponent();
            clientName.Text = "星辰客户端";
            version.Text = "版本：" + new PSClient_final.Xmlhelper().GetXmlNode("Version");
        }

        private void Agreement_Click(object sender, RoutedEventArgs e)
        {
            UserAgreement agreement = new UserAgreement();
            agreement.Owner = this;
            agreement.ShowDialog();
        }
    }
}
