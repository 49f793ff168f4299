/*
 * Builds a repair request from a panel of FlatCheckBox options that behave like radio buttons, a
 * description box and a phone box that accepts only digits. The constructor loads settings and the
 * phone number used last time, then pre-fills the phone box. On submit, Repaired_Click validates
 * the input, stores a changed phone number through Xmlhelper, and sends the selected option's
 * Value and text along with the other fields to the server. Its outcome is logged through log4net.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VelveNix;
namespace Client
{
    /// <summary>
    /// RepairⅡ.xaml 的交互逻辑
    /// </summary>
    public partial class RepairⅡ : Window
    {
        public RepairⅡ()
        {
            xmlhelper = new PSClient_final.Xmlhelper();
            rh = new PSClient_final.RequestHelper();
            // Logging is configured from the XML config each time a window is constructed, before
            // the logger is fetched.
            log4net.Config.XmlConfigurator.Configure();
            this.log = log4net.LogManager.GetLogger("Client.Logging");
            // phone is still null at this point, so this call makes no change; the call after the
            // stored number is read is the one that fills the box.
            CheckUsedPhone();
            InitializeComponent();
            xmlhelper.ReadSoftware(ref orgid, ref pcid, ref url);
            // The number saved by an earlier submission, or null, which leaves the phone box
            // empty.
            phone = xmlhelper.CheckUsedPhone();
            CheckUsedPhone();
        }
        private log4net.ILog log;
        private string url;
        private string orgid;
        private string pcid;
        private string phone;

        private PSClient_final.Xmlhelper xmlhelper;
        private PSClient_final.RequestHelper rh;
        private void CheckUsedPhone()
        {
            if (phone != null)
            {
                telephone.Text = phone;
            }
        }
        private void Error_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void FlatButton_Click(object sender, RoutedEventArgs e)
        {
            // Casting sender requires that this handler is attached only to FlatCheckBox controls.
            FlatCheckBox flat = (FlatCheckBox)sender;
            ChangeState(checkPanel.Children, flat);
        }

        /// <summary>
        /// 遍历指定对象集合的条目，将属于FlatCheckBox的，且不相同的设置成false
        /// </summary>
        private void ChangeState(System.Windows.Controls.UIElementCollection uI, FlatCheckBox flat)
        {
            if (uI != null)
            {
                foreach (var item in uI)
                {
                    if (item is FlatCheckBox)
                    {
                        // The clicked box is recognised by its Content, so every other box is
                        // cleared and only one option stays checked.
                        if ((item as FlatCheckBox).Content == flat.Content)
                            continue;
                        (item as FlatCheckBox).IsChecked = false;
                    }
                }
            }
        }
        /// <summary>
        /// 检查FlatCheckBox是否选中
        /// </summary>
        private bool CheckSelected()
        {
            if (checkPanel.Children != null)
            {
                foreach (var item in checkPanel.Children)
                {
                    if (item is FlatCheckBox)
                    {
                        if ((item as FlatCheckBox).IsChecked == true)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 返回选中项的value
        /// </summary>
        private int ReturnCheckedFlatCheckedValue()
        {
            if (checkPanel.Children != null)
            {
                foreach (var item in checkPanel.Children)
                {
                    if (item is FlatCheckBox)
                    {
                        if ((item as FlatCheckBox).IsChecked == true)
                        {
                            return (item as FlatCheckBox).Value;
                        }
                    }
                }
            }
            // -1 marks "none checked". Repaired_Click calls CheckSelected first, so this fallback
            // is not reached on submit.
            return -1;
        }
        /// <summary>
        /// 返回选中项的文本内容
        /// </summary>
        private string ReturnCheckedFlatCheckedText()
        {
            if (checkPanel.Children != null)
            {
                foreach (var item in checkPanel.Children)
                {
                    if (item is FlatCheckBox)
                    {
                        if ((item as FlatCheckBox).IsChecked == true)
                        {
                            return (item as FlatCheckBox).Content.ToString();
                        }
                    }
                }
            }
            return "";
        }

        private void Repaired_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The order of checks matters: empty fields, then no option, then phone length, so
                // the user sees one message per click.
                if (string.IsNullOrEmpty(discription.Text) || string.IsNullOrEmpty(telephone.Text))
                {
                    MessageBox.Show("输入内容不能为空！");
                    return;
                }
                if (!CheckSelected())
                {
                    MessageBox.Show("请选择问题简述！");
                    return;
                }
                // Only a minimum length is enforced: a 10-digit entry is rejected while 11 or more
                // digits pass. The key filter already keeps the text numeric.
                if (telephone.Text.Length < 11)
                {
                    MessageBox.Show("请输入正确的电话号码");
                    return;
                }
                // The phone number is stored before the request is sent, so it is kept even when
                // the submission fails.
                UpdatePhone(telephone.Text);
                var describe = discription.Text;
                var index = ReturnCheckedFlatCheckedValue();
                var problem = ReturnCheckedFlatCheckedText();
                var result = rh.ConnectServer<DataModels.Result<string>>("repair/addRepair", typeof(DataModels.AddRepairDTO), typeof(DataModels.Result<string>), url, new object[] { orgid, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), pcid, index, problem, telephone.Text, describe });
                if (result.code == "200" && result.data == null)
                {
                    MessageBox.Show("提交成功");
                    Close();
                }
                else
                {
                    MessageBox.Show("提交失败，请重试");
                }
                // Reached after either the success or the failure message; only an exception skips
                // this log line.
                this.log.Info(string.Format("{0} Click submit button success", DateTime.Now));
            }
            catch (Exception ex)
            {
                // Exceptions are logged, and the user is told that the submission failed.
                this.log.Error(string.Format("{0} Click submit button failed,reason:{1}",DateTime.Now,ex.ToString()));
                MessageBox.Show("提交失败，请重试");
            }
           
        }
        /// <summary>
        /// 判断现在的电话和之前使用过的是否相同
        /// </summary>
        private void UpdatePhone(string text)
        {
            // The number is written when none was stored before or when it differs from the stored
            // one. For example, a stored number resubmitted unchanged causes no write.
            if (phone == null)
            {
                xmlhelper.ChangedPhone(text);
                return;
            }
            if (!phone.Equals(text))
            {
                xmlhelper.ChangedPhone(text);
            }
            else if (phone.Equals(text))
            {
                return;
            }
        }
        /// <summary>
        /// 限制TextBox只能输入数字
        /// </summary>
        private void Phone_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            ///检测是否 输入的是 数字 或 小键盘上的数字  或  退格（back）  或  左右箭头（left・right）
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.Back || e.Key == Key.Left || e.Key == Key.Right)
            {
                // Digits typed with Shift or any other modifier are blocked as well, so shifted
                // symbols and shortcuts like Ctrl+V do not reach the box.
                if (e.KeyboardDevice.Modifiers != ModifierKeys.None)//屏蔽任何组合键
                    e.Handled = true;
            }
            else
            {
                e.Handled = true;//如果输入的不是在此范围内的按键,则将该输入按键判定为不可输入状态,并把该输入按键设置标记为已操作过(e.Handled = true)就不会将该按键输入到文本框中了。以此来实现只能输入数字的功能
            }
        }
    }
}
