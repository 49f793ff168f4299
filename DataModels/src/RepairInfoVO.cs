namespace DataModels
{
    /// <summary>
    /// 维修记录Model
    /// </summary>
    public class RepairInfoVO
    {
        // 问题描述
        public string content { get; set; }

        // 创建时间
        public string createTime { get; set; }

        // 维修记录ID
        public int repairId { get; set; }

        // 状态
        // 0代表未维修
        // 1代表正在维修
        // 2代表维修完成
        public int state { get; set; }

        // 状态名称
        public string stateContent { get; set; }
    }
}
