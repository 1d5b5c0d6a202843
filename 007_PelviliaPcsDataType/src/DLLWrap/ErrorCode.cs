namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// 消息回调的返回值
    /// </summary>
    public static class ErrorCode
    {
        /// <summary>
        /// 成功
        /// </summary>
        public const int ERROR_SUCCESS = 0;
    }
}
