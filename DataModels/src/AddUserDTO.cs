/*
 * Carries a client's registration data: client type, MAC address, note, organization, CPU id and
 * mainboard id, on top of PcBaseDTO's time and PC id. It also defines a nested response shape in
 * which AssumeRoleResponse wraps an AssumedRoleUser, a Credentials record and a request id.
 * TokenVO holds an AssumeRoleResponse. Each response class has an empty constructor and one that
 * sets every property at once.
 */
namespace DataModels
{
    public class AddUserDTO : PcBaseDTO
    {
        /// <summary>
        /// Parameter names differ from the properties: orgid goes to orgId, cpuId to cpu and
        /// mainboardId to mainboard. pcDatetime and pcId are set by the base constructor and then
        /// again here with the same values.
        /// </summary>
        public AddUserDTO(string clientType, string macAddress, string mark, string orgid, string pcDatetime, string pcId,string cpuId,string mainboardId) : base(pcDatetime, pcId)
        {
            this.clientType = clientType;
            this.macAddress = macAddress;
            this.mark = mark;
            orgId = orgid;
            this.pcDatetime = pcDatetime;
            this.pcId = pcId;
            this.cpu = cpuId;
            this.mainboard = mainboardId;
        }

        // 登录客户端类型
        public string clientType { get; set; }

        // Mac地址
        public string macAddress { get; set; }

        // 备注
        // 输入一些识别客户端的信息，如“学校机房”，“进门第三桌”等
        public string mark { get; set; }

        //  组织ID
        public string orgId { get; set; }

        public string cpu { set; get; }

        public string mainboard { set; get; }
    }

    public class AssumeRoleResponse
    {
        /// <summary>
        /// Leaves all three properties null, so an instance can be created empty and filled through
        /// the setters.
        /// </summary>
        public AssumeRoleResponse()
        {
        }

        public AssumeRoleResponse(AssumedRoleUser assumedRoleUser, Credentials credentials, string requestId)
        {
            this.assumedRoleUser = assumedRoleUser;
            this.credentials = credentials;
            this.requestId = requestId;
        }

        public AssumedRoleUser assumedRoleUser { get; set; }

        public Credentials credentials { get; set; }

        public string requestId { get; set; }
    }

    public class AssumedRoleUser
    {
        public AssumedRoleUser()
        {
        }

        public AssumedRoleUser(string arn, string assumedRoleId)
        {
            this.arn = arn;
            this.assumedRoleId = assumedRoleId;
        }

        public string arn { get; set; }

        public string assumedRoleId { get; set; }
    }

    public class Credentials
    {
        /// <summary>
        /// Backing field for the A property, whose getter and setter read and write it with no
        /// other logic; it starts at 0.
        /// </summary>
        private int a;

        public string accessKeyId { get; set; }

        public string accessKeySecret { get; set; }

        public string expiration { get; set; }

        public string securityToken { get; set; }

        public Credentials()
        {
        }

        public Credentials(string accessKeyId, string accessKeySecret, string expiration, string securityToken)
        {
            this.accessKeyId = accessKeyId;
            this.accessKeySecret = accessKeySecret;
            this.expiration = expiration;
            this.securityToken = securityToken;
        }

        public int A
        {
            get
            {
                return a;
            }

            set
            {
                a = value;
            }
        }
    }
}
