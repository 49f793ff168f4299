/*
 * Builds a machine-state snapshot. It holds float readings for fan speed, CPU rate, temperature
 * and usage, free and used memory in megabytes, and disk, mainboard and video-memory temperatures.
 * It also holds an int POST restart count, int run hours and an organization id, plus PcBaseDTO's
 * time and PC id.
 */
namespace DataModels
{
    public class PcStateDTO: PcBaseDTO
    {
        // CPU风扇转速
        public float cpuFanRpm { get; set; }

        // CPU占用率
        public float cpuRate { get; set; }

        // CPU温度
        public float cpuTemp { get; set; }

        // CPU使用率
        public float cpuUsage { get; set; }

        // 内存剩余总数
        // 单位：兆
        public float freeMemory { get; set; }

        // 硬盘温度
        public float hdTemp { get; set; }

        // 主板温度
        public float mbTemp { get; set; }

        // 内存使用总数
        // 单位：兆
        public float occupyMemory { get; set; }

        // 主板POST重启次数
        public int postnum { get; set; }

        // 运行总时长
        // 单位：小时
        public int runtime { get; set; }

        // 显存温度
        public float vgaTemp { get; set; }

        public string orgId { get; set; }

        /// <summary>
        /// The fourteen parameters are positional and many share the float type, so their order
        /// matters. For example, cpuRate is second and cpuUsage is fourth; swapping them compiles
        /// without error and silently exchanges the values.
        /// </summary>
        public PcStateDTO(float cpuFanRpm, float cpuRate, float cpuTemp, float cpuUsage, float freeMemory, float hdTemp, float mbTemp, float occupyMemory, int postnum, int runtime, float vgaTemp, string pcDatetime, string pcId, string orgId) : base(pcDatetime, pcId)
        {
            this.cpuFanRpm = cpuFanRpm;
            this.cpuRate = cpuRate;
            this.cpuTemp = cpuTemp;
            this.cpuUsage = cpuUsage;
            this.freeMemory = freeMemory;
            this.hdTemp = hdTemp;
            this.mbTemp = mbTemp;
            this.occupyMemory = occupyMemory;
            this.postnum = postnum;
            this.runtime = runtime;
            this.vgaTemp = vgaTemp;
            this.pcDatetime = pcDatetime;
            this.pcId = pcId;
            this.orgId = orgId;
        }
    }
}
