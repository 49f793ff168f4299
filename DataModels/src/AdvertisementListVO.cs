namespace DataModels
{
    /// <summary>
    /// createTime still holds a date when there are no ads, so an empty list cannot be detected
    /// from this field.
    /// </summary>
    public class AdvertisementListVO
    {
        // 日期，格式：yyyy-MM-dd hh：mm：ss，如果没有广告，返回一个日期，如：
        // 2010-08-01 13:30:23.00
        public string createTime { get; set; }

        // 广告ID
        public int id { get; set; }

        // 广告订单ID
        public string link { get; set; }

        // 广告图片的URL
        public string pictures { get; set; }

        // 广告标题
        public string title { get; set; }

        // 1、静态图片 2、静态GIF 3、视频 4、网页 5、APP下载
        public int type { get; set; }
    }
}
