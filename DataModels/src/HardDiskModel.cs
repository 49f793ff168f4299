/*
 * Groups hardware description strings for the CPU, GPU, disk, mainboard maker, type and code, and
 * RAM. It declares no constructor, so every property starts null.
 */
namespace DataModels
{
    public class HardDiskModel
    {
        //cpu型号
        public string cpu { get; set; }

        //显卡型号
        public string gpu { get; set; }

        //硬盘型号和容量
        public string harddisk { get; set; }

        //主板名称
        public string mbManufacturer { get; set; }


        //内存容量
        public string ram { get; set; }

        //主板型号
        public string mbType { get; set; }

        //主板编码
        public string mbCode { get; set; }

    }
}
