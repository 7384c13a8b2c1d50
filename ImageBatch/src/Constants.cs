using System.Collections.Generic;

namespace ImageBatch
{
    /// <summary>
    /// 常量
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// 可处理的图片扩展名（小写，带点），与 ImageProcess.GetImageFile 认得的类型一致
        /// </summary>
        public static readonly List<string> ImgExt = new List<string> { ".jpg", ".jpeg", ".bmp", ".png", ".emf", ".gif", ".wmf", ".exif", ".tiff", ".ico" };

        /// <summary>
        /// 打开图片对话框的过滤器
        /// </summary>
        public const string FileFilters = "图片文件|*.jpg;*.jpeg;*.bmp;*.png;*.emf;*.gif;*.wmf;*.exif;*.tiff;*.ico|所有文件|*.*";

        /// <summary>
        /// 默认选中图片文件过滤器
        /// </summary>
        public const int DefaultFilterIndex = 1;
    }
}
