namespace DataModels
{
    /// <summary>
    /// Sent after an upload succeeds; fileMark is the value the server returned, and fileType
    /// follows the GetTokenDTO list.
    /// </summary>
    public class UploadDTO: PcBaseDTO
    {
        // 文件标识
        // 由服务器返回
        // 上传成功调用此接口告诉服务器
        public string fileMark { get; set; }

        // fileType文件类型，定义如下：
        // xml：XML文件
        // jpg：JPG图片
        // png：PNG图片
        // bmp：BMP图片
        // gif：GIF图片
        // jpeg：JPEG图片
        // mp4：MP4视频
        // avi：AVI视频
        // doc：DOC文档文件
        // xls：XLS文件
        // ppt：PPT文件
        // txt：TXT文件
        // rm：rm文件
        // rmvb：rmvb文件
        // wma：wma文件
        // mp3：mp3文件
        // wav：wav文件
        // pdf：pdf文件
        // wps：wps文件
        public string fileType { get; set; }

        // 文件URL
        // 上传后的文件URL
        public string fileUrl { get; set; }

        /// <summary>
        /// The order is mark, type, URL, then time and PC ID; callers must keep this order.
        /// </summary>
        public UploadDTO(string fileMark, string fileType, string fileUrl, string pcDatetime, string pcId) : base(pcDatetime, pcId)
        {
            this.fileMark = fileMark;
            this.fileType = fileType;
            this.fileUrl = fileUrl;
            this.pcDatetime = pcDatetime;
            this.pcId = pcId;
        }
    }
}
