/*
 * Base for the payload classes here. Its only constructor takes the time and the PC id, so each
 * derived constructor must pass both strings to base.
 */
namespace DataModels
{
    /// <summary>
    /// 所有DTO基础类，含pcId和时间
    /// </summary>
    public class PcBaseDTO
    {
        // 时间
        public string pcDatetime { get; set; }

        // 电脑ID
        public string pcId { get; set; }


        public PcBaseDTO(string pcDatetime, string pcId)
        {
            this.pcDatetime = pcDatetime;
            this.pcId = pcId;
        }
    }
}
