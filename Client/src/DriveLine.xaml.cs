using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DataModels;

namespace Client
{
    /// <summary>
    /// One row of the driver screen: the driver, its version and size, the versions offered and
    /// the download button with its progress bar (progress, 0 to 70 wide).
    /// </summary>
    public partial class DriveLine : UserControl
    {
        private List<DriveReturn> dataList;
        private string groupName;

        public DriveLine()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised by the download button, with the line as sender.
        /// </summary>
        public event RoutedEventHandler DownloadClick;

        public ImageSource DriveImage
        {
            get { return image.Source; }
            set { image.Source = value; }
        }

        public string DriveName
        {
            get { return name.Text; }
            set { name.Text = value; }
        }

        public string HardwareName
        {
            get { return hardware.Text; }
            set { hardware.Text = value; }
        }

        public string DriveVersion
        {
            get { return version.Text; }
            set { version.Text = value; }
        }

        public string DriveSize
        {
            get { return size.Text; }
            set { size.Text = value; }
        }

        public string DownLoadUrl { get; set; }

        /// <summary>
        /// The download's total size, that progress is measured against.
        /// </summary>
        public long MaxValue { get; set; }

        /// <summary>
        /// "true" shows the download button.
        /// </summary>
        public string ButtonShow
        {
            get { return download.Visibility == Visibility.Visible ? "true" : "false"; }
            set { download.Visibility = value == "true" ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// The group that the version choices belong to.
        /// </summary>
        public string GroupName
        {
            get { return groupName; }
            set
            {
                groupName = value;
                foreach (RadioButton choice in versions.Children)
                {
                    choice.GroupName = value;
                }
            }
        }

        /// <summary>
        /// The versions offered, one choice each; choosing one makes it the line's version, size
        /// and download. The first is chosen.
        /// </summary>
        public List<DriveReturn> DataList
        {
            get { return dataList; }
            set
            {
                dataList = value;
                versions.Children.Clear();
                foreach (DriveReturn driver in value)
                {
                    RadioButton choice = new RadioButton { Content = driver.driverVersion, GroupName = groupName, Margin = new Thickness(0, 2, 8, 0) };
                    choice.Checked += (s, e) =>
                    {
                        DriveVersion = driver.driverVersion;
                        DriveSize = driver.driverSize;
                        DownLoadUrl = driver.driverurl;
                    };
                    versions.Children.Add(choice);
                }
                if (versions.Children.Count > 0)
                {
                    ((RadioButton)versions.Children[0]).IsChecked = true;
                }
            }
        }

        private void Download_Click(object sender, RoutedEventArgs e)
        {
            progress.Width = 0;
            DownloadClick?.Invoke(this, e);
        }
    }
}
