/*
 * Holds one driver result: version, size, creation time, update address and name as strings, plus
 * an int id and an int state.
 */
namespace DataModels
{
    /// <summary>
    /// 驱动请求API结果
    /// </summary>
    public class DriveReturn
    {
        // 驱动版本
        public string driverVersion { get; set; }

        // 驱动大小
        public string driverSize { get; set; }

        // 创建时间
        public string createTime { get; set; }

        // 驱动更新地址
        public string driverurl { get; set; }

        // 驱动名称
        public string driverName { get; set; }

        public int id { get; set; }

        public int state { get; set; }

        public DriveReturn()
        {

        }

        /// <summary>
        /// Argument names map to differently named properties: updateVersion becomes driverVersion,
        /// driveSize becomes driverSize, creatTime becomes createTime, url becomes driverurl, and
        /// hardwareType becomes driverName.
        /// </summary>
        public DriveReturn(string updateVersion, string driveSize, string creatTime, string url, string hardwareType, int id, int state)
        {
            driverVersion = updateVersion;
            driverSize = driveSize;
            createTime = creatTime;
            driverurl = url;
            driverName = hardwareType;
            this.id = id;
            this.state = state;
        }
    }
}
