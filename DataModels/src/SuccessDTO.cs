/*
 * Carries the current version, a token and an organization id with PcBaseDTO's time and PC id. The
 * constructor order is version, token, time, PC id, then orgId.
 */
namespace DataModels
{
    public class SuccessDTO: PcBaseDTO
    {
        // 同ReadyDTO

        public string currentVersion { get; set; }

        // 安装完成后的token

        public string token { get; set; }

        public string orgId { get; set; }

        public SuccessDTO(string currentVersion, string token, string pcDatetime, string pcId, string orgId) : base(pcDatetime, pcId)
        {
            this.currentVersion = currentVersion;
            this.token = token;
            this.pcDatetime = pcDatetime;
            this.pcId = pcId;
            this.orgId = orgId;
        }
    }
}
