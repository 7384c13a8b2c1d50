/*
 * Crops an image to a rectangle set through properties, or draws a preview of that crop area.
 * ClipImage and clipImagePreview share the same coordinate logic. In absolute mode
 * XPosition/YPosition is the rectangle's top-left corner. In relative mode one of nine anchor
 * points is computed from the source size and the clip size, and XPosition/YPosition is added to
 * it as an offset. ClipImage passes the rectangle to ImageProcess.ClipImage and the preview passes
 * it to ImageProcess.InsertRectangle, so a preview marks the same region a later crop would take.
 * Both return null on any exception.
 */
using System.Drawing;
using System;


namespace ComImgProc
{
    /// <summary>
    /// 裁剪任务类
    /// </summary>
    public class Clip : Task
    {
        /// <summary>
        /// Used as the rectangle's left edge in absolute mode, and as a horizontal offset from the
        /// anchor in relative mode.
        /// </summary>
        private float xPosition;
        private float yPosition;
        /// <summary>
        /// Size of the region to cut. In relative mode it also drives the anchor math, so it must
        /// be set before either method runs.
        /// </summary>
        private float destWidth;
        private float destHeight;
        private PositionType posType;
        /// <summary>
        /// Only read when PosType is relative; the default centres the crop.
        /// </summary>
        private NinePosition relativePos = NinePosition.CENTER;

        /// <summary>
        /// Name and Type are fixed here, so any two Clip instances count as equal under
        /// Task.Equals. Priority one orders it after priority-zero tasks under Task.CompareTo.
        /// </summary>
        public Clip()
        {
            this.Name = TaskName.CLIP;
            this.Type = TaskType.CLIP;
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
        /// Returns the cropped image. It returns null when PosType matches neither handled mode, or
        /// when a step throws, for example on a null source.
        /// </summary>
        public Image ClipImage(Image srcImage)
        {
            Image destImage = null;
            try
            {
                switch (PosType)
                {
                    case PositionType.ABSOLUTE:
                        destImage = ImageProcess.ClipImage(srcImage, xPosition, yPosition, destWidth, destHeight);
                        break;
                    case PositionType.RELATIVE:
                        // Anchor of the crop's top-left corner inside the source. It goes negative
                        // when the crop is larger than the source, e.g. (300 - 400) / 2 = -50 for
                        // CENTER.
                        float posX = 0;
                        float posY = 0;

                        // Worked example: a 1000x800 source and a 400x300 crop give (300, 250) for
                        // CENTER and (600, 500) for BOTTOM_RIGHT.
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

                        // The configured position is an offset here, so XPosition -10 with
                        // BOTTOM_RIGHT above starts the crop at x 590.
                        destImage = ImageProcess.ClipImage(srcImage, posX + xPosition, posY + yPosition, destWidth, destHeight);
                        break;
                }
            }
            catch (Exception)
            {
                destImage = null;
            }

            return destImage;
        }
        /// <summary>
        /// Uses the same placement rules as ClipImage, but draws the rectangle onto the image
        /// through ImageProcess.InsertRectangle instead of cutting it out. Change both anchor
        /// switches together so the preview keeps matching the crop. Returns null on any exception.
        /// </summary>
        public Image clipImagePreview(Image srcImage)
        {
            Image destImage = null;
            try
            {
                switch (PosType)
                {
                    case PositionType.ABSOLUTE:
                        destImage = ImageProcess.InsertRectangle(srcImage, xPosition, yPosition, destWidth, destHeight);
                        break;
                    case PositionType.RELATIVE:
                        float posX = 0;
                        float posY = 0;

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

                        // The offset is added after the anchor exactly as in ClipImage, so the
                        // drawn outline sits where the crop would be cut.
                        destImage = ImageProcess.InsertRectangle(srcImage, posX + xPosition, posY + yPosition, destWidth, destHeight);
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
