using System;

namespace ComImgProc
{
    /// <summary>
    /// 图片路径
    /// </summary>
    public class ImageFile : IEquatable<ImageFile>
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 完整路径
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string FileType { get; set; }

        /// <summary>
        /// 大小
        /// </summary>
        public string FileSize { get; set; }

        /// <summary>
        /// 分辨率
        /// </summary>
        public string Resolution { get; set; }


        /// <summary>
        /// Two entries are equal only when FullName matches exactly, ordinal and case-sensitive;
        /// other fields are ignored. A null argument throws NullReferenceException. GetHashCode is
        /// not overridden, so hash-based collections do not use this equality.
        /// </summary>
        public bool Equals(ImageFile obj)
        {
            bool result = false;
            if (obj.FullName == this.FullName)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }
    }
}
