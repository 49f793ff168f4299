namespace DataModels
{
    /// <summary>
    /// Requests an upload token for one file; fileType uses the lowercase extension names listed
    /// below.
    /// </summary>
    public class GetTokenDTO: PcBaseDTO
    {
        // 文件类型，定义如下：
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
        // 请求ID，
        // 每个请求生成一个ID
        // 尽量使用UUID
        public string requestId { get; set; }

        /// <summary>
        /// requestId is chosen by the caller, one per request, so a repeated ID can't be told apart
        /// from an earlier request.
        /// </summary>
        public GetTokenDTO(string pcDatetime, string pcId, string fileType, string requestId) : base(pcDatetime, pcId)
        {
            this.pcDatetime = pcDatetime;
            this.pcId = pcId;
            this.fileType = fileType;
            this.requestId = requestId;
        }
    }
}
