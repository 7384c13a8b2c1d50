namespace ComImgProc
{
    /// <summary>
    /// 目标文件已存在时的处理方式
    /// </summary>
    public enum ProcessMethod
    {
        /// <summary>
        /// 尚未选择
        /// </summary>
        NO_ACTION,
        /// <summary>
        /// 覆盖当前文件
        /// </summary>
        YES_TO_CURRENT,
        /// <summary>
        /// 覆盖全部文件
        /// </summary>
        YES_TO_ALL,
        /// <summary>
        /// 不覆盖当前文件
        /// </summary>
        NO_TO_CURRENT,
        /// <summary>
        /// 全部不覆盖
        /// </summary>
        NO_TO_ALL
    }
}
