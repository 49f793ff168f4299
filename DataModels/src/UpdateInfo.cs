using System;

namespace DataModels
{
    /// <summary>
    /// 升级文件Model
    /// </summary>
    public class UpdateInfo
    {
        /// <summary>
        /// 版本号
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 版本更新内容
        /// </summary>
        public string UpdateContent { get; set; }

        /// <summary>
        /// 文件下载地址
        /// </summary>
        public string DownloadUri { get; set; }

        /// <summary>
        /// 上传时间
        /// </summary>
        public string Time { get; set; }

        /// <summary>
        /// 文件大小 单位:字节
        /// </summary>
        public string Size { get; set; }
    }

    /// <summary>
    /// 发送mac地址Model
    /// </summary>
    public class SendMacAddress
    {
        /// <summary>
        /// Serializes under the property name Macaddress, unlike the macAddress field in
        /// AddUserDTO.
        /// </summary>
        public SendMacAddress(string macaddress)
        {
            Macaddress = macaddress;
        }

        /// <summary>
        /// mac地址
        /// </summary>
        public string Macaddress { get; set; }
    }
}
