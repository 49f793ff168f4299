namespace DataModels
{
    /// <summary>
    /// 串口配置类
    /// </summary>
    public class PortConfig
    {
        /// <summary>
        /// COM
        /// </summary>
        public string portName { get; set; }

        /// <summary>
        /// 波特率
        /// </summary>
        public int baudRate { get; set; }

        /// <summary>
        /// 数据位
        /// </summary>
        public int dataBits { get; set; }

        /// <summary>
        /// 读取数据之前线程的等待时间
        /// </summary>
        public int timeout { get; set; }
    }
}
