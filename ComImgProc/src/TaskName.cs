namespace ComImgProc
{
    /// <summary>
    /// 任务名
    /// </summary>
    public class TaskName
    {
        /// <summary>
        /// 修改名字名
        /// </summary>
        public const string CHANGE_FILE_NAME = "修改文件名";

        /// <summary>
        /// 修改文件类型名
        /// </summary>
        public const string CHANGE_FILE_TYPE = "转换格式";

        /// <summary>
        /// 修改大小名
        /// </summary>
        public const string CHANGE_SIZE = "修改大小";

        /// <summary>
        /// 添加文字水印名
        /// </summary>
        public const string ADD_TEXT = "添加文字水印";

        /// <summary>
        /// 添加图片水印名
        /// </summary>
        public const string ADD_IMAGE = "添加图片水印";

        /// <summary>
        /// 旋转或者翻转名
        /// </summary>
        public const string ROTATE_FLIP = "旋转/翻转";

        /// <summary>
        /// 灰度或者去色名
        /// </summary>
        public const string CHANGE_GRAY = "灰度/去色";

        /// <summary>
        /// 反相或者底片效果名
        /// </summary>
        public const string CHANGE_NOR = "反相/底片效果";

        /// <summary>
        /// 添加背景名
        /// </summary>
        public const string ADD_BACKGROUND = "添加背景图片";

        /// <summary>
        /// 裁剪图片名
        /// </summary>
        public const string CLIP = "裁剪图片";

        /// <summary>
        /// 描边名
        /// </summary>
        public const string WRAP_BORDER = "描边";
    }
}
