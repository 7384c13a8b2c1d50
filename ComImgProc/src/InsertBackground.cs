/*
 * Places a source image onto a background image. The canvas size comes from properties or, in auto
 * mode, is a square whose side is the source's longer edge. AddBackground first settles the canvas
 * size, then works out where the source's top-left corner lands on it. In absolute mode that
 * corner is XPosition/YPosition. In relative mode it is one of nine anchors with that pair added
 * as an offset. The composite is built by ImageProcess.InsertBackground, and any exception yields
 * null.
 */
using System;
using System.Drawing;

namespace ComImgProc
{
    /// <summary>
    /// 添加背景图片任务
    /// </summary>
    public class InsertBackground : Task
    {
        /// <summary>
        /// Where the source sits on the background: an absolute coordinate, or an offset from the
        /// anchor in relative mode.
        /// </summary>
        private float xPosition;
        private float yPosition;
        /// <summary>
        /// Canvas size, used only when IsAutoSizeBack is false.
        /// </summary>
        private float backImageWidth;
        private float backImageHeight;
        private PositionType posType;
        private NinePosition relativePos = NinePosition.CENTER;

        /// <summary>
        /// 背景图像
        /// </summary>
        private Image backImage = null;

        /// <summary>
        /// 背景图片路径名
        /// </summary>
        private string backImagePath = "";

        /// <summary>
        /// When true, the stored background width and height are ignored and a square canvas is
        /// used instead.
        /// </summary>
        private bool isAutoSizeBack;

        /// <summary>
        /// Fixed Name and Type make any two InsertBackground instances equal under Task.Equals.
        /// </summary>
        public InsertBackground()
        {
            this.Name = TaskName.ADD_BACKGROUND;
            this.Type = TaskType.ADD_BACKGROUND;
            this.Priority = Task.PrioriyOne;
        }

        /// <summary>
        /// X位置
        /// </summary>
        public float XPosition
        {
            get { return xPosition; }
            set { xPosition = value; }
        }

        /// <summary>
        /// Y位置
        /// </summary>
        public float YPosition
        {
            get { return yPosition; }
            set { yPosition = value; }
        }

        /// <summary>
        /// 背景图片的宽度
        /// </summary>
        public float BackImageWidth
        {
            get { return backImageWidth; }
            set { backImageWidth = value; }
        }

        /// <summary>
        /// 背景图片的高度
        /// </summary>
        public float BackImageHeight
        {
            get { return backImageHeight; }
            set { backImageHeight = value; }
        }

        /// <summary>
        /// 定位方式
        /// </summary>
        public PositionType PosType
        {
            get { return posType; }
            set { posType = value; }
        }

        /// <summary>
        /// 相对定位方式
        /// </summary>
        public NinePosition RelativePos
        {
            get { return relativePos; }
            set { relativePos = value; }
        }

        /// <summary>
        /// 背景图片
        /// </summary>
        public Image BackImage
        {
            get { return backImage; }
            set { backImage = value; }
        }

        /// <summary>
        /// 背景图片路径名
        /// </summary>
        public string BackImagePath
        {
            get { return backImagePath; }
            set { backImagePath = value; }
        }

        /// <summary>
        /// 是否自动调整背景图片大小
        /// </summary>
        public bool IsAutoSizeBack
        {
            get { return isAutoSizeBack; }
            set { isAutoSizeBack = value; }
        }

        /// <summary>
        /// Returns the composited image. It returns null when PosType matches neither mode or when
        /// any step throws, for example when srcImage is null.
        /// </summary>
        public Image AddBackground(Image srcImage)
        {
            Image destImage = null;
            try
            {
                // Canvas size for this call only; auto sizing does not change the stored
                // properties.
                float backWidth = 0;
                float backHeight = 0;

                if (isAutoSizeBack)
                {
                    // A square keeps the whole source on the canvas whatever its orientation:
                    // 800x600 gives an 800x800 canvas, and 300x500 gives 500x500.
                    backWidth = Math.Max(srcImage.Width, srcImage.Height);
                    backHeight = backWidth;
                }
                else
                {
                    backWidth = backImageWidth;
                    backHeight = backImageHeight;
                }

                switch (PosType)
                {
                    case PositionType.ABSOLUTE:
                        destImage = ImageProcess.InsertBackground(srcImage, backImage, backWidth, backHeight, xPosition, yPosition);
                        break;
                    case PositionType.RELATIVE:
                        float posX = 0;
                        float posY = 0;

                        // Unlike cropping, these anchors place the source inside the canvas, so
                        // each offset is canvas minus source. For example, 800x600 on 800x800 with
                        // CENTER gives (0, 100).
                        switch (relativePos)
                        {
                            case NinePosition.TOP_LEFT:
                                posX = 0;
                                posY = 0;
                                break;
                            case NinePosition.TOP_MIDDLE:
                                posX = (backWidth - srcImage.Width) / 2;
                                posY = 0;
                                break;
                            case NinePosition.TOP_RIGHT:
                                posX = backWidth - srcImage.Width;
                                posY = 0;
                                break;
                            case NinePosition.MIDDLE_LEFT:
                                posX = 0;
                                posY = (backHeight - srcImage.Height) / 2;
                                break;
                            case NinePosition.CENTER:
                                posX = (backWidth - srcImage.Width) / 2;
                                posY = (backHeight - srcImage.Height) / 2;
                                break;
                            case NinePosition.MIDDLE_RIGHT:
                                posX = backWidth - srcImage.Width;
                                posY = (backHeight - srcImage.Height) / 2;
                                break;
                            case NinePosition.BOTTOM_LEFT:
                                posX = 0;
                                posY = backHeight - srcImage.Height;
                                break;
                            case NinePosition.BOTTOM_MIDDLE:
                                posX = (backWidth - srcImage.Width) / 2;
                                posY = backHeight - srcImage.Height;
                                break;
                            case NinePosition.BOTTOM_RIGHT:
                                posX = backWidth - srcImage.Width;
                                posY = backHeight - srcImage.Height;
                                break;
                        }

                        // XPosition/YPosition shift the anchored spot, so BOTTOM_RIGHT with
                        // XPosition -20 moves the source 20 pixels in from the right edge.
                        destImage = ImageProcess.InsertBackground(srcImage, backImage, backWidth, backHeight, posX + xPosition, posY + yPosition);
                        break;

                }
            }
            catch (Exception)
            {
                destImage = null;
            }
            return destImage;
        }
    }
}
