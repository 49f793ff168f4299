using System.IO.Ports;

namespace DataModels
{
    /// <summary>
    /// 串口参数类
    /// </summary>
    public class PortAbout
    {
        /// <summary>
        /// COM1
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
        /// 超时时间
        /// </summary>
        public int timeout { get; set; }

        /// <summary>
        /// 发送port的频率 单位:ms
        /// </summary>
        public int sendPortTime { get; set; }

        /// <summary>
        /// The empty constructor lets settings be loaded field by field.
        /// </summary>
        public PortAbout()
        {

        }

        /// <summary>
        /// timeout and sendPortTime are in milliseconds; sendPortTime sets the send interval, so
        /// 1000 means one send per second.
        /// </summary>
        public PortAbout(string portName, int baudRate, int dataBits, int timeout, int sendPortTime)
        {
            this.portName = portName;
            this.baudRate = baudRate;
            this.dataBits = dataBits;
            this.timeout = timeout;
            this.sendPortTime = sendPortTime;
        }
    }
}
