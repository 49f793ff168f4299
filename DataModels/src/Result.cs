namespace DataModels
{
    /// <summary>
    /// 网络请求的结果
    /// </summary>
    public class Result<T>
    {
        /// <summary>
        /// 结果代码
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 接口返回值
        /// </summary>
        public T data { get; set; }

        /// <summary>
        /// 结果信息
        /// </summary>
        public string msg { get; set; }
    }
}
