/*
 * Carries the current version and organization id with PcBaseDTO's time and PC id. The constructor
 * takes the version first and orgId last.
 */
namespace DataModels
{
    public class ReadyDTO: PcBaseDTO
    {
        // 当前版本号
        public string currentVersion { get; set; }

        // 组织ID
        public string orgId { get; set; }

        public ReadyDTO(string currentVersion, string pcDatetime, string pcId, string orgId) : base(pcDatetime, pcId)
        {
            this.currentVersion = currentVersion;
            this.pcDatetime = pcDatetime;
            this.pcId = pcId;
            this.orgId = orgId;
        }
    }
}
