/*
 * Rotates and/or flips an image according to a RotateType choice. GetRotateFlipType translates
 * that choice into System.Drawing's RotateFlipType, and RotateFlip passes the translated value
 * with the image to ImageProcess.RotateFlip. Y and XY flips are expressed through the X-flip and
 * no-flip members. This uses two identities: a vertical flip equals a 180-degree turn plus a
 * horizontal flip, and flipping both ways equals a 180-degree turn.
 */
using System.Drawing;

namespace ComImgProc
{
    /// <summary>
    /// 旋转/翻转任务
    /// </summary>
    public class Rotate : Task
    {
        /// <summary>
        /// Defaults to a quarter turn with no flip.
        /// </summary>
        private RotateType rotateFlipType = RotateType.Rotate90FlipNone;

        /// <summary>
        /// Fixed Name and Type make any two Rotate tasks equal under Task.Equals.
        /// </summary>
        public Rotate()
        {
            this.Name = TaskName.ROTATE_FLIP;
            this.Type = TaskType.ROTATE_FLIP;
            this.Priority = Task.PrioriyOne;
        }

        /// <summary>
        /// 旋转样式类型
        /// </summary>
        public RotateType RotateStyle
        {
            get { return rotateFlipType; }
            set { rotateFlipType = value; }
        }

        /// <summary>
        /// 根据旋转翻转类型得到对应的值
        /// </summary>
        /// <param name="rotateType"></param>
        /// <returns></returns>
        public static RotateFlipType GetRotateFlipType(RotateType rotateType)
        {
            // Also the result for any RotateType value not listed below.
            RotateFlipType flipType = RotateFlipType.RotateNoneFlipNone;
            try
            {
                switch (rotateType)
                {
                    case RotateType.RotateNoneFlipNone:
                        flipType = RotateFlipType.RotateNoneFlipNone;
                        break;
                    case RotateType.Rotate90FlipNone:
                        flipType = RotateFlipType.Rotate90FlipNone;
                        break;
                    case RotateType.Rotate180FlipNone:
                        flipType = RotateFlipType.Rotate180FlipNone;
                        break;
                    case RotateType.Rotate270FlipNone:
                        flipType = RotateFlipType.Rotate270FlipNone;
                        break;
                    case RotateType.RotateNoneFlipX:
                        flipType = RotateFlipType.RotateNoneFlipX;
                        break;
                    case RotateType.Rotate90FlipX:
                        flipType = RotateFlipType.Rotate90FlipX;
                        break;
                    case RotateType.Rotate180FlipX:
                        flipType = RotateFlipType.Rotate180FlipX;
                        break;
                    case RotateType.Rotate270FlipX:
                        flipType = RotateFlipType.Rotate270FlipX;
                        break;
                    case RotateType.RotateNoneFlipY:
                        // FlipY is a 180-degree turn plus FlipX, so no rotation with a vertical
                        // flip becomes Rotate180FlipX.
                        flipType = RotateFlipType.Rotate180FlipX;
                        break;
                    case RotateType.Rotate90FlipY:
                        // 90 degrees plus the extra 180 from the Y flip gives 270 with FlipX.
                        flipType = RotateFlipType.Rotate270FlipX;
                        break;
                    case RotateType.Rotate180FlipY:
                        // 180 plus 180 is a full turn, which leaves only FlipX.
                        flipType = RotateFlipType.RotateNoneFlipX;
                        break;
                    case RotateType.Rotate270FlipY:
                        flipType = RotateFlipType.Rotate90FlipX;
                        break;
                    case RotateType.RotateNoneFlipXY:
                        // Flipping both axes equals a 180-degree turn, so the angle gains 180 and
                        // no flip remains.
                        flipType = RotateFlipType.Rotate180FlipNone;
                        break;
                    case RotateType.Rotate90FlipXY:
                        flipType = RotateFlipType.Rotate270FlipNone;
                        break;
                    case RotateType.Rotate180FlipXY:
                        // 180 plus 180 cancels out, so this case leaves the image unchanged.
                        flipType = RotateFlipType.RotateNoneFlipNone;
                        break;
                    case RotateType.Rotate270FlipXY:
                        flipType = RotateFlipType.Rotate90FlipNone;
                        break;
                }
            }
            catch (System.Exception)
            {
                flipType = RotateFlipType.RotateNoneFlipNone;
            }
            return flipType;
        }

        public Image RotateFlip(Image srcImage)
        {
            // The translation runs on every call, so changing RotateStyle between calls takes
            // effect at once.
            return ImageProcess.RotateFlip(srcImage, GetRotateFlipType(rotateFlipType));
        }
    }
}
