/*
 * Defines the numeric problem codes and the repair-request payload, which carries the problem
 * code, custom problem text, phone, user description, state and organization id on top of
 * PcBaseDTO's time and PC id.
 */
namespace DataModels
{
    /// <summary>
    /// Each problem type has a value of its own, so a value converts back to its one name.
    /// </summary>
    public enum ProblemEnum
    {
        电脑蓝屏 = 10,
        无法开机 = 20,
        电脑噪音过大 = 30,
        无限重启 = 40,
        频繁死机 = 50,
        无法听到声音 = 60,
        电脑花屏 = 70,
        网络卡顿 = 80,
        电脑太卡 = 9,
        上不了网 = 100,
        浏览器崩溃 = 11,
        其他 = 90
    }

    public class AddRepairDTO : PcBaseDTO
    {
        /// <summary>
        /// The base constructor sets pcDatetime and pcId, then the body sets all eight properties
        /// from the arguments; problemId is a plain int that is not checked against ProblemEnum, so
        /// any number passes through.
        /// </summary>
        public AddRepairDTO(string pcDatetime, string pcId, int problemId, string problemText, string userPhone, string userText, int state, string orgId) : base(pcDatetime, pcId)
        {
            this.pcDatetime = pcDatetime;
            this.pcId = pcId;
            this.problemId = problemId;
            this.problemText = problemText;
            this.userPhone = userPhone;
            this.userText = userText;
            this.state = state;
            this.orgId = orgId;
        }

        // 问题类型ID
        public int problemId { get; set; }
        
        // 自定义问题类型
        public string problemText { get; set; }
        
        // 预约手机号
        public string userPhone { get; set; }

        // 用户自定义问题描述
        public string userText { get; set; }

        public int state { get; set; }

        public string orgId { get; set; }
    }
}
