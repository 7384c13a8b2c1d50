namespace ComImgProc
{
    /// <summary>
    /// 任务操作的提示信息
    /// </summary>
    public class TaskToolTip
    {
        /// <summary>
        /// 修改文件名
        /// </summary>
        public const string CHANGE_FILE_NAME = "修改图片的文件名";

        /// <summary>
        /// 修改文件类型
        /// </summary>
        public const string CHANGE_FILE_TYPE = "转换图片的存储格式，JPG格式可压缩大小";

        /// <summary>
        /// 修改大小
        /// </summary>
        public const string CHANGE_SIZE = "修改图片的尺寸，像素为单位";

        /// <summary>
        /// 添加文字水印
        /// </summary>
        public const string ADD_TEXT = "在图片指定位置添加文字水印";

        /// <summary>
        /// 添加图片水印
        /// </summary>
        public const string ADD_IMAGE = "在图片指定位置添加图像水印";

        /// <summary>
        /// 旋转或者翻转
        /// </summary>
        public const string ROTATE_FLIP = "旋转或翻转图片";

        /// <summary>
        /// 灰度或者去色
        /// </summary>
        public const string CHANGE_GRAY = "将图片灰度化";

        /// <summary>
        /// 反相或者底片效果
        /// </summary>
        public const string CHANGE_NOR = "将图片反相，类似底片效果";

        /// <summary>
        /// 添加背景
        /// </summary>
        public const string ADD_BACKGROUND = "给原始图片添加背景图片";

        /// <summary>
        /// 裁剪图片
        /// </summary>
        public const string CLIP = "对图片的指定区域进行裁剪";

        /// <summary>
        /// 描边
        /// </summary>
        public const string WRAP_BORDER = "给图片添加边框";
    }
}
