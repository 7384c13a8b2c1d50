using System.Drawing;

namespace ImageBatch.Properties
{
    /// <summary>
    /// 程序内嵌的图片资源，取自 Resources 目录下的 png（空白占位图）
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// 没有当前图片时预览用的示例图片
        /// </summary>
        internal static Bitmap lena
        {
            get { return new Bitmap(typeof(Resources), "lena.png"); }
        }

        /// <summary>
        /// 处理中的提示图片
        /// </summary>
        internal static Bitmap go_process
        {
            get { return new Bitmap(typeof(Resources), "go_process.png"); }
        }
    }
}
