/*
 * Computes a target size for an image and hands the actual resampling to
 * ImageProcess.ResizeImageF. In percent mode each source dimension is multiplied by its own
 * factor. Otherwise the fixed Width and Height are used, or, when proportions are kept, one of
 * them is fixed and the other is derived from the source's aspect ratio according to
 * KeepSrcPercentType.
 */
using System;

namespace ComImgProc
{
    public class ChangeSize : Task
    {





        //是否使用百分比修改大小
        bool isUsePercent;

        //保持原图比例
        bool isKeepSrcPercent;

        //保持原图比例的类别
        int keepSrcPercentType;

        public ChangeSize()
        {
            Name = TaskName.CHANGE_SIZE;
            Type = TaskType.CHANGE_SIZE;
            Priority = Task.PrioriyZero;
        }

        /// <summary>
        /// 修改之后的宽度
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 修改之后的高度
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// 是否保持原图比例
        /// </summary>
        public bool IsKeepSrcPercent
        {
            get
            {
                return isKeepSrcPercent;
            }
            set
            {
                isKeepSrcPercent = value;
            }
        }

        /// <summary>
        /// 保持原图比例的类别，0为按照宽度保持原图比例，1为按照高度保持
        /// </summary>
        public int KeepSrcPercentType
        {
            get
            {
                return keepSrcPercentType;
            }
            set
            {
                keepSrcPercentType = value;
            }
        }

        /// <summary>
        /// 是否使用百分比修改大小
        /// </summary>
        public bool IsUsePercent
        {
            get
            {
                return isUsePercent;
            }
            set
            {
                isUsePercent = value;
            }
        }

        /// <summary>
        /// 宽度百分比
        /// </summary>
        public float WidthPercent { get; set; }

        /// <summary>
        /// 高度百分比
        /// </summary>
        public float HeightPercent { get; set; }

        /// <summary>
        /// 重置图像大小
        /// </summary>
        public System.Drawing.Image ResizeImage(System.Drawing.Image srcImage)
        {

            if (isUsePercent)
            {
                //按照百分比
                return ImageProcess.ResizeImageF(srcImage, new System.Drawing.Size(Convert.ToInt32(srcImage.Width * WidthPercent), Convert.ToInt32(srcImage.Height * HeightPercent)));
            }
            else
            {
                int newImgWidth = 0;
                int newImgHeight = 0;
                //按照宽高
                if (isKeepSrcPercent)
                {
                    switch (keepSrcPercentType)
                    {
                        case 0:
                            newImgWidth = this.Width;
                            // Integer math truncates: Width 200 on an 800x600 source gives
                            // 200*600/800 = 150. Multiplying before dividing keeps the precision.
                            newImgHeight = this.Width * srcImage.Height / srcImage.Width;
                            break;
                        case 1:
                            // The same rule applied by height: Height 300 on an 800x600 source
                            // gives 300*800/600 = 400.
                            newImgWidth = this.Height * srcImage.Width / srcImage.Height;
                            newImgHeight = this.Height;
                            break;
                        // A type other than 0 or 1 leaves both dimensions at 0, and that 0x0 size
                        // is passed on.
                        default:
                            break;
                    }
                }
                else
                {
                    // Without proportion keeping, the image is stretched to exactly Width by
                    // Height.
                    newImgWidth = this.Width;
                    newImgHeight = this.Height;
                }



                return ImageProcess.ResizeImageF(srcImage, new System.Drawing.Size(newImgWidth, newImgHeight));
            }
        }
    }
}
