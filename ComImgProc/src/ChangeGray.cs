/*
 * Task that grayscales an image by passing it to ImageProcess.SetGrayscaleUnsafe and returning
 * that result unchanged; it keeps no state of its own.
 */
using System.Drawing;
using System;
namespace ComImgProc
{
    /// <summary>
    /// 灰度或者去色
    /// </summary>
    public class ChangeGray : Task
    {
        public ChangeGray()
        {
            this.Name = TaskName.CHANGE_GRAY;
            this.Type = TaskType.CHANGE_GRAY;
            this.Priority = Task.PrioriyOne;
        }

        public Image SetGray(Image srcImage)
        {
            return ImageProcess.SetGrayscaleUnsafe(srcImage);
        }
    }
}
