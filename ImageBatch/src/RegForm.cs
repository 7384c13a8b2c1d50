namespace ImageBatch
{
    /// <summary>
    /// 注册检查。本版本没有注册码，也没有注册的途径，始终按试用版处理。
    /// </summary>
    public class RegForm
    {
        /// <summary>
        /// 是否已注册为正式版
        /// </summary>
        public static bool IsCheckedRight
        {
            get { return false; }
        }
    }
}
