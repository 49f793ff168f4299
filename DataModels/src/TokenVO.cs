/*
 * Combines an AssumeRoleResponse, which holds the role user and its Credentials, with a bucket
 * name and an endpoint address.
 */
namespace DataModels
{
    public class TokenVO
    {
        public AssumeRoleResponse assumeRoleResponse { get; set; }

        /// <summary>
        /// 阿里云OSSbucket
        /// </summary>
        public string bucket { get; set; }

        /// <summary>
        /// OSS服务器地址
        /// </summary>
        public string endPoint { get; set; }
    }
}
