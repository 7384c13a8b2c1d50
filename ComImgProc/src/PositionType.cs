namespace ComImgProc
{
    /// <summary>
    /// 定位类型
    /// </summary>
    public enum PositionType
    {
        /// <summary>
        /// 绝对位置
        /// </summary>
        ABSOLUTE,
        /// <summary>
        /// 相对位置（九宫格定位加偏移）
        /// </summary>
        RELATIVE
    }
}
