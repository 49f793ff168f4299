/*
 * Builds the hardware report payload: eight strings for the CPU, GPU, disk, IP address, LAN
 * address, mainboard, memory and organization, plus PcBaseDTO's time and PC id.
 */
namespace DataModels
{
    public class HardwareInfoDTO: PcBaseDTO
    {
        public string cpu { get; set; }
        public string gpu { get; set; }
        public string harddisk { get; set; }
        public string ipAddress { get; set; }
        public string lanAddress { get; set; }
        public string mainboard { get; set; }
        public string memory { get; set; }
        public string orgId { get; set; }

        /// <summary>
        /// The argument order differs from the property order: pcDatetime and pcId come between
        /// memory and orgid. Because every parameter is a string, swapping two positional arguments
        /// still compiles but stores data in the wrong properties.
        /// </summary>
        public HardwareInfoDTO(string cpu, string gpu, string harddisk, string ipAddress, string lanAddress, string mainboard, string memory, string pcDatetime, string pcId,string orgid) : base(pcDatetime, pcId)
        {
            this.ipAddress = ipAddress;
            this.lanAddress = lanAddress;
            this.mainboard = mainboard;
            this.memory = memory;
            this.cpu = cpu;
            this.gpu = gpu;
            this.harddisk = harddisk;
            this.pcDatetime = pcDatetime;
            this.pcId = pcId;
            this.orgId = orgid;
        }
    }
}
