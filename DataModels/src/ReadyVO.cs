/*
 * Holds a token string and a server address string.
 */
namespace DataModels
{
    public class ReadyVO
    {
        // 保存阿里云临时授权token
        public string token { get; set; }

        // OSS服务器地址
        public string url { get; set; }
    }
}
