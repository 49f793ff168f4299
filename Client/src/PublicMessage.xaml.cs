/*
 * Shows a small message window centred on its owner, with caller-supplied text and an icon picked
 * by number. The window can be dragged with the mouse, and it closes from its button or a left
 * click on a panel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace Client
{
    /// <summary>
    /// PublicMessage.xaml 的交互逻辑
    /// </summary>
    public partial class PublicMessage : Window
    {
        /// <summary>
        /// The three images are built from relative URIs when the window is created, and the
        /// constructor assigns at most one of them.
        /// </summary>
        BitmapImage warnImage = new BitmapImage(new Uri("警告.png", UriKind.Relative));
        BitmapImage infoImage = new BitmapImage(new Uri("提示图标2.png", UriKind.Relative));
        BitmapImage errorImage = new BitmapImage(new Uri("提示图标1.png", UriKind.Relative));
        public PublicMessage(int iconNum,string content)
        {
            InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            lblContent.Text = content;
            // Only 1, 2 and 3 are mapped (warn, info, error); any other number leaves the icon's
            // Source as the markup set it.
            switch (iconNum)
            {
                case 1:
                    icon.Source = warnImage;break;
                case 2:
                    icon.Source = infoImage; break;
                case 3:
                    icon.Source = errorImage; break;
            }
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws when the left button is not held (for example on a right click), so
            // the exception is swallowed and the window simply stays put.
            try
            {
                DragMove();
            }
            catch
            {

            }
        }

        private void StackPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void FlatButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
