/*
 * Builds the advertisement-click payload: the int id of the clicked advertisement plus PcBaseDTO's
 * time and PC id.
 */
namespace DataModels
{
    /// <summary>
    /// 广告点击接口传输类
    /// </summary>
    public class AdvertisementClickDTO: PcBaseDTO
    {
        // 广告ID
        public int advertisementId { get; set; }

        public AdvertisementClickDTO(string pcDatetime, string pcId, int advertisementId) : base(pcDatetime, pcId)
        {
            this.pcDatetime = pcDatetime;
            this.pcId = pcId;
            this.advertisementId = advertisementId;
        }
    }
}
