/*
 * Collects a repair request from a combo box of problem names plus description and phone text
 * boxes, and posts it to the server. The constructor must run ReadSoftware so that orgid, pcid and
 * url are set before any submission. FlatButton_Click validates the input, builds the request
 * values and reports success or failure in a message box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Client
{
    /// <summary>
    /// Repair.xaml 的交互逻辑
    /// </summary>
    public partial class Repair : Window
    {
        public Repair()
        {
            xmlhelper = new PSClient_final.Xmlhelper();
            rh = new PSClient_final.RequestHelper();
            InitializeComponent();
            // The combo box lists the ProblemEnum names in declaration order, so a selected index
            // is that name's position in the enum.
            this.or.ItemsSource = Enum.GetNames(typeof(DataModels.ProblemEnum));
            this.or.SelectedIndex = 0;
            // orgid, pcid and url are filled through ref arguments, and they remain null if
            // ReadSoftware does not assign them.
            xmlhelper.ReadSoftware(ref orgid, ref pcid, ref url);
        }

        private string url;
        private string jwt;
        private string orgid;
        private string pcid;
        private PSClient_final.Xmlhelper xmlhelper;
        private PSClient_final.RequestHelper rh;
        private void FlatButton_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(discription.Text) || string.IsNullOrEmpty(phone.Text))
            {
                MessageBox.Show("输入内容不能为空！");
                return;
            }
            // Index 0, the first enum name and the preselected entry, counts as "nothing chosen"
            // and is rejected.
            if (or.SelectedIndex == 0)
            {
                MessageBox.Show("请选择问题简述！");
                return;
            }

            var describe = discription.Text;
            var index = or.SelectedIndex;
            var problem = or.SelectedValue.ToString();
            // ConnectServer receives these seven values only by position, so their order (org,
            // timestamp, pc, index, name, phone, description) must not change.
            object[] reqTrans = new object[7];
            reqTrans[0] = orgid;
            reqTrans[1] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            reqTrans[2] = pcid;
            reqTrans[3] = index;
            reqTrans[4] = problem;
            reqTrans[5] = phone.Text;
            reqTrans[6] = describe;
            var result = rh.ConnectServer<DataModels.Result<string>>("repair/addRepair", typeof(DataModels.AddRepairDTO), typeof(DataModels.Result<string>), url, reqTrans);
            // Only code "200" together with null data counts as success; any other combination
            // shows the retry message and keeps the window open.
            if (result.code == "200" && result.data == null)
            {
                MessageBox.Show("提交成功");
                Close();
            }
            else
            {
                MessageBox.Show("提交失败，请重试");
            }
        }
        private void getJwt()
        {
            var result = rh.Getjwt<DataModels.Result<string>>("jwt/getJwt", typeof(DataModels.PcBaseDTO), typeof(DataModels.Result<string>), url, new object[] { orgid, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), pcid });
            jwt = result.data;
        }

        private void Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Phone_TextChanged(object sender, TextChangedEventArgs e)
        {
            
        }

        private void Phone_KeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
