/*
 * Holds border settings for an image and passes them unchanged to ImageProcess.AddBorder, which
 * does the drawing. The defaults are a black border of width 0, the outer type, and no keeping of
 * the original size.
 */
using System;
using System.Drawing;
namespace ComImgProc
{
    /// <summary>
    /// 外部描边
    /// </summary>
    public class WrapBorder : Task
    {

        //描边宽度
        float borderWidth;

        //描边颜色
        Color borderColor = Color.Black;

        //描边类型
        string borderType = "外边框";
        //描边后图片是否保持原尺寸，true：保持，false：外形变大
        bool keepSize;

        /// <summary>
        /// 外部描边
        /// </summary>
        public WrapBorder()
        {
            Name = TaskName.WRAP_BORDER;
            Type = TaskType.WRAP_BORDER;
            Priority = Task.PrioriyOne;
        }

        /// <summary>
        /// 描边宽度
        /// </summary>
        public float BorderWidth
        {
            get
            {
                return borderWidth;
            }
            set
            {
                borderWidth = value;
            }
        }

        /// <summary>
        /// 描边颜色
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;
            }
        }

        /// <summary>
        /// 描边类型，内边框，外边框
        /// </summary>
        public string BorderType
        {
            get
            {
                return borderType;
            }
            // Any text is accepted here; the property comment names 内边框 and 外边框 as the two types.
            set
            {
                borderType = value;
            }
        }

        /// <summary>
        /// 描边后图片是否保持原尺寸
        /// </summary>
        public bool KeepSize
        {
            get
            {
                return keepSize;
            }
            // Per the field comment, true keeps the source dimensions, while false lets the image
            // grow outward to fit the border.
            set
            {
                keepSize = value;
            }
        }
        /// <summary>
        /// 添加边框
        /// </summary>
        public Image AddBorder(Image srcImage)
        {
            // All four settings are read at call time, so changing a property affects only later
            // AddBorder calls.
            return ImageProcess.AddBorder(srcImage, borderWidth, borderColor, borderType, keepSize);
        }
    }
}
