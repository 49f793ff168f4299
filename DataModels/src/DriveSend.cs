/*
 * Describes a driver by its name, type and version strings. The parameterless constructor leaves
 * them null, and the other constructor sets all three in that order.
 */
namespace DataModels
{
    public class DriveSend
    {
        //驱动名字
        public string driverName { get; set; }

        //驱动类型
        public string driverType { get; set; }

        //驱动版本
        public string driverVersion { get; set; }

        public DriveSend()
        {

        }

        public DriveSend(string driverName, string driverType, string driverVersion)
        {
            this.driverName = driverName;
            this.driverType = driverType;
            this.driverVersion = driverVersion;
        }
    }
}
