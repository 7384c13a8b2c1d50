/*
 * Stamps an overlay image onto a source image, at a rectangle given by a position and a target
 * size. In absolute mode AddImage takes the rectangle's top-left corner directly from
 * XPosition/YPosition. In relative mode it uses one of nine anchors derived from the source size
 * and DestWidth/DestHeight, and adds XPosition/YPosition as an offset. The overlay comes from the
 * DestImage property, and ImageProcess.InsertImage does the drawing. Any exception gives null.
 */
using System;
using System.Drawing;

namespace ComImgProc
{
    /// <summary>
    /// 添加单个图片水印任务
    /// </summary>
    public class InsertImage : Task
    {
        private float xPosition;
        private float yPosition;
        /// <summary>
        /// Size the overlay is drawn at. Relative anchors are computed from this size, not from the
        /// overlay's own pixel size.
        /// </summary>
        private float destWidth;
        private float destHeight;
        private PositionType posType;
        /// <summary>
        /// Only read in relative mode; the overlay is centred unless this is changed.
        /// </summary>
        private NinePosition relativePos = NinePosition.CENTER;

        /// <summary>
        /// 待添加的图片
        /// </summary>
        private Image destImage = null;

        /// <summary>
        /// 待添加的图片路径名
        /// </summary>
        private string destImagePath = "";

        /// <summary>
        /// Fixed Name and Type make any two InsertImage tasks equal under Task.Equals.
        /// </summary>
        public InsertImage()
        {
            this.Name = TaskName.ADD_IMAGE;
            this.Type = TaskType.ADD_IMAGE;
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
        /// 宽度
        /// </summary>
        public float DestWidth
        {
            get { return destWidth; }
            set { destWidth = value; }
        }
        /// <summary>
        /// 高度
        /// </summary>
        public float DestHeight
        {
            get { return destHeight; }
            set { destHeight = value; }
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
        /// 待添加的图片
        /// </summary>
        public Image DestImage
        {
            get { return destImage; }
            set { destImage = value; }
        }
        /// <summary>
        /// 待添加的图片路径名
        /// </summary>
        public string DestImagePath
        {
            get { return destImagePath; }
            set { destImagePath = value; }
        }

        /// <summary>
        /// Returns the stamped image, or null when PosType matches neither mode or a step throws.
        /// </summary>
        public Image AddImage(Image srcImage)
        {
            // This local shadows the overlay field of the same name. The local holds the result,
            // while this.destImage in the calls below is the overlay.
            Image destImage = null;
            try
            {
                switch (PosType)
                {
                    case PositionType.ABSOLUTE:
                        // Absolute mode: XPosition/YPosition is the overlay's top-left corner on
                        // the source.
                        destImage = ImageProcess.InsertImage(srcImage, this.destImage, xPosition, yPosition, destWidth, destHeight);
                        break;
                    case PositionType.RELATIVE:
                        float posX = 0;
                        float posY = 0;

                        // Example: a 1000x800 source with a 200x100 overlay gives (400, 350) for
                        // CENTER and (800, 700) for BOTTOM_RIGHT. An overlay wider than the source
                        // gives a negative x.
                        switch (relativePos)
                        {
                            case NinePosition.TOP_LEFT:
                                posX = 0;
                                posY = 0;
                                break;
                            case NinePosition.TOP_MIDDLE:
                                posX = (srcImage.Width - destWidth) / 2;
                                posY = 0;
                                break;
                            case NinePosition.TOP_RIGHT:
                                posX = srcImage.Width - destWidth;
                                posY = 0;
                                break;
                            case NinePosition.MIDDLE_LEFT:
                                posX = 0;
                                posY = (srcImage.Height - destHeight) / 2;
                                break;
                            case NinePosition.CENTER:
                                posX = (srcImage.Width - destWidth) / 2;
                                posY = (srcImage.Height - destHeight) / 2;
                                break;
                            case NinePosition.MIDDLE_RIGHT:
                                posX = srcImage.Width - destWidth;
                                posY = (srcImage.Height - destHeight) / 2;
                                break;
                            case NinePosition.BOTTOM_LEFT:
                                posX = 0;
                                posY = srcImage.Height - destHeight;
                                break;
                            case NinePosition.BOTTOM_MIDDLE:
                                posX = (srcImage.Width - destWidth) / 2;
                                posY = srcImage.Height - destHeight;
                                break;
                            case NinePosition.BOTTOM_RIGHT:
                                posX = srcImage.Width - destWidth;
                                posY = srcImage.Height - destHeight;
                                break;
                        }

                        // The configured position acts as an offset here, so YPosition -10 with
                        // BOTTOM_RIGHT above draws at y 690.
                        destImage = ImageProcess.InsertImage(srcImage, this.destImage, posX + xPosition, posY + yPosition, destWidth, destHeight);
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
